/*
 * Shows a randomly chosen home message (the "today word") for the current member, along with that
 * member's name, dear point and voice line. The member id can reach currentMemberId from an
 * observable passed to StartToObserveMemberId, which relays it through onSetMemberId; by default
 * that observable is the user store's oshimen_id. Each new id refreshes the name, dear point and
 * message, and member-store updates refresh only the dear point. The first message waits for
 * firstWaitTime and then for IsLoadPicture to be set from outside; tapping the talk button cancels
 * that wait. Update hides the bubble once its three animations end, and picks a new message after
 * leavingSecond seconds.
 */
namespace Assets.Scripts.Application.Menu.Home
{
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.DoTween;
    using Assets.Scripts.Application.Service;
    using Assets.Scripts.Application.UI;
    using DG.Tweening;
    using Effect;
    using I2.Loc;
    using Quanonia;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;

    public class TodayWordController : ControllerBase
    {
        [SerializeField]
        private Localize localizeOshiName;
        [SerializeField]
        private UINumberText numberTextOshiDearPoint;
        [SerializeField]
        private Text textTodayWord;
        [SerializeField]
        private GameObject todayWordRoot;
        [SerializeField]
        private Timer endTimer;
        [SerializeField]
        private MeshAnime animeTalkBase;
        [SerializeField]
        private MeshAnime animeTalkBaseShadow;
        [SerializeField]
        private MeshAnime animeEndDeco;
        [SerializeField]
        private UIButton buttonTalk;
        [SerializeField, DoTweenAnimationPresetPulldown]
        private string presetCharacterAnimation;
        [SerializeField]
        private float firstWaitTime = 0.5f;

        private const float ShadowOffsetTime = 0.2f;

        [SerializeField]
        private Vector3 characterStartAnimeScale = new Vector3(0.995f, 0.995f, 0.995f);

        private DoTweenAnimationPreset characterAnimation;
        private UITextEffect textEffect;
        private long displayID = 0;
        private List<HomeMessage> homeMessageList = new List<HomeMessage>();
        private DateTime lastInputTime;
        private int leavingSecond;
        private int displaySecond;
        private bool isLeaving = false;
        private long memberIdForPointDisplay;
        private int listNum;

        [NonSerialized]
        public bool IsLoadPicture = false;

        private readonly LongReactiveProperty currentMemberId = new LongReactiveProperty();
        private readonly Subject<long> onSetMemberId = new Subject<long>();
        private IDisposable taskToObserveMemberId;
        private Coroutine firstTodayWordCoroutine;

        private void Awake()
        {
            // Subscribes to the default source only if StartToObserveMemberId has not already set
            // one, so a source supplied before Awake is kept.
            if (this.taskToObserveMemberId == null) {
                this.StartToObserveMemberId(UserService.OnUpdateStoredDataAsObserval("user").Select(_ => UserService.User.oshimen_id));
            }
        }

