/*
 * Specializes the base controller only by naming BgGenericBlue as its activating content.
 */
using Assets.Scripts.Application.Menu.LiveLesson.Base;

namespace Assets.Scripts.Application.Menu.LiveLesson {
  public class BgGenericController : Base.ControllerBase {
    protected override LiveLessonSceneModel.Content ActivateContent => LiveLessonSceneModel.Content.BgGenericBlue;
  }
}
