/*
 * Parses a number of seconds from the row. When run, it passes that number and the frame's delta
 * to WaitFor and returns WaitFor's result.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// 秒数待つ
    /// </summary>
    public class ChibiCharacterCommandWaitTime : ChibiCharacterCommand
    {
        private float waitTime;

        public ChibiCharacterCommandWaitTime(List<string> row) : base(row)
        {
            // If the value is not a float, decode stays false, so the wait is skipped and the
            // command returns true.
            if (this.RowCheck() && float.TryParse(row[0], out this.waitTime)) { this.decode = true; }
        }

        public override int RowCount { get { return 1; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            if (!this.decode) { return true; }
            return WaitFor(executer, this.waitTime, delta);
        }
    }
}
