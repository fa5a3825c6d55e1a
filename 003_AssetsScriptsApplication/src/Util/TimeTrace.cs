/*
 * Records named time marks from a Stopwatch and logs how long each span took. Start zeroes the
 * stopwatch, adds a mark at 0 and starts timing. Trace adds a mark at the current elapsed time,
 * and End adds one and stops the clock. Dump logs each mark's gap from the previous mark in
 * seconds and as a percentage of the elapsed total. Setting IsEnable to false turns every method
 * into a no-op.
 */
namespace Assets.Scripts.Application.Util
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using UnityEngine;
    using Debug = UnityEngine.Debug;

    /// <summary>
    /// 処理時間計測
    /// </summary>
    internal class TimeTrace
    {
        /// <summary>
        /// 処理トレースデータ
        /// </summary>
        private struct TraceData
        {
            /// <summary>
            /// 経過時間
            /// </summary>
            public double time;

            /// <summary>
            /// タグ名
            /// </summary>
            public string tag;

            /// <summary>
            /// 設定
            /// </summary>
            /// <param name="a_time">時間</param>
            /// <param name="a_tag">タグ</param>
            public TraceData(double a_time, string a_tag)
            {
                this.time = a_time;
                this.tag = a_tag;
            }
        }

        /// <summary>
        /// 有効フラグを設定・取得する
        /// </summary>
        public bool IsEnable { get; set; }

        /// <summary>
        /// ストップウォッチ
        /// </summary>
        private Stopwatch stopwatch = new Stopwatch();

        /// <summary>
        /// 処理トレースデータリスト
        /// </summary>
        private List<TraceData> list = new List<TraceData>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeTrace()
        {
            this.stopwatch.Reset();
            this.IsEnable = true;
        }

        /// <summary>
        /// リセットする
        /// </summary>
        public void Reset()
        {
            // Only Reset empties the mark list; Start appends to it, so marks from an earlier
            // Start remain, and their times came from a clock that has since been zeroed.
            if (this.IsEnable == true)
            {
                // ストップウォッチリセット
                this.stopwatch.Reset();

                // リスト内容を破棄
                this.list.Clear();
            }
        }

        /// <summary>
        /// 開始する
        /// </summary>
        /// <param name="tag">識別タグ</param>
        public void Start(string tag)
        {
            // Because the stopwatch is zeroed just before the mark is added, the first mark of
            // each run is always 0 ms.
            if (this.IsEnable == true)
            {
                // ストップウォッチリセット
                this.stopwatch.Reset();

                // データ追加
                this.list.Add(new TraceData(this.stopwatch.Elapsed.TotalMilliseconds, tag));

                // ストップウォッチスタート
                this.stopwatch.Start();
            }
        }

        /// <summary>
        /// 終了する
        /// </summary>
        /// <param name="tag">識別タグ</param>
        public void End(string tag)
        {
            // The mark is taken before Stop, so it holds the run's final elapsed time.
            if (this.IsEnable == true)
            {
                // データ追加
                this.list.Add(new TraceData(this.stopwatch.Elapsed.TotalMilliseconds, tag));

                // ストップウォッチ終了
                this.stopwatch.Stop();
            }
        }

        /// <summary>
        /// トレースする
        /// </summary>
        /// <param name="tag">識別タグ</param>
        public void Trace(string tag)
        {
            if (this.IsEnable == true)
            {
                // データ追加
                this.list.Add(new TraceData(this.stopwatch.Elapsed.TotalMilliseconds, tag));
            }
        }

        /// <summary>
        /// ログへの出力を行す
        /// </summary>
        public void Dump()
        {
            if (this.IsEnable == true)
            {
                string str = "TimTraceDump\n";
                // The total is the stopwatch's elapsed time at this call, which keeps growing if
                // End was not called; if it is zero, the percentages divide by zero.
                double longTime = this.stopwatch.Elapsed.TotalMilliseconds;
                double befoerTime = 0.0;

                foreach (TraceData data in this.list)
                {
                    // Marks a at 0, b at 120 and c at 200 ms with a 200 ms total print a
                    // 0.000000sec(0.000%), b 0.120000sec(60.000%) and c 0.080000sec(40.000%), then
                    // AllTime:0.200000sec.
                    double bTimeRateAll = (data.time - befoerTime) / longTime * (float)100.0;       // 全処理時間に対する
                    double bTime = (data.time - befoerTime) / 1000.0;                               // 処理時間

                    str += data.tag + " time:" + bTime.ToString("0.000000") + "sec(" + bTimeRateAll.ToString("0.000") + "%)";
                    str += "\n";
                    // Each gap is measured from the mark before it, so each line shows the time
                    // since the preceding tag.
                    befoerTime = data.time;
                }

                // 処理時間
                double allTime = longTime / 1000.0;

                str += "AllTime:" + allTime.ToString("0.000000") + "sec";

                // The whole trace goes to the Unity console as one multi-line message.
                Debug.Log(str);
            }
        }
    }
}
