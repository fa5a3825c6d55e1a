/*
 * Looks up master card data by CardId.
 */
namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IMasterCardRepository
	{
		MasterCard GetMasterByCardId(CardId cardId);
    }
}
