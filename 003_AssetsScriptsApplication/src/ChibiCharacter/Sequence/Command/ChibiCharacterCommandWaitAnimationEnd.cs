/*
 * Command that holds its sequence until the controller reports that its current animation has
 * ended. With no animation name it passes at once.
 */
using System;using System.Collections.Generic;using System.Text;using UnityEngine;using DG.Tweening;
namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command
{
    /// <summary>
    /// アニメーション終了待ち
    /// </summary>
    public class ChibiCharacterCommandWaitAnimationEnd : ChibiCharacterCommand
    {
        private float waitTime; // 再生した時間

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChibiCharacterCommandWaitAnimationEnd(List<string> row) : base(row)
        {
            // decode depends only on the base class's RowCheck; no row values are read.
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
            // 待機コマンドは内部コード
            if (!this.decode) { return true; }

            // 即実行
            if (controller.AnimeName == string.Empty) { return true; }

            // False makes the executer stop its loop and call this command again on the next
            // update, so the sequence waits here until AnimationEnd is true.
            return controller.AnimationEnd;
        }
    }
}
