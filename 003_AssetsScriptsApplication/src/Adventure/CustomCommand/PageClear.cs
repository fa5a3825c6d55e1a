/*
 * Sets the current page's IsNoClear flag from Arg1 when the command runs, and does not wait.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// 【禁止!!!】
    /// <para> 独自のページ制御情報コマンド</para>
    /// <para> 読み込んだシナリオの読み終わり時に利用するが、</para>
    /// <para> 現状再生中のページ・シナリオの消去まで行われてしまうので注意</para>
    /// </summary>
    public class PageClear : AdvCommand
    {
        /// <summary>
        /// シナリオの読み終わり時に消去するかどうか
        /// </summary>
        private readonly bool isClear;

        public PageClear(StringGridRow row)
            : base(row)
        {
            isClear = ParseCellOptional(AdvColumnName.Arg1, true);
        }

        public override void DoCommand(AdvEngine engine)
        {
            if (engine == null || engine.Page == null) { return; }

            // The flag is stored inverted: a true or empty Arg1 gives IsNoClear false, and Arg1
            // false gives IsNoClear true.
            engine.Page.IsNoClear = !isClear;
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
