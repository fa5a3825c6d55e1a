/*
 * Runs a decoded command list for one character, one update at a time. StartSequence resets all
 * state through Init and then calls updateSequence once with the start time. Each updateSequence
 * call copies the Spine track's animation time and adds delta to Time. It then runs commands from
 * Idx for as long as each DoCommand returns true, so a command that returns false is retried on
 * the next call. Commands steer the run through the public fields: Jump stops the index from
 * advancing once, and NextSequenceName chains into another sequence when the index passes the end.
 */
using System;using System.Collections.Generic;using System.Text;using UnityEngine;using DG.Tweening;
namespace Assets.Scripts.Application.ChibiCharacter.Sequence
{
    [Serializable]
    public class ChibiCharacterSequenceExecuter
    {
        /// <summary>
        /// Set only by Init, to the command count or to 0 when there is no decode data; commands
        /// can assign it to Idx to end the run.
        /// </summary>
        public int CommandMax { get; private set; }
        /// <summary>
        /// Index of the next command to run; commands may write it directly, together with Jump.
        /// </summary>
        public int Idx = 0;
        public float Time = 0.0f;
        public float TimeOld = 0.0f;
        public float AnimeTime = 0.0f;
        public float AnimeTimeOld = 0.0f;
        public float WaitTime = 0.0f;
        public int StartIdx = 0;
        /// <summary>
        /// A command sets this after moving Idx itself; the loop clears it and skips that one
        /// increment.
        /// </summary>
        public bool Jump = false;
        /// <summary>
        /// Reset to zero before each command loop and passed to StartSequence as the start time of
        /// a chained sequence.
        /// </summary>
        public float calcTime = 0f;
        private ChibiCharacterSequenceDecode ActiveSequenceDecode = null;
        public string ActiveSequenceName = null;
        public string NextSequenceName = null;

        public ChibiCharacterSequenceExecuter()
        {
            this.Init(null);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(ChibiCharacterSequenceDecode decodeData)
        {
            this.Idx = 0;
            this.Time = 0.0f;
            this.TimeOld = 0f;
            this.AnimeTime = 0.0f;
            this.AnimeTimeOld = 0.0f;
            this.WaitTime = 0.0f;
            this.StartIdx = 0;
            this.calcTime = 0.0f;
            this.Jump = false;
            // The end-of-list check compares against string.Empty, so Init leaves an empty name
            // and no chain is taken unless a command sets one.
            this.NextSequenceName = string.Empty;
            this.ActiveSequenceDecode = decodeData;
            if (this.ActiveSequenceDecode == null)
            {
                this.ActiveSequenceName = string.Empty;
                this.CommandMax = 0;
            }
            else
            {
                this.ActiveSequenceName = this.ActiveSequenceDecode.name;
                this.CommandMax = this.ActiveSequenceDecode.CommandList.Count;
            }
        }

        /// <summary>
        /// シーケンス開始
        /// </summary>
        /// <param name="sequenceData"></param>
        public void StartSequence(ChibiCharacterController controller, ChibiCharacterSequenceDecode sequenceData, float StartTime)
        {
            this.Init(sequenceData);
            // The start time is used as the first delta, so Time begins at StartTime and the first
            // commands run right away.
            this.updateSequence(controller, StartTime);
        }

        /// <summary>
        /// シーケンス更新
        /// </summary>
        /// <param name="delta">Delta.</param>
        public void updateSequence(ChibiCharacterController controller, float delta)
        {
            // 条件確認
            if (controller == null ||
                this.ActiveSequenceDecode == null) { return; }

            //------------------------------
            // アニメーション情報更新
            //------------------------------
            Spine.TrackEntry trackEntry = controller.GetAnimeTrack();
            // With no track, AnimeTime and AnimeTimeOld keep their last values.
            if (trackEntry != null)
            {
                this.AnimeTimeOld = this.AnimeTime;
                this.AnimeTime = trackEntry.AnimationTime;
            }

            //------------------------------
            // 計算
            //------------------------------
            this.TimeOld = this.Time;
            // Time keeps advancing after the sequence ends; the check below then returns before
            // any command runs.
            this.Time += delta;

            //------------------------------
            // 確認
            //------------------------------
            if (this.ActiveSequenceDecode.CommandList != null &&
                this.ActiveSequenceDecode.CommandList.Count <= this.Idx) { return; }
            // Example: with commands A (true), B (false), C, one call runs A, moves Idx to 1, runs
            // B and stops; the next call starts again at B.
            bool cmd = true;
            // Records where this call's run of commands began.
            this.StartIdx = this.Idx;
            this.calcTime = 0.0f;
            while (cmd)
            {
                // コマンド実行
                cmd = this.ActiveSequenceDecode.CommandList[this.Idx].DoCommand(this, controller, delta);

                // インデックスを進める
                if (cmd)
                {
                    // A jump leaves Idx where the command put it, so that command's target runs
                    // next rather than the one after it.
                    if (!this.Jump) { this.Idx++; }
                    else { this.Jump = false; }
                    // Reaching the count ends the loop, whether by normal steps or because a
                    // command set Idx to CommandMax.
                    if (this.Idx >= this.ActiveSequenceDecode.CommandList.Count)
                    {
                        cmd = false;

                        // ネクストシーケンスがあったら
                        if (this.NextSequenceName != string.Empty)
                        {
                            // Re-inits this same executer with the next sequence and runs its
                            // first update inside this call; cmd is already false, so the outer
                            // loop then exits.
                            this.StartSequence(controller, controller.GetSequenceDecode(this.NextSequenceName), this.calcTime);
                        }
                    }
                }
            }
        }
    }
}
