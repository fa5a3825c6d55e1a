/*
 * Event stage-select page that adds nothing to the encore page's behaviour.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
    public class Event03StageSelectPageController : EncoreStageSelectPageController
    {
    
    }
}
