/*
 * Takes no row values. When run, it jumps the executer back to the name of its own active
 * sequence, so that sequence begins again.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// 繰り返し: starts the running sequence again from its first command.
    /// </summary>
    public class ChibiCharacterCommandLoopSequence : ChibiCharacterCommand
    {
        public ChibiCharacterCommandLoopSequence(List<string> row) : base(row)
        {
            if (this.RowCheck()) { this.decode = true; }
        }

        public override int RowCount { get { return 0; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            if (!this.decode) { return true; }
            // ActiveSequenceName is read at run time, so the loop follows whichever sequence is
            // running this command.
            return JumpTo(executer, executer.ActiveSequenceName);
        }
    }
}
