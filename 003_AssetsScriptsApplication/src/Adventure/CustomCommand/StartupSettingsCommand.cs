/*
 * Base for commands that act when a row is parsed rather than when it runs. The constructor passes
 * the scene controller's startup settings to the subclass's Setup, and DoCommand and Wait are
 * sealed to do nothing.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public abstract class StartupSettingsCommand : AdvCommand
    {
        protected abstract void Setup(StartupSettings settings);

        protected StartupSettingsCommand(StringGridRow row, CustomCommandManager manager) : base(row)
        {
            Setup(manager);
        }

        private void Setup(CustomCommandManager manager)
        {
            // If the manager, its scene controller or the settings are missing, the subclass Setup
            // is never called.
            if (!manager || !manager.SceneController || manager.SceneController.StartupSettings == null) return;

            Setup(manager.SceneController.StartupSettings);
        }

        public override sealed void DoCommand(AdvEngine engine)
        {
            // 何もしない
        }

        public override sealed bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
