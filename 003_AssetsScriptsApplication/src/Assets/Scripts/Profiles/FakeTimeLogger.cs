using System;

namespace Assets.Scripts.Profiles
{
    /// <summary>
    /// 何もしない時間計測クラス。
    /// </summary>
    /// <threadsafety static="true" instance="true"/>
    public class FakeTimeLogger
        : ITimeLogger
    {
        /// <summary>
        /// Stateless. Every call returns fixed values, so one shared instance can serve all callers
        /// and threads.
        /// </summary>
        private class FakeTracing
            : ITracing
        {
            public FakeTracing()
            {
            }

            /// <summary>
            /// Every trace reports the same empty identity, so results from this logger can't be
            /// told apart.
            /// </summary>
            public Guid Id { get { return Guid.Empty; } }
            public string Name { get { return string.Empty; } }
            public bool HasResult { get { return false; } }
            /// <summary>
            /// The same shared result is returned even though HasResult is false.
            /// </summary>
            public TracingResult Result { get { return FakeTimeLogger.dummyResult; } }

            public TracingResult End()
            {
                return FakeTimeLogger.dummyResult;
            }

            public string Report(int lengthOfName)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Shared by every StartTrace call, so callers must not expect a distinct object per trace.
        /// </summary>
        private static readonly ITracing dummyTracing = new FakeTracing();
        /// <summary>
        /// new DateTime() is DateTime.MinValue, so this result has equal start and end times.
        /// </summary>
        private static readonly TracingResult dummyResult = new TracingResult(Guid.Empty, string.Empty, new DateTime(), new DateTime());

        /// <summary>
        /// <see cref="FakeTimeLogger"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public FakeTimeLogger()
        {
        }

        /// <summary>
        /// ダミーのトレース情報を取得します。
        /// </summary>
        /// <param name="name">
        /// トレース名。使用されません。</param>
        /// <returns>
        /// 共通のダミーの<see cref="ITracing"/>インスタンス
        /// (<see cref="ITracing.Id"/>: <see cref="Guid.Empty"/>、
        /// <see cref="ITracing.Name"/>: <see cref="string.Empty"/>、
        /// <see cref="ITracing.HasResult"/>: <c>false</c>、
        /// <see cref="ITracing.Report(System.Int32)"/>: <see cref="string.Empty"/>)。
        /// </returns>
        public ITracing StartTrace(string name)
        {
            // The name is ignored, and null is accepted without an exception.
            return FakeTimeLogger.dummyTracing;
        }

        /// <summary>
        /// 常にダミーの<see cref="TracingResult"/>を返します。
        /// </summary>
        /// <param name="tracing">
        /// トレース中の<see cref="ITracing"/>のインスタンス。
        /// <see cref="FakeTimeLogger"/>クラスはこの値を使用しません。</param>
        /// <returns>
        /// <see cref="Guid.Empty"/>、<see cref="string.Empty"/>、
        /// 既定の<see cref="DateTime"/>2つで作成された
        /// 共通の<see cref="TracingResult"/>インスタンス。</returns>
        public TracingResult EndTrace(ITracing tracing)
        {
            // The tracing argument is ignored, including null and instances from other loggers.
            return FakeTimeLogger.dummyResult;
        }

        /// <summary>
        /// 常に<see cref="TimeSpan.Zero"/>を返します。
        /// </summary>
        /// <returns><see cref="TimeSpan.Zero"/></returns>
        public TimeSpan GetTotalTime()
        {
            return TimeSpan.Zero;
        }

        /// <summary>
        /// 常に<see cref="string.Empty"/>を返します。
        /// </summary>
        /// <returns><see cref="string.Empty"/></returns>
        public string Report()
        {
            return string.Empty;
        }
    }
}
