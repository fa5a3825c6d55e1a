/*
 * Runs the board gimmicks between turns as one coroutine started on state entry: countdown bombs
 * first, then a clear check, then ameba division, then a second clear check before handing control
 * to the event-handling state. A countdown that goes off, or a clear found early, stops the
 * routine and leaves the bomb callback or the root state machine to choose the next state. Stage
 * time is updated every frame while this state's GameObject is active. Turn-skip counters in the
 * stage's game progress are read and decremented here.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainUpdateGimmickState : global::Assets.Scripts.Application.GameMain.StateMachine
    {
        public GameMainUpdateGimmickState() { }

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            // The routine runs on this component, so it stops when the state machine deactivates
            // this GameObject on exit.
            this.StartCoroutine(this.UpdateRoutine());
        }

        void Update()
        {
            // Unity calls this only while the state object is active, and the state machine
            // activates it only while this state is current.
            GameMainManager.GetInstance().StageManager.UpdateTime(false);
        }

        IEnumerator UpdateRoutine()
        {
            // When a bomb goes off the turn ends here, and its render callback later moves the
            // root machine to the level-fail state.
            if (this.CountDown())
                yield break;
            // Checked before division so that a stage already cleared by the last move goes to
            // round clear without an ameba dividing.
            if (this.UpdateChest())
                yield break;

            // Waits for division to finish, including its 0.8 s pause, so the second clear check
            // sees the board after the split.
            yield return StartCoroutine(this.DivisionAmeba());

            if (GameMainManager.GetInstance().StageManager.CheckClear())
            {
                // Called on the parent, so ChangeState replaces the parent itself inside the
                // grandparent machine rather than replacing this state.
                this.GetParentStateMachine().ChangeState<GameMainRoundClearState>();
                yield break;
            }
            // This works at the same level as above: the parent is replaced, here by the
            // event-handling state.
            this.GetParentStateMachine().ChangeState<GameMainHandleEventState>();
        }

        IEnumerator DivisionAmeba()
        {
            var progress = GameMainManager.GetInstance().StageManager.GameProgress;
            // The flag suppresses one division and is then cleared, so the next turn divides
            // again. This early exit also skips the mission status update below.
            if (progress.AmebaDeleted)
            {
                progress.AmebaDeleted = false;
                yield break;
            }
            // Skips division for as many turns as the counter holds. For example, 2 means this
            // turn and the next pass without a split.
            if (progress.StopAmebaTurn > 0)
            {
                progress.StopAmebaTurn--;
                yield break;
            }

            if (GameMainManager.GetInstance().DiscController.cellList.Any(a => a.behaviourType == CellController.CellType.Ameba))
            {
                var amebas =
                    GameMainManager.GetInstance()
                        .DiscController.cellList.Where(
                            a => a.behaviourType == CellController.CellType.Ameba && (a.Behaviour as AmebaCellBehaviour).EnableDivide())
                        .ToArray();
                if (amebas.Length > 0)
                {
                    // Random.Range with int arguments excludes the upper bound, so with 3
                    // candidates the index is 0, 1 or 2.
                    var ameba = amebas[UnityEngine.Random.Range(0, amebas.Length)];
                    (ameba.Behaviour as AmebaCellBehaviour).Division();
                    yield return YieldCache.WaitForSeconds(0.8f);
                }
            }

            GameMainManager.GetInstance().MissionBoardController.UpdateMissionStatus();
            // Yielding 0 waits one frame before the caller resumes.
            yield return 0;
        }

        /// <summary>
        /// Moves one random jumping obstacle to one random default cell, carrying over its three
        /// parameters, then removes the old cell and resets that grid position. If there is no
        /// default cell, nothing moves.
        /// </summary>
        void JumpObstacle()
        {
            var jumpers =
                GameMainManager.GetInstance()
                    .DiscController.GetCellArrayByType(CellController.CellType.JumpingObstacle);
            if (jumpers.Any())
            {
                var jumper = jumpers[UnityEngine.Random.Range(0, jumpers.Length)];
                var candidates =
                    GameMainManager.GetInstance()
                        .DiscController.GetCellArrayByType(CellController.CellType.Default);
                if (candidates.Any())
                {
                    var target = candidates[UnityEngine.Random.Range(0, candidates.Length)];
                    target.ChangeBehaviour(CellController.CellType.JumpingObstacle, jumper.Behaviour.Param1,
                        jumper.Behaviour.Param2, jumper.Behaviour.Param3);
                    jumper.Behaviour.RemoveCell();
                    GameMainManager.GetInstance()
                        .DiscGridController.InitializeCell(null, jumper.Updator.positionX, jumper.Updator.positionY);
                }
            }
        }

        bool UpdateChest()
        {
            if (GameMainManager.GetInstance().StageManager.CheckClear())
            {
                GameMainManager.GetInstance().RootState.ChangeSubState<GameMainRoundClearState>();
                return true;
            }
            return false;
        }

        bool CountDown()
        {
            // While the counter is positive, no countdown cell is checked this turn; the counter
            // drops by one and the routine goes on to the next step.
            if (GameMainManager.GetInstance().StageManager.GameProgress.StopCountDownTurn > 0)
            {
                GameMainManager.GetInstance().StageManager.GameProgress.StopCountDownTurn--;
                return false;
            }
            var grid = GameMainManager.GetInstance().DiscGridController.CellGrid;
            var w = grid.GetLength(0);
            var h = grid.GetLength(1);
            // Scans column by column, and the first countdown cell whose CountDown() returns true
            // ends the scan, so cells after it in this order are not counted down that turn.
            for (var i = 0; i < w; i++)
            {
                for (var j = 0; j < h; j++)
                {
                    var c = grid[i, j];
                    if (c == null)
                    {
                        continue;
                    }
                    var countDown = false;
                    var cell = new System.Collections.Generic.List<CellController>();
                    if (c.behaviourType == CellController.CellType.CountDown && (c.Behaviour as CountDownCellBehaviour).CountDown())
                    {
                        countDown = true;
                        cell.Add(c);
                    }
                    if (countDown)
                    {
                        var a = 0;
                        foreach(var c2 in cell)
                        {
                            if (a == 0)
                                c2.GetRenderBase<BombRender>().StartBombRoutine(() =>
                                {
                                    this.GetRootStateMachine().ChangeSubState<GameMainLevelFailState>();
                                });
                            else
                                c2.GetRenderBase<BombRender>().StartBombRoutine(() => { });
                            a++;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Starts every move panel's MoveOverCell at once without waiting for them, then after 0.5
        /// s shifts the cells a single time.
        /// </summary>
        IEnumerator UpdateMovePanel()
        {
            bool moved = false;
            var grid = GameMainManager.GetInstance().DiscGridController.BGGimmickGrid;
            int w = grid.GetLength(0);
            int h = grid.GetLength(1);
            for(int x = 0; x < w; x++)
                for(int y = 0; y < h; y++)
                {
                    var obj = grid[x, y];
                    if(obj != null && obj.Type == BGGimmickType.Move)
                    {
                        StartCoroutine((obj as MovePanel).MoveOverCell());
                        moved = true;
                    }
                }
            if(moved)
            {
                yield return YieldCache.WaitForSeconds(0.5f);
                GameMainManager.GetInstance().DiscGridController.MoveCells();
            }
        }


        delegate IEnumerator Updator();

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }

    }
}