        protected override void OnInitailize()
        {
            displayID = 0;
            textEffect = textTodayWord.GetComponent<UITextEffect>();
            lastInputTime = AppTimeUtil.Now;
            isLeaving = false;
            buttonTalk.onClick.AddListener(OnClickTodayWordChange);
            this.currentMemberId.Value = UserService.User.oshimen_id;

            // null チェック
            var member = UserService.GetMember(currentMemberId.Value);
            // Falls back to member 1 when the stored oshimen_id has no member record, so later
            // GetMember lookups return a member.
            if (member == null) {
                this.currentMemberId.Value = 1;
            }
            this.UpdateHomeMessageList(currentMemberId.Value);

            // Relays every id pushed through onSetMemberId into currentMemberId, which triggers
            // the subscription below; AddTo ties it to this component's lifetime.
            this.onSetMemberId.SubscribeWithState(this.currentMemberId, (x, p) => p.Value = x).AddTo(this);
            /*
             * user（MyPage_User02Ctrl.UpdateOshiCharacter）更新でmemberIdの更新
             * currentMemberId(CharacterList.OnSelectCharacterIcon)の更新で直接メンバーを更新
             * */
            UserService.OnUpdateStoredDataAsObserval("member").Mix(this.currentMemberId).Select(x => x.Item2).Subscribe(
                memberId => {
                    // Item2 is used as the member id. A member-store update re-reads the dear
                    // point, which animates because the id usually matches
                    // memberIdForPointDisplay.
                    var member_t = UserService.GetMember(memberId);
                    this.SetupCharacterDearPoint((int)member_t.dearpoint, member_t.member_id, true);
                }).AddTo(this);

            // A UniRx ReactiveProperty emits its current value on subscribe, so this sets up name,
            // point and message right away and again on every id change.
            this.currentMemberId.Subscribe(x => {
                var member_t = UserService.GetMember(x);
                this.SetupCharacterDearPoint((int)member_t.dearpoint, member_t.member_id, true);
                this.SetupCharacterName(member_t.member_id);
                this.SetupTodayWord(member_t.member_id);
            }).AddTo(this);

            todayWordRoot.SetActive(false);
            // Both constants are parsed without a fallback, so a non-numeric master value throws
            // here.
            leavingSecond = int.Parse(MasterUtil.GetConstantValue(ConstantKeyString.todayWordLeavingTime));
            endTimer.timer = float.Parse(MasterUtil.GetConstantValue(ConstantKeyString.todayWordDisplayTime));
            animeEndDeco.StartTime = endTimer.timer;
            animeTalkBase.StartTime = endTimer.timer;
            // The shadow starts ShadowOffsetTime earlier than the talk base. For example, a
            // display time of 5 gives the base and end decoration 5 and the shadow 4.8.
            animeTalkBaseShadow.StartTime = animeTalkBase.StartTime - ShadowOffsetTime;

            if (!string.IsNullOrEmpty(presetCharacterAnimation)) {
                characterAnimation = DoTweenAnimationPresetSettings.Instance[presetCharacterAnimation];
            }
            IsLoadPicture = false;
            // Keeps the handle so OnClickTodayWordChange can stop this first display if the user
            // taps first.
            firstTodayWordCoroutine = StartCoroutine(FirstTodayWard());
        }

        /// <summary>
        /// Waits a fixed delay, then polls every frame with no timeout until IsLoadPicture becomes
        /// true, then shows the first message with the character animation.
        /// </summary>
        private IEnumerator FirstTodayWard()
        {
            yield return new WaitForSeconds(firstWaitTime);
            // 画像読込完了を待つ
            while (IsLoadPicture == false) {
                yield return null;
            }
            this.StartTodayWord(true);
        }

        private void Update()
        {
            if (!this.IsInitialize) {
                return;
            }

            // Deactivates the bubble only after the end decoration, the talk base and its shadow
            // have all stopped.
            if (todayWordRoot.activeSelf && animeEndDeco.IsActive() == false &&
                animeTalkBase.IsActive() == false && animeTalkBaseShadow.IsActive() == false) {
                todayWordRoot.SetActive(false);
            }
            var diff = AppTimeUtil.Now - lastInputTime;
            // Sets isLeaving so the next message list is fetched in leaving mode;
            // UpdateHomeMessageList clears the flag afterwards. Resetting lastInputTime repeats
            // this every leavingSecond seconds.
            if (diff.TotalSeconds >= leavingSecond) {
                isLeaving = true;
                SetupTodayWord(currentMemberId.Value);
                lastInputTime = AppTimeUtil.Now;
            }
        }

        private void SetupCharacterName(long idx)
        {
            localizeOshiName.Term = MasterUtil.GetMemberNameTerm(idx);
        }

        /// <summary>
        /// Animates the number only when the same member is already shown. A member switch sets the
        /// number directly, so it never counts from one member's points to another's.
        /// </summary>
        private void SetupCharacterDearPoint(int point, long memberId, bool bAnime = false)
        {
            if (bAnime && memberIdForPointDisplay == memberId) {
                numberTextOshiDearPoint.SetNumberAnimation(point, 1f);
            } else {
                numberTextOshiDearPoint.Number = point;
            }
            memberIdForPointDisplay = memberId;
        }

