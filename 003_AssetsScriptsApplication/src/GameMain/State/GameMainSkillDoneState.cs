/*
 * Runs the queued skills one at a time. Each visit dequeues a cell from SkillStandBy and runs its
 * skill, then checks charges. If more skills are queued, the next one's animation plays and
 * GameMainSkillFadeInState leads straight back here, which repeats the loop. When the queue is
 * empty, a clear sends the parent state machine to GameMainRoundClearState. Otherwise the cells
 * move, the missions update and play continues in GameMainUpdateGimmickState.
 */
using Assets.Scripts.Application.DesignPattern;
using Dorvatro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainSkillDoneState : StateMachine
    {
        /// <summary>
        /// Counts the skills run in one chain: it is incremented for each follow-up skill and reset
        /// to zero when the queue runs out.
        /// </summary>
        private int skillIndex;
        /// <summary>
        /// True while the next skill's animation plays. Update stops advancing the stage time
        /// during that interval.
        /// </summary>
        private bool isPlayAnimation;
        [SerializeField]
        SkillRunner skillRunner;

        [SerializeField]
        private TextAnimationController animationController;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            StartCoroutine(UseSkillRoutine());
        }

        private void Update()
        {
            // Time advances with UpdateTime(false) on every frame except while the follow-up
            // animation plays.
            if (!isPlayAnimation)
            {
                GameMainManager.GetInstance().StageManager.UpdateTime(false);
            }
        }

        IEnumerator UseSkillRoutine()
        {
            // Counted once per skill, because this routine runs once per dequeued cell.
            GameMainManager.GetInstance().StageManager.GameProgress.UseSkillCount++;

            // The charge and tap lists are cleared before the skill runs, and again at the end of
            // the routine.
            GameMainManager.GetInstance().DiscController.chargeList.Clear();
            GameMainManager.GetInstance().DiscController.tapList.Clear();

            // 一つずつスキルを発動
            var pivot = GameMainManager.GetInstance().DiscController.SkillStandBy.Dequeue();
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.ACTIVESKILL);
            
            // The routine waits for the skill runner to finish before it looks at the queue again.
            yield return StartCoroutine(UseSkill(pivot));

            // 次のスキルがあれば継続
            if (GameMainManager.GetInstance().DiscController.SkillStandBy.Count > 0)
            {
                skillIndex++;
                
                yield return YieldCache.WaitForSeconds(1.0f);
                yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.CheckChargeRoutine());
                isPlayAnimation = true;
                // Peek leaves the next cell queued. It is dequeued when this state is entered
                // again through GameMainSkillFadeInState.
                GameMainManager.GetInstance().
                    SkillAnimationController.
                    PlayAnimation(
                        (GameMainManager.GetInstance().DiscController.SkillStandBy.Peek().Behaviour as SkillCellBehaviour).Skill,
                        () =>
                        {
                            isPlayAnimation = false;
                            ChangeState<GameMainSkillFadeInState>();
                        },
                    (GameMainManager.GetInstance().DiscController.SkillStandBy.Peek().Behaviour as SkillCellBehaviour)
                    );
            }
            else
            {
                skillIndex = 0;
                yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.CheckChargeRoutine());

                // After the last skill, a clear is checked before any cell movement, so a clearing
                // skill goes straight to round clear.
                if (GameMainManager.GetInstance().StageManager.CheckClear())
                {
                    GetParentStateMachine().ChangeState<GameMainRoundClearState>();
                }
                else
                {
                    yield return YieldCache.WaitForSeconds(1.0f);
                    // The cells are moved only when the round is not cleared, after a one-second
                    // pause.
                    yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.MoveCellRoutine());

                    GameMainManager.GetInstance().MissionBoardController.UpdateMissionStatus();

                    // Set true after every skill chain that does not clear the round.
                    GameMainManager.GetInstance().StageManager.GameProgress.AmebaDeleted = true;

                    ChangeState<GameMainUpdateGimmickState>();
                }
            }

            // Clearing again here removes anything the skill run or the charge check added to the
            // two lists.
            GameMainManager.GetInstance().DiscController.chargeList.Clear();
            GameMainManager.GetInstance().DiscController.tapList.Clear();
        }

        IEnumerator UseSkill(CellController cell)
        {
            yield return skillRunner.Run(cell, true);
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
