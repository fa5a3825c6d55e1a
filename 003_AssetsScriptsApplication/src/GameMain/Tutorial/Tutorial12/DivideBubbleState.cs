/*
 * Runs one tutorial 12 turn in a coroutine. It makes at most one ameba cell divide, refreshes the
 * mission board, then moves to ExplainState04.
 */
using System;
using System.Collections;
using System.Linq;
using UniRx;
using UnityEngine;
using Assets.Scripts.Application.Tutorial;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class DivideBubbleState : TutorialStateBase
    {
        protected override void OnStateEnter()
        {
            StartCoroutine(DivisionAmeba());
        }

        private IEnumerator DivisionAmeba()
        {
            // If no cell is an ameba, the division and its wait are skipped.
            if (GameMainManager.GetInstance()
                   .DiscController.cellList.Any(a => a.behaviourType == CellController.CellType.Ameba))
            {
                var amebas = GameMainManager.GetInstance()
                                .DiscController.cellList.Where(a => a.behaviourType == CellController.CellType.Ameba
                                                                    && (a.Behaviour as AmebaCellBehaviour).EnableDivide()).ToArray();

                // Amebas whose EnableDivide is false are filtered out, so the list can still be
                // empty here.
                if (amebas.Length > 0)
                {
                    // Random.Range with int arguments excludes the upper bound. With three
                    // candidates the index is 0, 1 or 2.
                    var ameba = amebas[UnityEngine.Random.Range(0, amebas.Length)];
                    (ameba.Behaviour as AmebaCellBehaviour).Division();
                    // The 0.8 s wait only happens after a division takes place.
                    yield return YieldCache.WaitForSeconds(0.8f);
                }
                
            }
            
            // This runs on every path, whether or not a division happened.
            GameMainManager.GetInstance().MissionBoardController.UpdateMissionStatus();
            ChangeState<ExplainState04>();
        }


    }
}
