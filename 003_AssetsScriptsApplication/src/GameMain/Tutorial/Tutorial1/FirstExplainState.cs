using Assets.Scripts.Application.GameMain;
using UniRx;
using UnityEngine;
using Assets.Scripts.Application.Tutorial;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class FirstExplainState  : TutorialDialogTalkState
    {
        private bool showDialog = false;

        protected override void OnStateEnter()
        {
            // The range is set before base.OnStateEnter so it is already in place when the base
            // class enters.
            textStartIndex = 1;
            textEndIndex = 5;
            base.OnStateEnter();
        }
        public override void StepNextState()
        {
            ChangeState<FirstHighlightState>();
        }
    }
}
