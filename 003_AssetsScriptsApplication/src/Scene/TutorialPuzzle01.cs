using System.Collections;
using System.Linq;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's first puzzle (TutorialTitle.Puzzle01): the stage of the first tutorial, put on
    /// GameManager and started as TutorialBranch does the album puzzle's, played through Tutorial1's
    /// guided rule states; its step is reported once the game is done.
    /// </summary>
    public class TutorialPuzzle01 : GameMain2
    {
        public TutorialPuzzle01(State st = State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(object arg)
        {
            // No caller hands this scene a stage, so it loads its own before the puzzle reads it.
            yield return TutorialBranch.LoadPuzzle02(MasterUtil.GetStageList().First(stage => stage.tutorial == 1));
            yield return base.Initialize(arg);
            GameMainManager.GetInstance().RootState.ChangeSubState<GameMain.Tutorial.Tutorial1.InitializeRuleState>(null);
        }

        public override bool IsDone()
        {
            if (!base.IsDone())
                return false;

            WaitCoroutine(TutorialService.RequestDone(MasterUtil.TutorialTitle.Puzzle01));

            return true;
        }
    }
}
