/*
 * Keeps the event result dialog passed in on entry, and on a mouse press disposes its icon and
 * finishes the result scene.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultCompleteShowEventResultState : GameResultStateBase
    {
        private EventResultDialogController eventResultDialogControlller;

        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();

            eventResultDialogControlller = (EventResultDialogController)obj;
        }

        /// <summary>
        /// Relies on OnStateEnter having run first to set the stored controller.
        /// </summary>
        public void OnMouseDown()
        {
            eventResultDialogControlller.DisposeIcon();
            CompleteResultScene();
        }
    }
}
