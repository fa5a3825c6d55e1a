/*
 * Base for script commands that find an AnimationEventController by the name in Arg1 and pass it
 * to the subclass's own DoCommand and Wait. The constructor flags an error when the name is empty,
 * and DoCommand flags one when no controller is found. An error makes Wait return false at once,
 * so the script does not wait on a missing target.
 */
using Assets.Scripts.Application.Adventure.ResourceFile;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    using Assets.Scripts.Application.Adventure.UI;

    public abstract class AnimEventCommand : FindComponentCommand
    {
        protected AnimEventCommand(StringGridRow row, ICustomSceneObjectContainer container) : base(row, container)
        {
            TargetName = ParseCellOptional<string>(AdvColumnName.Arg1, string.Empty);
            Controller = null;

            IsError = string.IsNullOrEmpty(TargetName);
        }

        protected string TargetName { get; private set; }
        protected AnimationEventController Controller { get; private set; }
        protected bool IsError { get; private set; }

        public override void DoCommand(AdvEngine engine)
        {
            AnimationEventController animationEventController = FindComponent<AnimationEventController>(engine, TargetName);

            if (animationEventController == null)
            {
                IsError = true;
                return;
            }

            Controller = animationEventController;

            DoCommand(engine, animationEventController);
        }

        public override bool Wait(AdvEngine engine)
        {
            if (IsError)
            {
                return false;
            }
            // A null controller with no error means DoCommand has not run yet, so Wait keeps
            // returning true.
            if (Controller == null)
            {
                return true;
            }
            return Wait(engine, Controller);
        }

        protected abstract void DoCommand(AdvEngine engine, AnimationEventController controller);

        protected abstract bool Wait(AdvEngine engine, AnimationEventController controller);
    }
}