        private void SetupTodayWord(long memberId)
        {
            // Does nothing until the home character texture is current, leaving the bubble as it
            // was.
            if (!this.IsInitialize || !SingletonBehaviour<MenuResourceManager>.Instance.IsCurrentHomeCharacterTexture()) {
                return;
            }
            // The root is active before the list check, so an empty list logs an error and leaves
            // the bubble showing its previous text.
            todayWordRoot.SetActive(true);

            this.UpdateHomeMessageList(memberId);

            if (homeMessageList.Count == 0) {
                UnityEngine.Debug.LogError(string.Format("Member `{0}` has not message. (DisplayId: {1}, IsLeaving: {2})",
                    memberId, displayID, isLeaving));
                return;
            }

            // Random.Range with ints excludes the upper bound, so any index from 0 to Count-1 can
            // be picked. The previous displayID is passed into the next master query.
            HomeMessage homeMessage = homeMessageList[UnityEngine.Random.Range(0, homeMessageList.Count)];
            // Turns the literal backslash-n sequences from the master data into real line breaks,
            // then fills the name placeholder with the member's call name for the user.
            textTodayWord.text = homeMessage.message.Replace(@"\n", "\n");
            textTodayWord.text = textTodayWord.text.Replace("*DYNAMIC_name*", UserService.GetCallName(memberId));
            displayID = homeMessage.id;
            if (textEffect != null) {
                textEffect.ResetStatus();
            }

            // 音声
            var adventureIndex = VoiceParse.GetAdventureIndex((int)memberId, (int)homeMessage.resource_id);
            // An index of -1 means the message has no matching voice, so nothing is played.
            if (adventureIndex != -1)
            {
                Singleton<Sound>.Instance.Play(new Sound.PlayInfoVoice(adventureIndex), false);
            }
        }

        public void OnClickTodayWordChange()
        {
            // Stops the pending first display so it cannot replace the message the user just
            // requested once the picture loads.
            if (firstTodayWordCoroutine != null) {
                StopCoroutine(firstTodayWordCoroutine);
                firstTodayWordCoroutine = null;
            }
            this.StartTodayWord(false);
        }

        public void StartTodayWord(bool isAnime)
        {
            if (!this.IsInitialize)
            {
                return;
            }
            
            // The root is turned back on only when SetupTodayWord passes its checks, so a skipped
            // setup leaves the bubble hidden.
            todayWordRoot.SetActive(false);
            this.SetupTodayWord(currentMemberId.Value);
            if (isAnime)
            {
                this.RequestCharacterAnimation();
            }
        }

        public void RequestCharacterAnimation()
        {
            // Resets the scale before tweening. The DOTweenAnimation found for the preset id is
            // reused, and one is added only if none exists, so repeated taps do not pile up
            // components.
            buttonTalk.transform.localScale = characterStartAnimeScale;
            if (characterAnimation != null)
            {
                DOTweenAnimation dotweenAnimation = DoTweenAnimationExtension.GetDoTweenAnimation(buttonTalk.gameObject, characterAnimation.id) 
                    ?? buttonTalk.gameObject.AddComponent<DOTweenAnimation>();
                dotweenAnimation.Copy(characterAnimation);
                dotweenAnimation.target = buttonTalk.gameObject.GetComponent<RectTransform>();
                dotweenAnimation.CreateTween();
                dotweenAnimation.DOPlay();
            }
        }

        /// <summary>
        /// 表示されるメッセージのリストを更新
        /// </summary>
        /// <param name="memberId"></param>
        private void UpdateHomeMessageList(long memberId)
        {
            if (!this.IsInitialize) {
                return;
            }
            // Uses isLeaving and then clears it, so leaving mode applies to one fetch only.
            homeMessageList = MasterUtil.GetHomeMessageMasterList(memberId, displayID, isLeaving);
            isLeaving = false;
        }

        /// <summary>
        /// MemberIdを取得するObservableの指定
        /// </summary>
        /// <param name="observable"></param>
        public void StartToObserveMemberId(IObservable<long> observable)
        {
            if (observable == null) {
                throw new ArgumentNullException("observable");
            }
            // Disposes the previous source before subscribing, so only one source feeds
            // onSetMemberId at a time.
            if (this.taskToObserveMemberId != null) {
                this.taskToObserveMemberId.Dispose();
            }
            this.taskToObserveMemberId = observable.SubscribeWithState(this.onSetMemberId, (x, s) => s.OnNext(x)).AddTo(this);
        }
    }
}
