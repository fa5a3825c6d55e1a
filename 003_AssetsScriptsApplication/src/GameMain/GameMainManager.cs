/*
 * Runs the game-main scene as one shared instance: Awake registers it and OnDestroy clears it, and
 * other code reaches the scene's controllers and managers through its read-only properties. Awake
 * also turns off the shared dialog camera when no dialog is open, and points the stage camera at a
 * render texture shown in a RawImage; OnDestroy undoes both. On a stage clear, StageClearRoutine
 * gathers pop and gimmick counts from the stage progress, turns them into JSON and posts them
 * through the puzzle or encore service, keeping RunningPostClear true until the request finishes.
 * WaitRunningPostClear polls that flag and then marks the game done. The class also wraps a
 * protobuf serializer for Base64 string and byte array round trips.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.GameMain.Tutorial;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using JsonFx;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class GameMainManager : MonoBehaviour
    {
        [Serializable]
        public class GameAnimeDuration
        {
            public float chargeEffectWait = 2.0f;      // チャージ演出待ち時間
            public float comboWait = 1.0f;             // コンボ演出待ち時間
            public float speedRatio = 1.0f;            // ゲーム全体の演出スビード倍率

            /// <summary>
            /// Both durations are divided by speedRatio, so a higher ratio shortens the waits: with
            /// chargeEffectWait 2.0 and speedRatio 2.0, ChargeEffectWait is 1.0, and a speedRatio
            /// of 0 gives float infinity.
            /// </summary>
            public float ChargeEffectWait
            {
                get { return chargeEffectWait / speedRatio; }
            }

            public float ComboWait
            {
                get { return comboWait / speedRatio; }
            }
        }
        public GameAnimeDuration animationDurationList;

        [SerializeField]
        [CustomNullChecker]
        private InputWrapper inputWrapper;
        public InputWrapper InputWrapper
        {
            get { return inputWrapper; }
        }

        [SerializeField]
        [CustomNullChecker]
        private DiscController discController;
        public DiscController DiscController
        {
            get { return discController; }
        }

        [SerializeField]
        [CustomNullChecker]
        private DiscGridController gridController;
        public DiscGridController DiscGridController
        {
            get { return gridController; }
        }

        [SerializeField]
        [CustomNullChecker]
        private StageManager stageManager;
        public StageManager StageManager
        {
            get { return stageManager; }
        }

        [SerializeField]
        [CustomNullChecker]
        private StageController stageController;
        public StageController SpineStageController
        {
            get { return stageController; }
        }

        [SerializeField]
        [CustomNullChecker]
        private GameMainState gameMainState;
        public GameMainState RootState
        {
            get { return gameMainState; }
        }

        [SerializeField]
        [CustomNullChecker]
        private Canvas uiCanvas;
        public Canvas UICanvas
        {
            get { return uiCanvas; }
        }

        /// <summary>
        /// True when no GameMainState was assigned, the same null test on RootState that
        /// PopCellToIndex in GameMainResourceManager uses to skip random color resolution.
        /// </summary>
        public bool IsLevelEditor
        {
            get { return this.gameMainState == null; }
        }

        [SerializeField]
        [CustomNullChecker]
        private GameMainResourceManager resourceManager;
        public GameMainResourceManager ResourceManager
        {
            get { return resourceManager; }
        }

        [SerializeField]
        [CustomNullChecker]
        private GameMainAudioManager audioManager;
        public GameMainAudioManager GameMainAudioManager
        {
            get { return audioManager; }
        }

        [SerializeField]
        [CustomNullChecker]
        private SkillAnimationController skillAnimationController;
        public SkillAnimationController SkillAnimationController
        {
            get { return skillAnimationController; }
        }

        [SerializeField]
        [CustomNullChecker]
        private GuestUIController guestUIController;
        public GuestUIController GuestUIController
        {
            get { return guestUIController; }
        }

        [SerializeField]
        [CustomNullChecker]
        private UnitUIManager unitUIManager;
        public UnitUIManager UnitUIManager
        {
            get { return unitUIManager; }
        }

        [SerializeField]
        [CustomNullChecker]
        private GameObject pauseButton;
        public GameObject PauseButton
        {
            get { return pauseButton; }
        }
        [SerializeField]
        [CustomNullChecker]
        private MissionBoardController missionBoard;
        public MissionBoardController MissionBoardController
        {
            get { return missionBoard; }
        }

        [SerializeField]
        [CustomNullChecker]
        private TextAnimationController textAnimationController;
        public TextAnimationController TextAnimationController
        {
            get { return textAnimationController; }
        }

      [SerializeField]
      [CustomNullChecker]
      private TrailRunner trailRunner;
      public TrailRunner TrailRunner
      {
        get { return trailRunner; }
      }

      [SerializeField]
        [CustomNullChecker]
        private ScoreCountController scoreCountController;
        public ScoreCountController ScoreCountController
        {
            get { return scoreCountController; }
        }

        [SerializeField]
        private Material ui_fastMaterial;
        public Material UI_FastMaterial
        {
            get { return ui_fastMaterial; }
        }

        [SerializeField]
        private Material sprite_fastMaterial;
        public Material Sprite_FastMaterial
        {
            get { return sprite_fastMaterial; }
        }

        public bool HasFullMember { get; set; }

        [SerializeField]
        private bool infiniteMode = false;

        /// <summary>
        /// Count-limited stages read the "continue_count" constant; every other limit type reads
        /// "continue_time".
        /// </summary>
        public int ContinueCount
        {
            get
            {
                if (StageManager.CurrentLimitType == LimitType.POKECOUNT)
                {
                    return MasterUtil.GetConstantValue<int>("continue_count");
                }
                else
                {
                    return MasterUtil.GetConstantValue<int>("continue_time");
                }
            }
        }

        private ProtoSerializer serializer = new ProtoSerializer();

        /// <summary>
        /// Returns null before any instance's Awake has run and after OnDestroy; with several
        /// instances the latest Awake wins, and destroying any of them clears it.
        /// </summary>
        public static GameMainManager GetInstance()
        {
            return sharedInstance;
        }

        private static GameMainManager sharedInstance;

        public Assets.Scripts.Application.Scene.Base Scene { get; set; }
        public GameType GameType { get; set; }
        public bool IsGameDone { get; set; }
        public bool IsGameRetire { get; set; }

        [SerializeField]
        [CustomNullChecker]
        private Camera stageCamera;
        [SerializeField]
        [CustomNullChecker]
        private RawImage stageImage;

        private Camera commonDialogCamera;
        private RenderTexture stageRenderTexture;

        public bool InfiniteMode
        {
            get { return false; }
        }

        [SerializeField]
        private Assets.Scripts.Application.GameMain.Tutorial.TutorialCanvasController tutorialCanvasPrefab;

        void Awake()
        {
            sharedInstance = this;
            // Assumes DialogManager.Instance has a Camera among its children; the reference is
            // kept so OnDestroy can switch it back on.
            commonDialogCamera = DialogManager.Instance.GetComponentInChildren<Camera>();
            // The shared dialog camera is turned off only when no dialog is open under the
            // DialogManager.
            if(DialogManager.Instance.GetComponentInChildren<DialogBase>() == null)
            {
                commonDialogCamera.enabled = false;
            }
            
            // The render texture takes the RawImage rect size truncated to whole pixels (a
            // 720.6-wide rect gives 720) plus a 24-bit depth buffer, so stageImage must be set
            // whenever stageCamera is.
            if (stageCamera != null)
            {
                int width = (int)stageImage.rectTransform.rect.width;
                int height = (int)stageImage.rectTransform.rect.height;
                stageRenderTexture = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);
                stageCamera.targetTexture = stageRenderTexture;
                stageImage.texture = stageRenderTexture;
            }
        }

        void OnDestroy()
        {
            if (commonDialogCamera != null)
            {
                commonDialogCamera.enabled = true;
            }
            // The camera is detached from the texture before the texture is destroyed, and the
            // texture is destroyed here because Awake created it in code.
            if(stageRenderTexture != null)
            {
                if(stageCamera != null)
                {
                    stageCamera.targetTexture = null;
                }
                Destroy(stageRenderTexture);
            }
            sharedInstance = null;
        }

        public bool IsPause
        {
            get;
            set;
        }

        public bool ToggleCommonDialogCamera
        {
            set
            {
            }
        }

        /// <summary>
        /// Sets IsPause and pauses or resumes the background music through the audio manager;
        /// nothing else is stopped by this method.
        /// </summary>
        public void PauseGame(bool pause)
        {
            IsPause = pause;
            GameMainAudioManager.PauseBGM(pause);
        }

        private bool runningPostClear = false;
        public bool RunningPostClear { get { return runningPostClear; } }

        public void StartStageClearRoutine()
        {
            StartCoroutine(StageClearRoutine());
        }

        /// <summary>
        /// Only popCountDict is handed to JsonWriter, so the wrapper class itself never appears in
        /// the JSON.
        /// </summary>
        [Serializable]
        class PopCount
        {
            [SerializeField]
            public Dictionary<int, int> popCountDict;
        }


        [Serializable]
        class UseSkillCount
        {
            [SerializeField]
            public Dictionary<long, int> useSkill;
        }


        IEnumerator StageClearRoutine()
        {
            PopCount popCount = new PopCount();
            popCount.popCountDict = new Dictionary<int, int>();
            // Keys 1 to 5 take PokeCount[0] to PokeCount[4], so PokeCount needs at least five
            // elements.
            for (int i = 1; i <= 5; ++i)
            {
                // 通常色
                popCount.popCountDict.Add(i, GetInstance().StageManager.GameProgress.PokeCount[i - 1]);
            }
            // Keys 6 to 24 follow, offset by 5: i = 3 reads the removal count of
            // ConvertCellTypeFromInt(3) and stores it under key 8, or 0 when that type has no
            // entry; with keys 1 to 5 the dictionary ends with 24 distinct keys, so Add never
            // meets a duplicate.
            for (int i = 1; i < 20; ++i)
            {
                // 特殊色
                int num = 0;
                CellController.CellType type = CellController.ConvertCellTypeFromInt(i);
                if(GetInstance().StageManager.GameProgress.RemoveGimmickCount.ContainsKey(type))
                {
                    num = GetInstance().StageManager.GameProgress.RemoveGimmickCount[type];
                }
                int index = i + 5;
                popCount.popCountDict.Add(index, num);
            }
        
            // Json形式にして送信
            string popCountDictStr = JsonWriter.Serialize(popCount.popCountDict);
            string useSkillCountJson = JsonWriter.Serialize(GetInstance().StageManager.GameProgress.UseSkillCountDict);
            // Raised before the request starts and lowered only after it completes, because
            // yielding a started coroutine waits for that coroutine to finish;
            // WaitRunningPostClearRoutine waits on this flag.
            runningPostClear = true;

            // Default games post to the puzzle service with the stored puzzle puid, and any other
            // GameType posts to the encore service with the stage name and chapter id; both send
            // the score, whether the stage is count-limited, the remaining count, the two JSON
            // strings, the max chain and the max combo.
            if (GameType == GameType.Default)
            {
                yield return StartCoroutine(PuzzleService.RequestPostClear(
                    UserService.StoredData.puzzle.puid,
                    GetInstance().StageManager.GameProgress.Score,
                    GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT,
                    GetInstance().StageManager.GameProgress.RemainCount,
                    popCountDictStr,
                    useSkillCountJson,
                    GetInstance().DiscController.MaxChain,
                    GetInstance().DiscGridController.MaxCombo
                    ));
            }
            else
            {
                yield return StartCoroutine(EncoreService.RequestPostEncoreClear(
                    GetInstance().StageManager.Stage.name,
                    GetInstance().StageManager.Stage.chapter_id.ToString(),
                    GetInstance().StageManager.GameProgress.Score,
                    GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT,
                    GetInstance().StageManager.GameProgress.RemainCount,
                    popCountDictStr,
                    useSkillCountJson,
                    GetInstance().DiscController.MaxChain,
                    GetInstance().DiscGridController.MaxCombo
                    ));
            }
            runningPostClear = false;
        }

        public void WaitRunningPostClear()
        {
            StartCoroutine(WaitRunningPostClearRoutine());
        }

        /// <summary>
        /// Checks the flag at the end of each frame; if no post is running, DoneGame runs at once,
        /// before StartCoroutine returns.
        /// </summary>
        IEnumerator WaitRunningPostClearRoutine()
        {
            while(GetInstance().RunningPostClear)
            {
                yield return YieldCache.WaitForEndOfFrame;
            }
            DoneGame();
        }

        /// <summary>
        /// The tutorial canvas is parented under this object with its local position and scale
        /// reset, and borrows the world camera of the DiscController's Canvas so both render
        /// through the same camera; DiscController must carry a Canvas component.
        /// </summary>
        public void InitializeTutorialCanvas()
        {
            TutorialCanvasController tutorialCanvas = GameObject.Instantiate<TutorialCanvasController>(tutorialCanvasPrefab);
            tutorialCanvas.transform.SetParent(transform);
            tutorialCanvas.transform.localPosition = Vector3.zero;
            tutorialCanvas.transform.localScale = Vector3.one;
            tutorialCanvas.GetComponent<Canvas>().worldCamera = DiscController.GetComponent<Canvas>().worldCamera;
        }

        /// <summary>
        /// Marks the game finished without setting IsGameRetire, which is what separates a normal
        /// end from RetireGame.
        /// </summary>
        public void DoneGame()
        {
            GetInstance().ToggleCommonDialogCamera = true;
            IsGameDone = true;
        }

        public void RetireGame()
        {
            IsGameDone = true;
            IsGameRetire = true;
        }

        /// <summary>
        /// Serializes into a memory stream, rewinds it, copies ms.Length bytes into a buffer and
        /// returns them as Base64; the rewind is needed because after serializing the position sits
        /// at the end and a read would return nothing.
        /// </summary>
        public string SerializeProtoData(object obj)
        {
            string res = string.Empty;
            byte[] dataBody;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, obj);

                ms.Position = 0;
                dataBody = new byte[ms.Length];
                int len;
                while ((len = ms.Read(dataBody, 0, dataBody.Length)) > 0)
                {
                    ms.Write(dataBody, 0, (int)len);
                }
                res = System.Convert.ToBase64String(dataBody);
            }
            return res;
        }

        /// <summary>
        /// Decodes the Base64 text and passes the bytes to the byte array overload;
        /// Convert.FromBase64String throws FormatException on text that is not valid Base64.
        /// </summary>
        public T DeserializeProtoData<T>(string base64str)
        {
            return DeserializeProtoData<T>(Convert.FromBase64String(base64str));
        }

        /// <summary>
        /// Reads the whole buffer as typeof(T) and casts the result to T, so the bytes must have
        /// been written for that type, as SerializeProtoData does for an object of it.
        /// </summary>
        public T DeserializeProtoData<T>(byte[] data)
        {
            T resp;
            using (MemoryStream ms = new MemoryStream(data))
            {
                resp = (T)(serializer.Deserialize(ms, null, typeof(T)));
            }   
            return resp;
        }
    }
}
