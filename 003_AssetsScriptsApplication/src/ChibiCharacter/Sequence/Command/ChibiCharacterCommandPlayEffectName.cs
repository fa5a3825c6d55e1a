/*
 * Keeps an effect name from the row. When run, it asks the resource manager's shared instance to
 * request that effect for the controller, then returns true at once.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// エフェクト再生: takes a pooled effect of that name from the resource manager.
    /// </summary>
    public class ChibiCharacterCommandPlayEffectName : ChibiCharacterCommand
    {
        private string effectName;

        public ChibiCharacterCommandPlayEffectName(List<string> row) : base(row)
        {
            if (this.RowCheck())
            {
                this.effectName = row[0];
                this.decode = true;
            }
        }

        public override int RowCount { get { return 1; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            if (!this.decode) { return true; }
            // If there is no resource manager instance, the request is skipped without notice and
            // the command still returns true.
            if (ChibiCharacterResourceManager.Instance != null)
            {
                ChibiCharacterResourceManager.Instance.RequestEffect(controller, this.effectName);
            }
            return true;
        }
    }
}
