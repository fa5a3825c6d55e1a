/*
 * A generic command that finds a graphic layer by name from Arg1 and passes the Arg2 text to the
 * first component of type T under it. T selects which ISceneText implementation receives the text.
 * The command does not wait.
 */
using System;
using Assets.Scripts.Application.Adventure.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// シーン指定で何かテキストを変更するコマンド
    /// </summary>
    public class SceneText<T> : AdvCommand
        where T : class, ISceneText
    {
        /// <summary>
        /// 変更対象レイヤー名
        /// </summary>
        private readonly string layerName;

        /// <summary>
        /// 変更後テキスト
        /// </summary>
        private readonly string text;

        public SceneText(StringGridRow row)
            : base(row)
        {
            layerName = ParseCellOptional(AdvColumnName.Arg1, string.Empty);
            text = ParseCellOptional(AdvColumnName.Arg2, string.Empty);
            // 改行コードを置き換え
            text = text.Replace("\\n", "\n");
        }

        public override void DoCommand(AdvEngine engine)
        {
            var layer = engine.GraphicManager.FindLayer(layerName);
            if (layer == null) { return; }

            // Without a true argument, inactive children are not searched, so the text component
            // must be active to be found.
            var controller = layer.GetComponentInChildren<T>();
            if (controller == null) { return; }
            controller.SetText(text);
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
