/*
 * Last talk step of tutorial 12, using text indices 20 to 0x1a (26); on entry it also starts a
 * coroutine that may split one ameba cell, and finishing hides the mask before ending the tutorial
 * and returning to GameMainIdleState. StartCoroutine runs the coroutine up to its first yield at
 * once, so any split happens before base.OnStateEnter, while the wait and mission update follow as
 * the dialog plays.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    using Assets.Scripts.Application.GameMain.State;
    using System;
    using System.Collections;
    using System.Linq;
    using UnityEngine;

    public class ExplainState04 : TutorialChibicharacterTalkState
    {
        protected override void OnStateEnter()
        {
            this.textStartIndex = 20;
            this.textEndIndex = 0x1a;
            base.StartCoroutine(this.DivisionAmeba());
            base.OnStateEnter();
        }

        public IEnumerator DivisionAmeba()
        {
            GameProgressInfo gameProgress = GameMainManager.GetInstance().StageManager.GameProgress;
            // A set AmebaDeleted flag uses up this division: the flag is cleared and the coroutine
            // stops without splitting or updating missions.
            if (gameProgress.AmebaDeleted)
            {
                gameProgress.AmebaDeleted = false;
                yield break;
            }
            // A positive StopAmebaTurn skips the split instead; for example 2 becomes 1 and
            // nothing else happens on this entry.
            if (gameProgress.StopAmebaTurn > 0)
            {
                gameProgress.StopAmebaTurn--;
                yield break;
            }
            if (GameMainManager.GetInstance().DiscController.cellList.Any<CellController>(a => a.behaviourType == CellController.CellType.Ameba))
            {
                // Only amebas whose EnableDivide is true are candidates, and the integer
                // Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
                // picked.
                CellController[] amebas = (from a in GameMainManager.GetInstance().DiscController.cellList
                    where a.behaviourType == CellController.CellType.Ameba && (a.Behaviour as AmebaCellBehaviour).EnableDivide()
                    select a).ToArray<CellController>();
                if (amebas.Length > 0)
                {
                    CellController ameba = amebas[UnityEngine.Random.Range(0, amebas.Length)];
                    (ameba.Behaviour as AmebaCellBehaviour).Division();
                    yield return YieldCache.WaitForSeconds(0.8f);
                }
            }
            // Missions are refreshed after the 0.8 s wait when a split happened, and at once when
            // no ameba could divide.
            GameMainManager.GetInstance().MissionBoardController.UpdateMissionStatus();
            yield return 0;
        }

        public override void StepNextState()
        {
            base.TutorialCanvasController.HideMask(delegate {
                base.TutorialCanvasController.EndTutorial();
                base.ChangeState<GameMainIdleState>(null);
            });
        }
    }
}
