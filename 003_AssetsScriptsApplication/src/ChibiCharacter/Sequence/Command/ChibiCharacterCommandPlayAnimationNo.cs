/*
 * Works like the by-name command, but the motion is chosen by a number parsed from the row, using
 * the number overload of StartAnimation.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// モーション再生(番号指定版) 終了検知なしの繰り返し
    /// </summary>
    public class ChibiCharacterCommandPlayAnimationNo : ChibiCharacterCommand
    {
        private int animationNo;

        public ChibiCharacterCommandPlayAnimationNo(List<string> row) : base(row)
        {
            // The row decodes only if row[0] parses as an int; otherwise the command does nothing
            // and returns true.
            if (this.RowCheck() && int.TryParse(row[0], out this.animationNo)) { this.decode = true; }
        }

        public override int RowCount { get { return 1; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            if (!this.decode) { return true; }
            controller.StartAnimation(this.animationNo, executer.calcTime, true);
            return true;
        }
    }
}
