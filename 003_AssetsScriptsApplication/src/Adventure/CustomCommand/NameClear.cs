/*
 * Clears the speaker name in the message window held by the shared command manager, then lets the
 * scenario continue at once.
 */
using Assets.Scripts.Application.Adventure.UtageExtension;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class NameClear : AdvCommand
    {
        private readonly CustomCommandManager manager;
        /// <summary>
        /// The manager is stored rather than its window, so the window is read when the command
        /// runs, not when the row is parsed.
        /// </summary>
        public NameClear(StringGridRow row, CustomCommandManager manager)
            : base(row)
        {
            this.manager = manager;
        }

        public override void DoCommand(AdvEngine engine)
        {
            if (manager.MessageWindow == null) { return; } // リザルト時など
            manager.MessageWindow.ClearName();
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
