/*
 * Sets the startup settings' skip-button flag from Arg1 while the row is parsed. An empty Arg1
 * enables the button.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class StartupSkipButton : StartupSettingsCommand
    {
        public StartupSkipButton(StringGridRow row, CustomCommandManager manager) : base(row, manager)
        {
        }

        protected override void Setup(StartupSettings settings)
        {
            settings.IsEnableSkipButton = ParseCellOptional(AdvColumnName.Arg1, true);
        }
    }
}
