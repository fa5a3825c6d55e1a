/*
 * Command that reads an effect name, delay, duration and position from its row and has the
 * controller play that effect. It does this in one step, so the sequence goes on in the same
 * update.
 */
using System.Collections.Generic;using System.Text;using UnityEngine;using DG.Tweening;
namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// エフェクト生成
    /// </summary>
    public class ChibiCharacterCommandPopEffect : ChibiCharacterCommand
    {
        /// <summary>
        /// Column 0 of the row.
        /// </summary>
        private string prefabName; // 生成するエフェクト 
        /// <summary>
        /// Column 1; handed to the controller as is.
        /// </summary>
        private float delay;       // 生成開始時間
        private float duration;    // 生存時間
        /// <summary>
        /// Columns 3, 4 and 5 give x, y and z.
        /// </summary>
        private Vector3 position;  // 生成座標
        private string nextSequenceName;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChibiCharacterCommandPopEffect(List<string> row) : base(row)
        {
            if (this.RowCheck()) 
            {
                this.prefabName = row[0];
                // float.TryParse writes 0 when a column fails to parse, so a malformed delay,
                // duration or coordinate becomes 0 instead of throwing; parsing uses the current
                // culture.
                float.TryParse(row[1], out this.delay);
                float.TryParse(row[2], out this.duration);
                // Passing out to a component of the position field writes straight into the stored
                // Vector3.
                float.TryParse(row[3], out this.position.x);
                float.TryParse(row[4], out this.position.y);
                float.TryParse(row[5], out this.position.z);
                this.decode = true;
            }
        }

        /// <summary>
        /// 必要なArray数
        /// </summary>
        public override int RowCount { get { return 6; } }

        /// <summary>
        /// コマンド実行
        /// </summary>
        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            // エフェクト生成は内部コード
            if (!this.decode) { return true; }

            // エフェクト生成
            controller.PlayEffect(this.prefabName, delay, duration, position);

            // Always true: the executer moves to the next command at once and does not wait for
            // the effect.
            return true;
        }
    }
}
