/*
 * Plays an edited level in the gamemain2 scene with the given stage info, and jumps to
 * missioneditor once GameMainManager reports the game done.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// エディタで編集したレベルのテスト
    /// </summary>
    public class TestPlay : Scene.Base<GameStageInfo>
    {
        public TestPlay(State st = State.Next, string jump = null)
            : base(st, jump)
        {
            SetSceneName("gamemain2");
        }

        public override IEnumerator Initialize(GameStageInfo arg)
        {
            // The stage info is stored on GameManager before the state machine is switched; unlike
            // TestLevel, base.Initialize is not run here.
            Singleton<GameManager>.Instance.GameStageInfo = arg;
            Singleton<Sound>.Instance.StopBgm();
            GameMainManager.GetInstance().RootState.ChangeSubState<GameMainInitializeRuleState>();
            yield return 0;
        }

        public override bool IsDone()
        {
            if (GameMainManager.GetInstance().IsGameDone)
            {
                // IsDone sets the jump target as a side effect before it reports true.
                SetState(State.Jump, "missioneditor");
                return true;
            }

            return false;
        }
    }
}
