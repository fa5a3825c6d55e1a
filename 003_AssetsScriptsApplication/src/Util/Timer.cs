/*
 * Counts down whole seconds from a stored start time, measured against AppTimeUtil.Now. Every
 * Initialize overload ends in the DateTime one, which sets the start, the duration and the first
 * remaining value. Start recomputes remainTime on each step until it reaches zero or Stop is
 * called.
 */
using System;
using System.Collections;

namespace Assets.Scripts.Application.Util
{
	public class Timer
	{
		public int remainTime { get; protected set; }
    	public bool isFinished { get; protected set; }
		private DateTime baseDate;
		private int timeToComplete;

		public Timer ()
		{
			this.isFinished	= false;
		}
			
		public void Initialize ( TimeSpan timeToComplete ) {
			Initialize( (int)timeToComplete.TotalSeconds );
		}

		public void Initialize ( int timeToComplete ) {
			Initialize( AppTimeUtil.Now, timeToComplete );
		}

		/**
		 * @brief タイマーをセットする前提の時間と、続きからタイマーをセット
		 */
		public void Initialize ( int timeToComplete, int remainTime ){

			// To resume, a duration of 60 with 45 left means 15 seconds are used. The start is set
			// 15 seconds before now, so the next RemainTime gives 45.
			int alreadyConsumedTime = timeToComplete - remainTime;
			DateTime initialDate = AppTimeUtil.Now.AddSeconds( alreadyConsumedTime * -1 );

			Initialize( initialDate, timeToComplete );
		}

		public void Initialize ( DateTime baseDate, int timeToComplete ){
			this.baseDate = baseDate;
			this.timeToComplete	= timeToComplete;
			this.remainTime = RemainTime();
			this.isFinished = false;
		}

		public void SetTime ( TimeSpan timeToComplete ) {
			this.baseDate = AppTimeUtil.Now;
			this.timeToComplete = (int)timeToComplete.TotalSeconds;
			this.remainTime = RemainTime();
		}
			
		public float ProgressRate () {
			return 1 - (float)this.remainTime / (float)this.timeToComplete;
		}

		public IEnumerator Start () {

			while ( !isFinished ) {

				this.remainTime = RemainTime();
                if ( remainTime <= 0 ) {

					this.remainTime = 0;
					isFinished = true;
					yield break;
				}

				yield return 0;
			}
		}

		public void Stop () {
			isFinished = true;
		}

		private int RemainTime () {
			return this.timeToComplete - (int)(AppTimeUtil.Now - this.baseDate).TotalSeconds;
		}
	}
}
