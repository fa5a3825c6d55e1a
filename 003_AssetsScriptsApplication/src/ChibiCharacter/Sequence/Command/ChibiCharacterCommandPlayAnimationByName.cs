/*
 * Keeps the motion name from the row. When run, it starts that motion on the controller with the
 * executer's calcTime and true, then returns true without waiting for the motion to end.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// モーション再生 終了検知なしの繰り返し
    /// </summary>
    public class ChibiCharacterCommandPlayAnimationByName : ChibiCharacterCommand
    {
        private string animationName;

        public ChibiCharacterCommandPlayAnimationByName(List<string> row) : base(row)
        {
            if (this.RowCheck())
            {
                this.animationName = row[0];
                this.decode = true;
            }
        }

        public override int RowCount { get { return 1; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            if (!this.decode) { return true; }
            // No end check is made here; WaitAnimationTime is the command that reads the
            // controller's AnimationEnd.
            controller.StartAnimation(this.animationName, executer.calcTime, true);
            return true;
        }
    }
}
