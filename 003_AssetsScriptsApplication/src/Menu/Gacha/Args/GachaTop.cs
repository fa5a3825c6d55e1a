/*
 * Holds a single gacha id, fixed at construction, as an argument object.
 */
namespace Assets.Scripts.Application.Menu.Gacha.Args
{
	public class GachaTop
	{
		public readonly long gachaId;

		public GachaTop(long gachaId)
		{
			this.gachaId = gachaId;
		}
	}
}
