/*
 * Runs a state machine over integer state IDs, each registered with an update callback and
 * optional enter and leave callbacks that take (previous, current). SetNext queues a registered
 * ID. The next Update performs the switch, calling the old state's last and then the new state's
 * first, and runs the current state's update in that same call. Exit calls the current state's
 * last and halts updates until SetNext is called again. StateEmpty (-1) marks the absence of a
 * state.
 */
namespace Assets.Scripts.Application.Util
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// ステートマシン
    /// </summary>
    internal class StateMachine
    {
        #region "Private declaration"

        /// <summary>
        /// 前回のステートID
        /// </summary>
        private int previousStateID = StateMachine.StateEmpty;

        /// <summary>
        /// 現在のステートID
        /// </summary>
        private int stateID = StateMachine.StateEmpty;

        /// <summary>
        /// 次のステートID
        /// </summary>
        private int nextStateID = StateMachine.StateEmpty;

        /// <summary>
        /// 終了フラグ
        /// </summary>
        private bool isExit = false;

        /// <summary>
        /// 各ステートデータ
        /// </summary>
        private Dictionary<int, StateMachine.Functions> stateList = new Dictionary<int, StateMachine.Functions>();

        #endregion "Private declaration"

        #region "Public const"

        /// <summary>
        /// 何もない
        /// </summary>
        public const int StateEmpty = -1;

        #endregion "Public const"

        /// <summary>
        /// 前回のステートIDを設定・取得する
        /// </summary>
        public int PreviousStateID { get { return this.previousStateID; } set { this.previousStateID = value; } }

        /// <summary>
        /// ステートIDを設定・取得する
        /// </summary>
        public int StateID { get { return this.stateID; } set { this.stateID = value; } }

        /// <summary>
        /// 次のステートIDを設定・取得する
        /// </summary>
        public int NextStateID { get { return this.nextStateID; } set { this.nextStateID = value; } }

        /// <param name="stateID">登録するステートID</param>
        /// <param name="update">更新関数</param>
        /// <param name="first">初期化関数</param>
        /// <param name="last">終了関数</param>
        public void Register(int stateID, System.Action update, System.Action<int, int> first = null, System.Action<int, int> last = null)
        {
            // Dictionary.Add throws ArgumentException when the same ID is registered twice; update
            // may be null, and Update then simply skips it.
            this.stateList.Add(stateID, new StateMachine.Functions(update, first, last));
        }

        /// <summary>
        /// 更新する
        /// </summary>
        public void Update()
        {
            // While exited nothing runs, not even a queued transition, until SetNext clears the
            // flag.
            if (false == this.isExit)
            {
                // 次のステートに変更されているか
                if (this.nextStateID != StateMachine.StateEmpty)
                {
                    // 前回のステートID更新
                    this.previousStateID = this.stateID;

                    // ステートIDを次のステートIDに変更
                    this.stateID = this.nextStateID;

                    // 次のステートIDをリセット
                    this.nextStateID = StateMachine.StateEmpty;

                    // Example: from a fresh machine, SetNext(1) then Update gives previous -1 and
                    // current 1, so there is no last call, then first(-1, 1), then state 1's
                    // update.
                    if (this.previousStateID != StateMachine.StateEmpty)
                    {
                        // 最後呼び出し
                        if (this.stateList[this.previousStateID].last != null)
                        {
                            // A transition to the current state also passes through here, giving
                            // last(cur, cur) followed by first(cur, cur).
                            this.stateList[this.previousStateID].last(this.previousStateID, this.stateID);
                        }
                    }

                    // 初期化関数呼び出し
                    if (this.stateList[this.stateID].first != null)
                    {
                        // This lookup throws KeyNotFoundException if StateID or NextStateID was
                        // assigned directly to an unregistered ID, since only SetNext checks
                        // registration.
                        this.stateList[this.stateID].first(this.previousStateID, this.stateID);
                    }
                }

                // 更新関数呼び出し
                if (this.stateID != StateMachine.StateEmpty)
                {
                    if (this.stateList[this.stateID].update != null)
                    {
                        this.stateList[this.stateID].update();
                    }
                }
            }
        }

        /// <summary>
        /// 次のステートを設定する
        /// </summary>
        /// <param name="a_nextStateID">次のステートID</param>
        public void SetNext(int a_nextStateID)
        {
            // An unregistered ID is only logged, and any transition already queued stays queued.
            if (this.stateList.ContainsKey(a_nextStateID) == true)
            {
                this.nextStateID = a_nextStateID;
            }
            else
            {
                Debug.Log("Not Register ID:" + a_nextStateID);
            }

            // Cleared on both branches, so even a rejected SetNext resumes a machine stopped by
            // Exit.
            this.isExit = false;
        }

        /// <summary>
        /// 終了する
        /// </summary>
        public void Exit()
        {
            // 最後呼び出し
            if (this.stateID != StateMachine.StateEmpty)
            {
                if (this.stateList[this.stateID].last != null)
                {
                    // Both arguments are the current ID, because there is no successor state.
                    this.stateList[this.stateID].last(this.stateID, this.stateID);
                }

                // With no current state Exit does nothing, and the flag stays false.
                this.isExit = true;
            }
        }

        /// <summary>
        /// ステートの各関数管理
        /// </summary>
        private class Functions
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="a_update">更新関数</param>
            /// <param name="a_first">初期化関数</param>
            /// <param name="a_last">終了関数</param>
            public Functions(Action a_update, Action<int, int> a_first = null, Action<int, int> a_last = null)
            {
                // 更新処理
                this.update = a_update;

                // 初期化処理
                this.first = a_first;

                // 終了処理
                this.last = a_last;
            }

            /// <summary>
            /// 更新
            /// </summary>
            public Action update;

            /// <summary>
            /// 初期化
            /// </summary>
            public Action<int, int> first;

            /// <summary>
            /// 終了
            /// </summary>
            public Action<int, int> last;
        }
    }
}
