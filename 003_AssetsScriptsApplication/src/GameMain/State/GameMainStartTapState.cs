/*
 * Resolves a finished tap chain. It plays a voice line, runs the tap animation over the tapped
 * cells, waits for the charge effect and checks charges. On a clear it sends the parent state
 * machine to GameMainRoundClearState. Otherwise it updates the count, moves the cells, refreshes
 * the missions and continues in GameMainUpdateGimmickState. Stage time advances every frame while
 * this state is active.
 */
using UnityEngine;
using System.Collections;
using Quanonia;
using System.Linq;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainStartTapState : StateMachine
    {
        [SerializeField]
        StageManager levelManager;

        [SerializeField]
        MissionBoardController missionBoardController;

        [SerializeField]
        ChargeEffectRootController skillEffectRootController;

        /// <summary>
        /// Seconds per step passed to TapCellRoutine.
        /// </summary>
        public float stepDuration = 0.08f;
        /// <summary>
        /// Uniform local scale given back to every cell on exit.
        /// </summary>
        [SerializeField]
        float scale = 0.65f;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            GameMainManager.GetInstance().DiscController.ToggleHighlightTappableCell(false);
            StartCoroutine(TapRoutine());
        }

        private void Update()
        {
            GameMainManager.GetInstance().StageManager.UpdateTime(false);
        }

        IEnumerator TapRoutine()
        {
            // tapList must hold at least one cell when this state is entered, because the last
            // cell's colorType is read straight away.
            CellController last = GameMainManager.GetInstance().DiscController.tapList.LastOrDefault();
            ColorType color = last.colorType;

            GameMainManager.GetInstance().GameMainAudioManager.PlayInterludeVoice();
            yield return StartCoroutine(GameMainManager.GetInstance().DiscController.TapCellRoutine(stepDuration));
            yield return YieldCache.WaitForSeconds(GameMainManager.GetInstance().animationDurationList.ChargeEffectWait);
            yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.CheckChargeRoutine());

            // The clear check comes before UpdateCount, so a tap that clears the round is not
            // counted against the limit.
            if (CheckClearRoundRoutine())
            {
                // The tap list is emptied before leaving for round clear; the other path leaves it
                // as it is.
                GameMainManager.GetInstance().DiscController.tapList.Clear();

                GetParentStateMachine().ChangeState<GameMainRoundClearState>();
                yield break;
            }

            GameMainManager.GetInstance().StageManager.UpdateCount();
            yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.MoveCellRoutine());
            missionBoardController.UpdateMissionStatus();
            ChangeState<GameMainUpdateGimmickState>();
        }

        private bool CheckClearRoundRoutine()
        {
            return GameMainManager.GetInstance().StageManager.CheckClear();
        }

        protected override void OnStateExit()
        {
            // Every cell's scale is reset on exit, whichever path the routine took.
            foreach (CellController cell in GameMainManager.GetInstance().DiscController.cellList)
            {
                cell.transform.localScale = Vector3.one * scale;
            }

            base.OnStateExit();
        }
    }
}
