namespace Assets.Scripts.Application.Tutorial.Input
{
    /// <summary>
    /// Base of the triggers that stand over a selectable UI element (a Button, an EventTrigger)
    /// and pass a click inside the opening on to it.
    /// </summary>
    public abstract class TriggerSelectable : TriggerBase
    {
    }
}
