/*
 * Command that ends the running sequence and chains to a follow-up sequence, picked from whether
 * the controller is in pinch mode.
 */
using System;using System.Collections.Generic;using System.Text;using UnityEngine;using DG.Tweening;
namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// ベースシーケンス
    /// </summary>
    public class ChibiCharacterCommandBaseSequence : ChibiCharacterCommand
    {
        private string nextSequenceName; // シーケンス名

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChibiCharacterCommandBaseSequence(List<string> row) : base(row)
        {
            // No row fields are read here; decode depends only on the base class's RowCheck.
            if (this.RowCheck()) { this.decode = true; }
        }

        /// <summary>
        /// 必要なArray数
        /// </summary>
        public override int RowCount { get { return 0; } }

        /// <summary>
        /// コマンド実行
        /// </summary>
        public override bool DoCommand(ChibiCharacterSequenceExecuter executer, ChibiCharacterController controller, float delta)
        {
            // ベースシーケンスは内部コード
            if (!this.decode) { return true; }

            // コマンド処理終了
            executer.Jump = true;
            // With Jump set, the executer skips its increment and sees Idx at the count. Example:
            // among 5 commands, this one at index 2 sets Idx to 5, so commands 3 and 4 never run
            // and the chain starts.
            executer.Idx = executer.CommandMax;

            // 次のシーケンス
            string nextAnimName = "Idle";
            // The chosen name is later passed to controller.GetSequenceDecode.
            if (controller.IsPinchMode) { nextAnimName = "Crisis"; }
            executer.NextSequenceName = nextAnimName;

            // Returning true lets the executer's loop reach its end-of-list check in this same
            // update.
            return true;
        }
    }
}
