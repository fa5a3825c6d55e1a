/*
 * Opens the stage-clear bonus phase. On entry it stores whether the bonus is to be skipped,
 * switches on the common dialog camera, stops background swiping, clears both kinds of connect
 * line and plays the stage-clear animation. OnCompleteShowClearAnimation then either closes the
 * bonus through the text animation controller or moves to GameMainBonusSkillStageState with the
 * number of bonuses to award.
 */
using Assets.Scripts.Application.DesignPattern;
using Quanonia;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainLevelBonusState : StateMachine
    {
        [SerializeField]
        private TextAnimationController animationController;

        bool ignoreBonus;

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();

            // obj must be a boxed bool. GameMainRoundClearState passes this flag in when it
            // changes to this state.
            ignoreBonus = (bool)obj;

            GameMainManager.GetInstance().ToggleCommonDialogCamera = true;
            GameMainManager.GetInstance().RootState.ToggleBackgroundSwipe(false);
            GameMainManager.GetInstance().DiscController.ConnectLineManager.ClearConnectLine();
            GameMainManager.GetInstance().DiscController.ConnectLineManager.ClearConnectLineOnBackground();

            StartBonusRoutine();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }

        private void StartBonusRoutine()
        {
            animationController.ShowStageClear(() =>
            {
                // The clear animation's callback only calls WaitRunningPostClear. The bonus
                // decision is made separately, in OnCompleteShowClearAnimation.
                GameMainManager.GetInstance().WaitRunningPostClear();
            });
        }

        public bool HasBonus()
        {
            if (ignoreBonus)
            {
                return false;
            }

            // A bonus exists when the count is nonzero, any Skill cell remains on the board, or
            // the guest UI is active. ignoreBonus overrides all three.
            if (CalcBonusCount() != 0 ||
                GameMainManager.GetInstance().DiscController.cellList.Any(arg => arg.behaviourType == CellController.CellType.Skill) ||
                GameMainManager.GetInstance().GuestUIController.IsActive)
            {
                return true;
            }

            return false;
        }

        public void OnCompleteShowClearAnimation()
        {
            if (!HasBonus())
            {
                animationController.OnCompleteClearBonus();
            }
            else
            {
                // CalcBonusCount is evaluated again here, so the count reflects the progress
                // values at this moment.
                ChangeState<GameMainBonusSkillStageState>(CalcBonusCount());
            }
        }

        int CalcBonusCount()
        {
            int count = 0;

            if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT)
            {
                // Tap-limited stages award one bonus per remaining tap, so 0 taps gives 0.
                count = GameMainManager.GetInstance().StageManager.GameProgress.RemainTapCount;
            }
            else
            {
                float ratio = MasterUtil.GetConstantValue<float>("clearbonus_bom", 3.0f);
                // Example: a RemainTime of 7.5 with the default ratio 3.0 gives floor(2.5)+1 = 3.
                // A RemainTime of 0 still gives 1, so a time-limited stage counts as having a
                // bonus whenever RemainTime is not negative.
                count = Mathf.FloorToInt(GameMainManager.GetInstance().StageManager.GameProgress.RemainTime / ratio) + 1;
            }

            return count;
        }
    }
}
