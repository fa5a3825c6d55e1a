/*
 * A wallet service contract that declares no members of its own.
 */
namespace Sollevik
{
	public interface IWalletService
	{
	}
}
