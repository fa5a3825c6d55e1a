/*
 * Base for Utage script commands that act on the shared Sound singleton. The engine-facing
 * DoCommand hands that instance to the subclass overload, and Wait returns false so the script
 * continues immediately.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand {
    public abstract class ADXCommand : AdvCommand
    {
        protected ADXCommand(StringGridRow row) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            DoCommand(engine, Singleton<Sound>.Instance);
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }

        protected abstract void DoCommand(AdvEngine engine, Sound sound);
    }
}
