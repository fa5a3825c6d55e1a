/*
 * Owns the reveal's timeline cuts and keeps only one of them playing at a time. The directors list
 * is indexed by the Cut enum, so its order must match the enum. Awake gives each director object a
 * GachaResultTimeLineSingleton, which switches every other director off when its own object is
 * enabled. Awake then turns off the children, so nothing plays until ChangeCut activates one.
 */
using System.Collections.Generic;
using System.Linq;
using Effect.TimeLineLike;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.GachaResult
{
    public class VisibilityState
    {
        public GameObject obj;
        public bool visibility;
    }

    /// <summary>
    /// ガシャ結果のタイムライン表示を管理
    /// </summary>
    public class GachaResultTimeLineManager : MonoBehaviour
    {
        public List<GameObject> timeLineObjects = new List<GameObject>();
        /// <summary>
        /// Queued visibility changes, applied once on the next Update and then dropped.
        /// </summary>
        public List<VisibilityState> visibilityObjects = new List<VisibilityState>();

        [SerializeField]
        private List<TimeLineLike> directors;

        public enum Cut
        {
            First,
            CloseUpStage,
            CloseUpVision,
            StageToVision,
            VisionText,
            ChrJumpIn,
            ChrChangeRawImage,
        }

        private void Awake()
        {
            timeLineObjects.Clear();
            timeLineObjects.AddRange(this.directors.Select(d => d.gameObject));
            foreach (var o in timeLineObjects)
            {
                // AddComponent on an active object runs OnEnable before the manager field is
                // assigned, which is why OnEnable returns when that field is null.
                var singleton = o.AddComponent<GachaResultTimeLineSingleton>();
                singleton.gachaResultTimeLineManager = this;
            }

            var self = this.transform;
            // Every active child, the director objects included, is switched off, so each cut
            // starts hidden.
            foreach (var t in GetComponentsInChildren<Transform>())
            {
                if (t != self)
                {
                    t.gameObject.SetActive(false);
                }
            }
        }

        // Use this for initialization
        private void Start()
        {
        }

        void Update()
        {
            foreach (var d in visibilityObjects)
            {
                d.obj.SetActive(d.visibility);
            }

            visibilityObjects.Clear();
        }

        /// <summary>
        /// 演出を切り替える
        /// </summary>
        /// <returns>切り替えたときの演出のタイムラインオブジェクト</returns>
        /// <param name="cut">Cut.</param>
        /// <param name="time">Time.</param>
        public TimeLineLike ChangeCut(Cut cut, float time = 0.0f)
        {
            // Activating the cut makes its singleton switch the other cuts off. A time of 0 plays
            // from the start; any other value jumps ahead to it, as the card skip does with 2
            // seconds.
            var nextTimeLine = this.directors[(int)cut];
            nextTimeLine.gameObject.SetActive(true);
            if (!Mathf.Approximately(time, 0.0f))
            {
                nextTimeLine.Skip(time);
            }
            return nextTimeLine;
        }

        /// <summary>
        /// Returns the cut without activating it, so callers can check whether it is already
        /// running.
        /// </summary>
        public TimeLineLike GetCut(Cut cut)
        {
            return this.directors[(int)cut];
        }
    }


    /// <summary>
    /// ガチャ結果のタイムライン用シングルトンクラス
    /// 同時に1つのタイムラインだけ再生されるように制御する
    /// </summary>
    public class GachaResultTimeLineSingleton : MonoBehaviour
	{
		public GachaResultTimeLineManager gachaResultTimeLineManager;

		private void OnEnable()
		{
			if (this.gachaResultTimeLineManager == null)
			{
				return;
			}
			foreach (var obj in this.gachaResultTimeLineManager.timeLineObjects)
			{
				if (obj != this.gameObject)
				{
					obj.SetActive(false);
				}
			}
		}
	}
}
