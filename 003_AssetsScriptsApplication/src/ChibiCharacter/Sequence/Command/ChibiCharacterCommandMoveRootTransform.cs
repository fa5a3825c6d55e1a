/*
 * Parses three numbers from the row into a local position. When run, it sets the controller's
 * local position to that value in one step and returns true straight away.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// トランスフォーム設定: places the character at x, y, z under its parent.
    /// </summary>
    public class ChibiCharacterCommandMoveRootTransform : ChibiCharacterCommand
    {
        private Vector3 position;

        public ChibiCharacterCommandMoveRootTransform(List<string> row) : base(row)
        {
            if (this.RowCheck())
            {
                // TryParse leaves a value that does not parse at 0, and decode is still set. For
                // example, "1", "x", "2" places the character at (1, 0, 2).
                float.TryParse(row[0], out this.position.x);
                float.TryParse(row[1], out this.position.y);
                float.TryParse(row[2], out this.position.z);
                this.decode = true;
            }
        }

        public override int RowCount { get { return 3; } }

        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            if (!this.decode) { return true; }
            controller.transform.localPosition = this.position;
            return true;
        }
    }
}
