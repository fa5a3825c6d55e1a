// Stand-in for Utage's built-in commands that a plain scenario needs: text pages, jumps to a label,
// choices, waits, parameters, the end of a scenario and background graphics.
using System.Text.RegularExpressions;
using UnityEngine;

namespace Utage
{
    /// <summary>A text row: shows the name (Arg1) and text in the message window, then waits for input.</summary>
    public class AdvCommandText : AdvCommand
    {
        private static readonly Regex ParamTag = new Regex("<param=([^>]+)>");

        public AdvCommandText(StringGridRow row) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            string Expand(string text) => ParamTag.Replace(text, match => engine.Param.TryGetParameter(match.Groups[1].Value, out var value) ? value?.ToString() : match.Value);
            engine.Page.SetText(Expand(ParseCellOptional(AdvColumnName.Arg1, string.Empty)), Expand(ParseCellOptional(AdvColumnName.Text, string.Empty)));
        }

        public override bool Wait(AdvEngine engine)
        {
            return engine.Page.IsWaitingInput;
        }
    }

    public class AdvCommandJump : AdvCommand
    {
        public AdvCommandJump(StringGridRow row) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            engine.JumpScenario(ParseCell<string>(AdvColumnName.Arg1));
        }
    }

    /// <summary>One choice: its text, and the label (Arg1) to jump to when chosen.</summary>
    public class AdvCommandSelection : AdvCommand
    {
        public AdvCommandSelection(StringGridRow row) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            engine.SelectionManager.AddSelection(new AdvSelection(RowData, ParseCell<string>(AdvColumnName.Arg1), ParseCellOptional(AdvColumnName.Text, string.Empty)));
        }
    }

    /// <summary>Put after a run of choices: shows them and waits until one is chosen, then jumps to its label.</summary>
    public class AdvCommandSelectionEnd : AdvCommand
    {
        public AdvCommandSelectionEnd() : base(null)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            engine.SelectionManager.Show();
        }

        public override bool Wait(AdvEngine engine)
        {
            var manager = engine.SelectionManager;
            if (!manager.IsSelected)
            {
                return true;
            }
            var label = manager.Selected.JumpLabel;
            manager.Clear();
            engine.JumpScenario(label);
            return false;
        }
    }

    /// <summary>Waits Arg6 seconds, less when skipping.</summary>
    public class AdvCommandWait : AdvCommand
    {
        private float endTime;

        public AdvCommandWait(StringGridRow row) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            endTime = Time.time + engine.Page.ToSkippedTime(ParseCellOptional(AdvColumnName.Arg6, 0f));
        }

        public override bool Wait(AdvEngine engine)
        {
            return Time.time < endTime;
        }
    }

    /// <summary>Sets the parameter named in Arg1 to the value in Arg2.</summary>
    public class AdvCommandParam : AdvCommand
    {
        public AdvCommandParam(StringGridRow row) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            engine.Param.TrySetParameter(ParseCell<string>(AdvColumnName.Arg1), ParseCellOptional(AdvColumnName.Arg2, string.Empty));
        }
    }

    public class AdvCommandEnd : AdvCommand
    {
        public AdvCommandEnd(StringGridRow row) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            engine.EndScenario();
        }
    }

    /// <summary>Shows the background named in Arg1 on the background layer.</summary>
    public class AdvCommandBg : AdvCommand
    {
        public AdvCommandBg(StringGridRow row, AdvSettingDataManager dataManager) : base(row)
        {
        }

        public override void DoCommand(AdvEngine engine)
        {
            var layer = engine.GraphicManager.BgManager.DefaultLayer;
            if (layer != null)
            {
                layer.Show(ParseCellOptional(AdvColumnName.Arg1, string.Empty));
            }
        }
    }
}
