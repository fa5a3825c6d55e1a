using UniRx;
using UnityEngine;
using Assets.Scripts.Application.Tutorial;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class SecondExplainState  : TutorialDialogTalkState
    {
        private bool showDialog = false;

        protected override void OnStateEnter()
        {
            // Set before base.OnStateEnter, as in the first explain state.
            textStartIndex = 6;
            textEndIndex = 7;
            base.OnStateEnter();
        }
        public override void StepNextState()
        {
            ChangeState<SecondHighlightState>();
        }
    }
}
