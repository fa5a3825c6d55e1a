/*
 * Stores Arg1 as the title on the command manager's caption controller when run. The text is read
 * at parse time, an empty Arg1 sets an empty title, and the command never waits.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// タイトル表示
    /// </summary>
    public class Title : AdvCommand
    {
        private readonly CustomCommandManager manager;
        private readonly string text;

        public Title(StringGridRow row, CustomCommandManager manager)
            : base(row)
        {
            this.manager = manager;
            text = ParseCellOptional<string>(AdvColumnName.Arg1, string.Empty);
        }

        public override void DoCommand(AdvEngine engine)
        {
            manager.CaptionController.Title = text;
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
