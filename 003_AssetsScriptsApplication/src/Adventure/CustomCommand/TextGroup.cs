/*
 * Sends five texts from Arg2 to Arg6 to the TextGroupController under the layer named by Arg1. The
 * texts are parsed once, with escaped line breaks converted, and the command never waits.
 */
using System.Linq;
using Assets.Scripts.Application.Adventure.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// テキスト群を設定する
    /// </summary>
    public class TextGroup : AdvCommand
    {
        /// <summary>
        /// 変更対象レイヤー名
        /// </summary>
        private readonly string layerName;

        /// <summary>
        /// 変更後テキスト
        /// </summary>
        private readonly string[] texts;

        public TextGroup(StringGridRow row)
            : base(row)
        {
            layerName = ParseCellOptional(AdvColumnName.Arg1, string.Empty);
            // All five columns are kept even when empty, so the array always has five entries;
            // e.g. filling only Arg2 = a and Arg4 = b gives {a, "", b, "", ""}. This differs from
            // MainScenarioAnim, which drops empty cells.
            texts =
                new[] { AdvColumnName.Arg2, AdvColumnName.Arg3, AdvColumnName.Arg4, AdvColumnName.Arg5, AdvColumnName.Arg6 }
                    .Select(ParseString).ToArray();
        }

        private string ParseString(AdvColumnName name)
        {
            var text = ParseCellOptional(name, string.Empty);
            // A literal backslash followed by n typed in a cell becomes a real line break.
            return text.Replace("\\n", "\n");
        }

        public override void DoCommand(AdvEngine engine)
        {
            var layer = engine.GraphicManager.FindLayer(layerName);
            if (layer == null) { return; }

            // Inactive children are not searched, so the controller must be active to be found.
            var controller = layer.GetComponentInChildren<TextGroupController>();
            if (controller == null) { return; }
            controller.SetText(texts);
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
