/*
 * Forwards a left click to the Button under the pointer and reports success only when such a
 * Button was found and clicked.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Tutorial.Input
{
    public class TriggerButton : TriggerSelectable, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // Right and middle clicks are ignored.
            if (eventData.button != PointerEventData.InputButton.Left) return;

            var button = GetTarget<Button>(eventData);
            if (Execute(button, eventData, ExecuteEvents.pointerClickHandler))
            {
                this.triggerSuccess.OnNext(this);
            }
        }
    }
}
