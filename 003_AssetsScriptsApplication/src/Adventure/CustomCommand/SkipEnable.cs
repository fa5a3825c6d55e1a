/*
 * Shows or hides the skip button held by the command manager according to Arg1, and does not hold
 * the scenario.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// スキップボタンの有効化
    /// </summary>
    public class SkipEnable : AdvCommand
    {
        private CustomCommandManager manager;
        private readonly bool isEnable;
        public SkipEnable(StringGridRow row, CustomCommandManager manager)
            : base(row)
        {
            this.manager = manager;
            // Arg1 defaults to true, so a bare row re-enables the button.
            isEnable = ParseCellOptional(AdvColumnName.Arg1, true);
        }

        public override void DoCommand(AdvEngine engine)
        {
            // A missing button is ignored.
            if (manager.SkipButton != null)
            {
                manager.SkipButton.SetActive(isEnable);
            }
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
