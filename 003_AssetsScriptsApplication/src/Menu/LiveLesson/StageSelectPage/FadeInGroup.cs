/*
 * Groups of stage-select page elements that fade in, from Title to Popup.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
	public enum FadeInGroup
	{
		Title,
		Parts,
		Route,
		Plate,
		ChibiCharacter,
		Popup,
	}
}
