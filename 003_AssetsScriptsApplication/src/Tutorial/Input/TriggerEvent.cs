/*
 * Passes a left click to the Button under the pointer, or failing that to an EventTrigger, and
 * reports success once if either one took it.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Tutorial.Input
{
    /// <summary>
    /// Buttonは左クリックとEvnetTriggerのPointerClickに対応
    /// </summary>
    public class TriggerEvent : TriggerSelectable, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;

            var button = GetTarget<Button>(eventData);
            // A Button hit returns early, so an EventTrigger at the same spot is not clicked as
            // well.
            if (Execute(button, eventData, ExecuteEvents.pointerClickHandler))
            {
                this.triggerSuccess.OnNext(this);
                return;
            }

            // Reached only after a missing Button has already logged "target not found."
            var eventTrigger = GetTarget<EventTrigger>(eventData);
            if (Execute(eventTrigger, eventData, ExecuteEvents.pointerClickHandler))
            {
                this.triggerSuccess.OnNext(this);
                return;
            }
        }
    }
}
