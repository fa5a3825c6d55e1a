/*
 * Stage-select background kinds: 2D or 3D.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG
{
	public enum BGType {
		BG2D,
		BG3D
	}
}
