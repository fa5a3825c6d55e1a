/*
 * Starts a round. On entry it loads the mission list and fills the board, either from the puzzle's
 * fixed cell list or with random cells at every grid position. It then hides the initial load mask
 * that GameMainState showed, runs the Appear post-process event and plays the round-start text.
 * Only when that text finishes does it add passive-skill bonuses to the tap or time limit, start
 * the character's random movement and change to GameMainIdleState.
 */
using System;
using Assets.Scripts.Application.DesignPattern;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainRoundStartState : StateMachine
    {
        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            GameMainManager.GetInstance().MissionBoardController.InitializeMissionList(GameMainManager.GetInstance().StageManager.Puzzle.mission_list);
            // The board must be filled before the load mask is hidden, so the first visible frame
            // already shows the cells.
            Initialize();
            (GetRootStateMachine() as GameMainState).ToggleInitialLoadMask(false);

            GameMainManager.GetInstance().SpineStageController.PostProcessEventRunner.RunEventByName(PostProcessorEventType.Appear);
            GameMainManager.GetInstance().TextAnimationController.ShowRoundStart(() =>
            {
                // Passive bonuses are applied in the text callback, so any added taps or time take
                // effect after the round-start animation.
                ApplyCountPassiveSkill();

                GameMainManager.GetInstance().SpineStageController.StartRandomMove();
                ChangeState<GameMainIdleState>();
            });
        }

        void ApplyCountPassiveSkill()
        {
            // 制限回数にバフをかける
            LimitType type = GameMainManager.GetInstance().StageManager.CurrentLimitType;
            // Tap-limited stages look up ChangeInitialTpCount passive skills, and any other limit
            // type looks up ChangeInitialTlCount.
            var plus_list = GameMainManager.GetInstance().StageManager.PassiveSkillManager.GetPassiveSkillsFromType((type == LimitType.POKECOUNT) ? PassiveSkillType.ChangeInitialTpCount : PassiveSkillType.ChangeInitialTlCount);
            int add_value = 0;
            foreach (var plus in plus_list)
            {
                // Each skill's value string is parsed as an int and summed. For example, values
                // "3" and "2" give 5. A value that is not an integer throws FormatException.
                add_value += Int32.Parse(plus.value);
            }
            // Only a positive total is applied, so zero or a negative sum leaves the limit
            // unchanged.
            if (add_value > 0)
            {
                if (type == LimitType.TIME)
                {
                    StartCoroutine(GameMainManager.GetInstance().StageManager.AddRemainTime(add_value));
                }
                else
                {
                    StartCoroutine(GameMainManager.GetInstance().StageManager.AddRemainCount(add_value));
                }
            }
        }

        private void Initialize()
        {
            // Weights are initialized first, before any cell is placed.
            GameMainManager.GetInstance().DiscController.InitializeWeight();

            // A non-empty fixed cell list takes priority over random generation.
            if (GameMainManager.GetInstance().StageManager.Puzzle.cell_list.Count > 0)
            {
                GameMainManager.GetInstance().DiscController.InitializeStageByCellList(
                    GameMainManager.GetInstance().StageManager.Puzzle.cell_list, false);
            }
            else
            {
                // AffectCells calls the callback with each grid coordinate, and PopRandomCell
                // places a random cell there. MoveCells then runs once, after the whole grid is
                // filled.
                GameMainManager.GetInstance().DiscGridController.AffectCells((x, y) =>
                {
                    GameMainManager.GetInstance().DiscController.PopRandomCell(x, y);
                });

                GameMainManager.GetInstance().DiscGridController.MoveCells();
            }
            // Grid lines are built after either fill path, so they exist for both fixed and random
            // boards.
            GameMainManager.GetInstance().DiscGridController.InitializeGridLines();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
