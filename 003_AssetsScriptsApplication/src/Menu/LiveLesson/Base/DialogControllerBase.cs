/*
 * Makes activation animate like a dialog. Turning it on enables the object and starts
 * DialogManager's open animation. Turning it off plays the close animation and disables the object
 * only when that finishes. isActive keeps the requested state, so IsActive reports false during
 * the close animation while the object is still active.
 */
using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.LiveLesson.Base
{
    public abstract class DialogControllerBase : ControllerBase
    {
        /// <summary>
        /// Null until first set; until then the getter falls back to activeSelf.
        /// </summary>
        private bool? isActive;

        public override bool IsActive
        {
            get
            {
                if (this.isActive.HasValue)
                {
                    return this.isActive.Value;
                }

                return this.gameObject.activeSelf;
            }

            set
            {
                if ((this.isActive.HasValue ? this.isActive.Value : this.gameObject.activeSelf) == value)
                {
                    return;
                }
                this.isActive = value;

                if (this.isActive.Value)
                {
                    gameObject.SetActive(true);
                    DialogManager.Instance.StartDialogAnimation(gameObject);
                }
                else
                {
                    DialogManager.Instance.EndDialogAnimation(gameObject, () =>
                    {
                        // If the controller is reactivated before the close animation ends,
                        // isActive is true again and the object stays enabled.
                        if (this.isActive.HasValue && !this.isActive.Value)
                        {
                            this.gameObject.SetActive(false);
                        }
                    });
                }
            }
        }
    }
}
