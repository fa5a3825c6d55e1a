/*
 * Waits up to a parsed number of seconds through WaitFor. It ends at once if the controller has no
 * motion name or its motion has already ended.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// モーションが終わるか秒数が経過するのを待つ
    /// </summary>
    public class ChibiCharacterCommandWaitAnimationTime : ChibiCharacterCommand
    {
        private float waitTime;

        public ChibiCharacterCommandWaitAnimationTime(List<string> row) : base(row)
        {
            if (this.RowCheck() && float.TryParse(row[0], out this.waitTime)) { this.decode = true; }
        }

        public override int RowCount { get { return 1; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            if (!this.decode) { return true; }
            if (controller.AnimeName == string.Empty || controller.AnimationEnd)
            {
                // Zeroing the executer's WaitTime here leaves no elapsed count behind when the
                // motion cuts the wait short.
                executer.WaitTime = 0f;
                return true;
            }
            return WaitFor(executer, this.waitTime, delta);
        }
    }
}
