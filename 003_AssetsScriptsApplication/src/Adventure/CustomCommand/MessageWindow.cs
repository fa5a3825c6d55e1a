/*
 * Sets whether the message window is shown by writing a flag on the extended UGUI manager. The
 * flag comes from Arg1 at parse time and defaults to shown. The command does not hold the
 * scenario.
 */
using Assets.Scripts.Application.Adventure.UtageExtension;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// メッセージウィンドウの表示を変更する
    /// </summary>
    public class MessageWindow : AdvCommand
    {
        /// <summary>
        /// メッセージウィンドウを表示するか
        /// </summary>
        private readonly bool isShow;

        public MessageWindow(StringGridRow row)
            : base(row)
        {
            isShow = ParseCellOptional<bool>(AdvColumnName.Arg1, true);
        }

        public override void DoCommand(AdvEngine engine)
        {
            // When the engine's UI manager is not the extended type, the cast yields null and
            // nothing changes.
            var uiManager = engine.UiManager as AdvUguiManagerExtension;
            if (uiManager == null) { return; }

            uiManager.IsShowingMessageWindowEx = isShow;
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
