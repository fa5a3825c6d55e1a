/*
 * Adjusts how strongly characters are drawn during talk through the engine's gray-out controller.
 * It acts on one named graphic, or, when Arg1 is empty, on every current graphic in every
 * character layer. Arg2 chooses the main color, which is the default, or not. Nothing happens
 * without a gray-out controller on the engine object.
 */
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// 指定した立ち絵に対して、トーク中の濃さを調整する。
    /// </summary>
    public class TalkFade : AdvCommand
    {
        private readonly string targetName;

        private readonly bool isMainColor;

        public TalkFade(StringGridRow row) : base(row)
        {
            targetName = ParseCellOptional(AdvColumnName.Arg1, string.Empty);
            isMainColor = ParseCellOptional(AdvColumnName.Arg2, true);
        }

        public override void DoCommand(AdvEngine engine)
        {
            var grayOut = engine.GetComponent<AdvCharacterGrayOutController>();
            if (grayOut == null) { return; }

            // An empty Arg1 means every character, not none.
            if (string.IsNullOrEmpty(targetName))
            {
                foreach (var layer in engine.GraphicManager.CharacterManager.AllGraphicsLayers())
                {
                    foreach (var graphic in layer.CurrentGraphics.Values)
                    {
                        grayOut.ChangeColor(graphic, isMainColor);
                    }
                }
            }
            else
            {
                var obj = engine.GraphicManager.FindObject(targetName);
                // An unknown name is ignored rather than falling back to every character.
                if (obj == null) { return; }
                grayOut.ChangeColor(obj, isMainColor);
            }
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
