/*
 * Runs the gamemain2 scene for a level edited in the editor. After base initialization it stops
 * the BGM and moves the game main state machine to its rule-initialization state. Completion is
 * polled from GameMainManager, and when the game is done the next scene becomes a jump to
 * leveleditor.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// エディタで編集するゲームシーンへ遷移
    /// </summary>
    public class TestLevel : Scene.Base<object>
    {
        public TestLevel(State st = State.Next, string jump = null)
            : base(st, jump)
        {
            SetSceneName("gamemain2");
        }

        public override IEnumerator Initialize(object arg)
        {
            yield return base.Initialize(arg);

            Singleton<Sound>.Instance.StopBgm();
            GameMainManager.GetInstance().RootState.ChangeSubState<GameMainInitializeRuleState>();
        }

        public override bool IsDone()
        {
            // The jump is set inside the poll, so the target changes only when IsDone is called
            // after the game has ended.
            if (GameMainManager.GetInstance().IsGameDone)
            {
                SetState(State.Jump, "leveleditor");
                return true;
            }

            return false;
        }
    }
}
