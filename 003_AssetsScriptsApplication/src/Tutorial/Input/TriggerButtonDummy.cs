/*
 * Reports success on a left click over a Button without forwarding the click, so the Button itself
 * is never pressed.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Tutorial.Input
{
    public class TriggerButtonDummy : TriggerSelectable, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;

            var button = GetTarget<Button>(eventData);
            if (button != null)
            {
                this.triggerSuccess.OnNext(this);
            }
        }
    }
}
