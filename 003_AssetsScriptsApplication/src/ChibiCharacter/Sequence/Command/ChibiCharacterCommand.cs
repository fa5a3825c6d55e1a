using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// One command of a chibi character sequence, built from its arguments. A command whose
    /// arguments are short is not decoded and is passed over when run.
    /// </summary>
    public abstract class ChibiCharacterCommand
    {
        protected List<string> row;
        protected bool decode;

        protected ChibiCharacterCommand(List<string> row)
        {
            this.row = row;
        }

        /// <summary>必要なArray数</summary>
        public abstract int RowCount { get; }

        /// <summary>
        /// Runs the command; true lets the executer go on to the next one in the same update,
        /// false holds it on this command until the next update.
        /// </summary>
        public abstract bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta);

        protected bool RowCheck()
        {
            return row != null && row.Count >= RowCount;
        }

        /// <summary>
        /// Waits out seconds of the sequence's time. The first command tried in an update counts
        /// that update's delta; one reached after another ended counts the time left over from it.
        /// </summary>
        protected static bool WaitFor(ChibiCharacterSequenceExecuter executer, float seconds, float delta)
        {
            executer.WaitTime += executer.Idx == executer.StartIdx ? delta : executer.calcTime;
            if (executer.WaitTime < seconds)
            {
                return false;
            }
            executer.calcTime = executer.WaitTime - seconds;
            executer.WaitTime = 0f;
            return true;
        }

        /// <summary>
        /// Ends the running list; the executer then starts the named sequence.
        /// </summary>
        protected static bool JumpTo(ChibiCharacterSequenceExecuter executer, string sequenceName)
        {
            executer.Jump = true;
            executer.Idx = executer.CommandMax;
            executer.NextSequenceName = sequenceName;
            return true;
        }
    }
}
