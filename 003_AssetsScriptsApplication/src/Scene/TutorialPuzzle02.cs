using System.Collections;
using Assets.Scripts.Application.GameMain;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's album puzzle (TutorialTitle.Puzzle02) on the stage that the live lesson's
    /// briefing, or TutorialBranch, has put on GameManager, played through Tutorial2's guided rule
    /// states.
    /// </summary>
    public class TutorialPuzzle02 : GameMain2
    {
        public TutorialPuzzle02(State st = State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(object arg)
        {
            yield return base.Initialize(arg);
            GameMainManager.GetInstance().RootState.ChangeSubState<GameMain.Tutorial.Tutorial2.InitializeRuleState>(null);
        }
    }
}
