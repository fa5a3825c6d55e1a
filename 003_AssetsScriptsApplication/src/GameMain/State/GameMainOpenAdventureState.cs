/*
 * Shows the open-adventure dialog on entry. DoneGame is called from the callback handed to the
 * dialog, so the game keeps running until the dialog invokes it.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainOpenAdventureState : StateMachine
    {
        [SerializeField]
        private OpenAdventureDialogController adventureDialog;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            adventureDialog.Initialize(() =>
            {
                GameMainManager.GetInstance().DoneGame();
            });
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
