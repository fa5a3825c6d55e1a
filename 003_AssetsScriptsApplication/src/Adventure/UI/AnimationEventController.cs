/*
 * Controls the default clip of one Animation and tracks its play, pause and end states as flags.
 * The clip's animation events call OnPauseEvent, OnEndEvent and OnPlaySEEvent by name. Play starts
 * the clip once, or resumes it after a pause, and pausing and resuming set the clip state's speed
 * to 0 and 1. SkipNextEvent and SkipEndEvent move the state's time to the time of a later event.
 * Awake turns off the Animation's own autoplay, so playback starts only through Play, from Start
 * or from outside.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.UI
{
    using DesignPattern;
    using Cri;

    /// <summary>
    /// Animationのイベント管理.
    /// </summary>
    public class AnimationEventController : MonoBehaviour
    {
        /// <summary>
        /// 対象アニメーション.
        /// </summary>
        [SerializeField]
        private Animation m_targetAnimation;

        /// <summary>
        /// 自動再生フラグ.
        /// </summary>
        [SerializeField]
        private bool isPlayAutomatically;

        /// <summary>
        /// trueにすると<see cref="OnPauseEvent()"/>がスルーされます.
        /// </summary>
        [SerializeField]
        private bool isPauseDisable;

        /// <summary>
        /// 対象アニメーション.
        /// </summary>
        public Animation TargetAnimation
        {
            get
            {
                // Lazy lookup that is cached after the first call. It uses the serialized
                // reference first, then the first Animation in children, then any Animation in the
                // scene.
                return this.m_targetAnimation ?? (this.m_targetAnimation = this.GetComponentInChildren<Animation>() ?? FindObjectOfType<Animation>());
            }
        }

        /// <summary>
        /// 再生フラグ.
        /// </summary>
        public bool IsPlayAutomatically
        {
            get { return this.isPlayAutomatically; }
            set { this.isPlayAutomatically = value; }
        }

        /// <summary>
        /// trueにすると<see cref="OnPauseEvent()"/>がスルーされます.
        /// </summary>
        public bool IsPauseDisable
        {
            get { return this.isPauseDisable; }
            set { this.isPauseDisable = value; }
        }

        /// <summary>
        /// アニメーション再生中であることを示す。
        /// </summary>
        public bool IsPlay
        {
            get;
            private set;
        }

        /// <summary>
        /// アニメーション停止中であることを示す。
        /// 明示的に再生した場合は、再生を再開する。
        /// </summary>
        public bool IsPause
        {
            get;
            private set;
        }

        /// <summary>
        /// アニメーション再生が終了したことを示す。
        /// </summary>
        public bool IsEnd
        {
            get;
            private set;
        }

        private void Awake()
        {
            this.IsPlay = false;
            this.IsPause = false;
            this.IsEnd = false;

            if (this.TargetAnimation != null)
            {
                // Turning off built-in autoplay leaves the decision to Start and
                // isPlayAutomatically.
                this.TargetAnimation.playAutomatically = false;
            }
        }

        /// <summary>
        /// 再生フラグが<see langword="true"/>の場合にアニメーションを再生.
        /// </summary>
        private void Start()
        {
            if (this.IsPlayAutomatically)
            {
                this.Play();
            }
        }

        /// <summary>
        /// 再生.
        /// </summary>
        public void Play()
        {
            // Without a clip there is no state to control, so nothing happens.
            if (this.TargetAnimation == null || this.TargetAnimation.clip == null)
            {
                return;
            }

            // 一時停止中はResumeのみ行って抜ける
            if (this.IsPause)
            {
                // While paused, Play only restores speed and does not restart the clip from the
                // beginning.
                this.Resume();
                return;
            }

            // IsPlay is cleared only by OnEndEvent, so Play can start the clip again only after
            // the end is reached or skipped.
            if (this.IsPlay)
            {
                return;
            }

            this.TargetAnimation.Play();
            this.IsPlay = true;
        }

        /// <summary>
        /// 一時停止イベント.
        /// </summary>
        public void OnPauseEvent()
        {
            if (this.TargetAnimation == null || this.TargetAnimation.clip == null)
            {
                return;
            }

            // Lets the clip play through the pause events placed in it.
            if (this.IsPauseDisable)
            {
                return;
            }

            if (this.IsPause)
            {
                return;
            }

            var state = this.GetCurrentState();
            if (state == null)
            {
                return;
            }

            // Speed 0 holds the clip at its current time instead of stopping it, so Resume
            // continues from the same frame.
            state.speed = 0;
            this.IsPause = true;
        }

        /// <summary>
        /// 一時停止していたアニメーションを再開.
        /// </summary>
        public void Resume()
        {
            if (this.IsPause == false)
            {
                return;
            }

            var state = this.GetCurrentState();
            if (state == null)
            {
                return;
            }

            // Speed is set back to exactly 1, so any other speed set before the pause is not kept.
            state.speed = 1;
            this.IsPause = false;
        }

        /// <summary>
        /// アニメーション終了イベント.
        /// </summary>
        public void OnEndEvent()
        {
            // Runs from the clip's end event or from SkipEndEvent. Clearing IsPlay lets a later
            // Play start the clip again.
            this.IsEnd = true;
            this.IsPlay = false;
        }

        /// <summary>
        /// 次のOnPauseまたはOnEndイベントまで再生スキップ.
        /// </summary>
        public void SkipNextEvent()
        {
            var state = this.GetCurrentState();
            if (state == null)
            {
                return;
            }

            // Picks the first pause or end event in the clip's event list with a time strictly
            // later than now. With pause events at 1.0 and 2.5 and the state at 1.2, the state
            // jumps to 2.5. Sitting exactly at 1.0 also goes to 2.5.
            var next = (from e in this.TargetAnimation.clip.events
                        where e.time > state.time && (e.functionName == "OnPauseEvent" || e.functionName == "OnEndEvent")
                        select e).FirstOrDefault();
            if (next == null)
            {
                return;
            }

            // Only the time moves. A paused clip stays frozen, now at the new time.
            state.time = next.time;
        }

        /// <summary>
        /// 終了までスキップ.
        /// </summary>
        public void SkipEndEvent()
        {
            var state = this.GetCurrentState();
            if (state == null)
            {
                return;
            }

            // Takes the last OnEndEvent in the list. If the clip has none, it falls back to the
            // clip's length.
            var endEvent = (from e in this.TargetAnimation.clip.events
                             where e.functionName == "OnEndEvent"
                             select e).LastOrDefault();
            state.time = endEvent != null ? endEvent.time : this.TargetAnimation.clip.length;

            // Sets the end flags directly rather than waiting for the clip's end event.
            this.OnEndEvent();
        }

        /// <summary>
        /// 効果音再生イベント.
        /// </summary>
        public void OnPlaySEEvent(string cue)
        {
            // The cue string from the animation event goes straight to the Sound singleton's
            // PlaySE.
            Singleton<Sound>.Instance.PlaySE(cue);
        }

        /// <summary>
        /// アニメーションのStateを取得する.
        /// </summary>
        /// <returns>取得に失敗した場合はnullを返却する.</returns>
        private AnimationState GetCurrentState()
        {
            // Looks the state up by the clip's name and returns null when the animation, the clip
            // or the name is missing.
            if (this.TargetAnimation == null || this.TargetAnimation.clip == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(this.TargetAnimation.clip.name))
            {
                return null;
            }

            return this.TargetAnimation[this.TargetAnimation.clip.name];
        }
    }
}
