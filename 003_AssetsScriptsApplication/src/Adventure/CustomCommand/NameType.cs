/*
 * Switches the message window's current name type to the value parsed from Arg1, reaching the
 * window through the shared command manager. The command takes effect at once and holds nothing.
 */
using Assets.Scripts.Application.Adventure.UtageExtension;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// 名前を変更する
    /// </summary>
    public class NameType : AdvCommand
    {
        /// <summary>
        /// 名前
        /// </summary>
        private readonly AdvUguiMessageWindowExtension.NameType nameType;
        private readonly CustomCommandManager manager;

        public NameType(StringGridRow row, CustomCommandManager manager)
            : base(row)
        {
            // Arg1 is parsed as the enum; an empty cell falls back to Member.
            nameType = ParseCellOptional<AdvUguiMessageWindowExtension.NameType>(AdvColumnName.Arg1,
                AdvUguiMessageWindowExtension.NameType.Member);
            this.manager = manager;
        }

        public override void DoCommand(AdvEngine engine)
        {
            if (manager.MessageWindow == null) { return; } // リザルト時など
            // The window is read from the manager on each run, so a window assigned after parsing
            // is still reached.
            manager.MessageWindow.CurrentNameType = nameType;
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
