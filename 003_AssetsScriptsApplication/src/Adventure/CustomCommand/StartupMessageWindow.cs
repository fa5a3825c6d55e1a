/*
 * Writes Arg1 into the startup settings' message-window flag while the row is being parsed. An
 * empty Arg1 gives false, so the window starts disabled.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class StartupMessageWindow : StartupSettingsCommand
    {
        public StartupMessageWindow(StringGridRow row, CustomCommandManager manager) : base(row, manager)
        {
        }

        protected override void Setup(StartupSettings settings)
        {
            settings.IsEnableMessageWindow = ParseCellOptional(AdvColumnName.Arg1, false);
        }
    }
}
