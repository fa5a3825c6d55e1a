namespace Sollevik.Services {
	/// <summary>
	/// The user's currency wallet on the platform bridge; the game reads its balance through
	/// purchases only.
	/// </summary>
	public class WalletService : IWalletService {
	}
}
