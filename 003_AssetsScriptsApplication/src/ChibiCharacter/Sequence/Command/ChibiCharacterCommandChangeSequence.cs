/*
 * Reads one sequence name from the row. When run, it jumps the executer to that sequence through
 * JumpTo and hands back whatever JumpTo returns.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// 変更 戻らない: goes on with the named sequence.
    /// </summary>
    public class ChibiCharacterCommandChangeSequence : ChibiCharacterCommand
    {
        private string nextSequenceName;

        public ChibiCharacterCommandChangeSequence(List<string> row) : base(row)
        {
            if (this.RowCheck())
            {
                this.nextSequenceName = row[0];
                this.decode = true;
            }
        }

        public override int RowCount { get { return 1; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            // If the row did not decode, the command does nothing and returns true at once.
            if (!this.decode) { return true; }
            return JumpTo(executer, this.nextSequenceName);
        }
    }
}
