/*
 * Stores Arg1 as the subtitle on the command manager's caption controller when run. The text is
 * read at parse time, an empty Arg1 sets an empty subtitle, and the command never waits.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// サブタイトル表示
    /// </summary>
    public class SubTitle : AdvCommand
    {
        private readonly CustomCommandManager manager;
        private readonly string text;

        public SubTitle(StringGridRow row, CustomCommandManager manager)
            : base(row)
        {
            this.manager = manager;
            text = ParseCellOptional<string>(AdvColumnName.Arg1, string.Empty);
        }

        public override void DoCommand(AdvEngine engine)
        {
            manager.CaptionController.SubTitle = text;
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
