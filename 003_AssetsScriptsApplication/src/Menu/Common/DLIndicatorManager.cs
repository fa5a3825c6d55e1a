/*
 * Shows a download progress panel with a bar for the current file and a bar for the whole batch.
 * The counted Open builds the bar UI and an optional blind screen, then starts a coroutine that
 * each frame eases the shown ratios toward their targets. Callers feed progress through
 * SetSingleRatio and CompleteSingle, or the auto Open lets the coroutine poll
 * AsyncLoadingManager's indicator request list itself. Create and Destroy manage one static prefab
 * clone, Close hides it, and IsFinish reports completion once the overall bar is full or the panel
 * is hidden.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Common
{
    public class DLIndicatorManager : MonoBehaviour
    {
        private static DLIndicatorManager instance;

        private static GameObject clone;
        [SerializeField]
        private GameObject objectRoot;
        [SerializeField]
        private Canvas canvas;
        [SerializeField]
        private GameObject prefabLoadingBarGroup;
        [SerializeField]
        private GameObject prefabBlindScreen;
        private GameObject instanceLoadingBarGroup;

        private LoadingBarGroupController controller;
        private GameObject cloneBlindScreen;

        /// <summary>
        /// singleProgress eases the current file's bar and totalProgress the overall bar; both are
        /// reset by Open.
        /// </summary>
        private Progress singleProgress = new Progress();
        private Progress totalProgress = new Progress();

        /// <summary>
        /// completeNum is the 1-based number of the file in progress, clamped to totalNum.
        /// </summary>
        private int completeNum;
        private int totalNum;
        /// <summary>
        /// Share of the overall bar taken by one file; for example, 4 files give 0.25.
        /// </summary>
        private float singleTotalRatio;
        private bool isBlindScreen;

        // 自動的に分割DLを監視して進捗表示をするか。マスター未DLで使う。
        private bool isAuto;
        /// <summary>
        /// Snapshot of the requests the auto mode polls, one at a time, starting at dlIndex.
        /// </summary>
        private List<AsyncLoadingManager.Slot> dlList;
        private int dlIndex;
	
        private bool isAutoClose;

        public static DLIndicatorManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The clone starts inactive; Open activates it, and IsOpen reports that flag.
        /// </summary>
        public static void Create ()
		{
			if ( MenuResourceManager.Instance == null )
			{
				Debug.LogError( "MenuResourceManager.Instance null..." );
				return;
			}

            if (MenuResourceManager.Instance.dlIndicatorOrg == null)
			{
				Debug.LogError( "MenuResouceManager.Instance.cardDetailsOrg null..." );
				return;
			}

			clone = Instantiate( MenuResourceManager.Instance.dlIndicatorOrg );
            clone.SetActive(false);
            instance = clone.GetComponent<DLIndicatorManager>();
        }

		/// <summary>
		/// Each step is guarded, so a repeated call does nothing further.
		/// </summary>
		public static void Destroy ()
		{
			if ( clone != null )
			{
				Destroy( clone );
				clone = null;
			}

			if ( instance != null )
			{
                instance.controller = null;
                instance = null;
			}
        }

        /// <summary>
        /// MasterUtil.RequestDataList で始められた分割DLの管理(マスター未DL時用)
        /// </summary>
        public void Open(bool _isAutoClose = false, bool isEnableCommunicationSpeed = false, LoadingBarGroupController.DispMode dispMode = LoadingBarGroupController.DispMode.Downloading, bool isBlindScreen = false)
        {
            dlList = SingletonBehaviour<AsyncLoadingManager>.Instance.GetRequestListAddDLIndicator();

            // With no downloads the UI is never built, so IsFinish returns true whenever the clone
            // is inactive.
            if (dlList.Count == 0)
            {
                // dl管理リストが空きの場合、DLが必要ないのでindicatorは使用しない
                totalNum = 0;
                completeNum = 0;
                return;
            }
            // The counted Open starts the coroutine, and its first pass runs inside
            // StartCoroutine, before isAuto and dlIndex are set below.
            Open(dlList.Count, isEnableCommunicationSpeed, dispMode, isBlindScreen);
            dlIndex = 0;
            isAuto = true;

			isAutoClose = _isAutoClose;
        }

        /// <summary>
        /// 画面を開く(手動、個数を明示的に指定するバージョン)
        /// </summary>
        /// <param name="dlTotalNum">DL予定の個数</param>
        public void Open( int dlTotalNum, bool isEnableCommunicationSpeed = false, LoadingBarGroupController.DispMode dispMode = LoadingBarGroupController.DispMode.Downloading ,bool _isBlindScreen = false )
        {
            // Each call instantiates a fresh bar group and, when requested, a fresh blind screen.
            isBlindScreen = _isBlindScreen;
            if (isBlindScreen)
            {
                cloneBlindScreen = Instantiate(prefabBlindScreen);
                cloneBlindScreen.SetActive(true);
                cloneBlindScreen.transform.SetParent(canvas.transform, false);
            }
            instanceLoadingBarGroup = Instantiate(prefabLoadingBarGroup);
            instanceLoadingBarGroup.transform.SetParent(canvas.transform, false);
            controller = instanceLoadingBarGroup.GetComponent<LoadingBarGroupController>();

            // LoadingBarGTroupControllerが起動した時に0->1になるように、初期値を明示的に0にしておく
            // (2016.5.12時点で0がデフォルト値なので、それほど重要ではない)
            controller.SetSingleRatio(0f);
            controller.SetTotalRatio(0f);

            totalNum = dlTotalNum;
            // Starting at 1 makes the label read "1 of N" while the first file is still
            // downloading.
            completeNum = 1;            // 1から始めて、DL完了で+1される。
            singleTotalRatio = 1.0f / totalNum;
            controller.SetCompleteNum(1);
            controller.SetTotalDLNum(dlTotalNum);

            controller.EnableCommunicationSpeed(isEnableCommunicationSpeed);

            controller.SetDispMode(dispMode);	

            singleProgress.Clear();
            singleProgress.speed = 1.0f;
            totalProgress.Clear();
            // The overall bar moves at 1/N of the single bar's base speed; for example, 4 files
            // give 0.25 per second before the catch-up scaling in Progress.Update.
            totalProgress.speed = singleProgress.speed / totalNum;


            clone.SetActive(true);

            StartCoroutine(UpdateCoroutine());

            // On the first loading error seen while auto mode has a blind screen, the screen is
            // hidden so the error can show. First ends the subscription after that match, and
            // AddTo disposes it with this component.
            SingletonBehaviour<AsyncLoadingManager>
                .Instance
                .OnErrorAsObservable()
                .First(_ => isAuto && cloneBlindScreen != null)
                .Subscribe(_ =>
                {
                    cloneBlindScreen.SetActive(false);
                })
                .AddTo(this);
        }

        public bool IsFinish()
        {
            // Approximately allows for float error in the eased value.
            return Mathf.Approximately(totalProgress.currentRatio, 1.0f) || (clone == null || !clone.activeSelf);
        }

        public bool IsOpen()
        {
            if (clone != null)
            {
                return clone.activeSelf;
            }
            return false;
        }

        public void Close()
        {
            isAuto = false;
            clone.SetActive(false);

            if (isBlindScreen)
            {
                cloneBlindScreen.SetActive(false);
                cloneBlindScreen.transform.SetParent(null, false);
                Destroy(cloneBlindScreen);
                cloneBlindScreen = null;
            }

        }

        public void SetSingleRatio(float ratio)
        {
            singleProgress.targetRatio = Mathf.Clamp01(ratio);
        }

        public float GetSingleRatio()
        {
            return singleProgress.targetRatio;
        }

        /// <summary>
        /// For example, with totalNum 3 and completeNum 3, adding 1 gives next 4, which clamps to 3
        /// and skips the reset, so the single bar stays full.
        /// </summary>
        public void CompleteSingle(int add = 1)
        {
            int next = completeNum + add;
            completeNum = System.Math.Min(next, totalNum);

            controller.SetCompleteNum(completeNum);
            controller.SetSingleRatio(1f);

            // ******************************************************************************************
            // 全部終Fり時の挙動に関しては、Updateで処理しているので、ここでは必要な処理のみにしておく。
            // ******************************************************************************************
            if (next <= totalNum)
            {
                singleProgress.Clear();
            }
        }
        /// <summary>
        /// 分割DL中のキロバイト表示
        /// </summary>
        /// <param name="isEnable"></param>
        public void EnableCommunicationSpeed(bool isEnable)
        {
            controller.EnableCommunicationSpeed(isEnable);
        }

        /// <summary>
        /// 分割DLの速度(1秒の速度：kiloByte)
        /// </summary>
        /// <param name="speed"></param>
        public void SetCommunicationSpeed(int speed)
        {
            controller.SetCommunicationSpeed(speed);
        }

        private IEnumerator UpdateCoroutine()
        {
            while (true)
            {
                // For example, 4 files, completeNum 2 and a single ratio of 0.5 give 0.25 × 1 +
                // 0.25 × 0.5 = 0.375.
                float totalRatio = singleTotalRatio * (completeNum - 1) + singleTotalRatio * (float)singleProgress.currentRatio;
                totalProgress.targetRatio = Mathf.Min(totalRatio, 1.0f);

                singleProgress.Update();
                totalProgress.Update(true);

                if (controller != null)
                {
                    controller.SetSingleRatio(singleProgress.currentRatio);
                    controller.SetTotalRatio(totalProgress.currentRatio);
                }

                if (isAuto)
                {
                    // Polls only the slot at dlIndex; once it reaches 1 the file is counted and
                    // polling moves on. After the last slot, polling stops, and the coroutine ends
                    // only when isAutoClose closes the panel; otherwise it keeps easing the bars.
                    AsyncLoadingManager.Slot req = dlList[dlIndex];
                    float progress = SingletonBehaviour<AsyncLoadingManager>.Instance.GetRequestProgress(req.cacheLevel, req.dataPath, req.inDataName, req.option);

                    SetSingleRatio(progress);
                    if ( progress >= 1f )
                    {
                        CompleteSingle();
                        dlIndex ++;
                        if (dlList.Count <= dlIndex)
                        {
                            isAuto = false;

                            if (isAutoClose)
                            {
                                Close();
                                yield break;
                            }
                        }
                    }
                }
                yield return null;
            }
        }

        /// <summary>
        /// Snaps both bars to full with no easing, so IsFinish turns true at once.
        /// </summary>
        public void FullComplete()
        {
            completeNum = totalNum;
            singleProgress.targetRatio = 1;
            singleProgress.currentRatio = 1;
            totalProgress.targetRatio = 1;
            totalProgress.currentRatio = 1;

            if (controller != null)
            {
                controller.SetSingleRatio(singleProgress.currentRatio);
                controller.SetTotalRatio(totalProgress.currentRatio);
            }
        }

		public void SetActiveBlind(bool active)
		{
            if (cloneBlindScreen != null)
            {
                cloneBlindScreen.SetActive(active);
            }
		}

        private class Progress
        {
            public float targetRatio;       // 進捗ここに向かって進む
            public float currentRatio;      // 今の進捗
            public float speed = 0.5f;      // スピード

            public void Clear()
            {
                targetRatio = 0;
                currentRatio = 0;
            }

            /// <summary>
            /// Moves currentRatio toward targetRatio by speed × deltaTime and never overshoots.
            /// With speed adjust the step scales by ten times target over current: target 0.5 and
            /// current 0.25 multiply speed by 20. When current is 0 the scale is infinite, so the
            /// bar jumps straight to the target.
            /// </summary>
            public void Update(bool isSpeedAdjust = false)
            {
                if (currentRatio < targetRatio)
                {
                    float speed = this.speed;
                    if (isSpeedAdjust)
                    {
                        float scale = (targetRatio / currentRatio);
                        speed *= scale * 10.0f;
                    }

                    currentRatio = Mathf.Min(currentRatio + speed * Time.deltaTime, targetRatio);
                }
            }
        }
    }
}
