/*
 * Drives the event result dialog: it fills the dialog from the puzzle result's event data, then
 * animates it in. InitializePosition saves each panel's layout position and pushes the panel
 * aside. InitializeContents, a coroutine, resolves the event id, loads the banner texture and
 * fills the point, ranking and next-reward panels. StartShowContents fades the banner in and then
 * slides the panels back in order. Between the points panel and the ranking panel, each EP reward
 * is shown one at a time through epRewardDialog. CloseReward advances to the next reward, and
 * CompleteShowEpRewards, set after the last one, lets the slide-in continue.
 */
using UnityEngine.UI;
using System;
using UnityEngine;
using DG.Tweening;
using Brarevel.SE;
using I2.Loc;
using System.Collections.Generic;
using Assets.Scripts.Application.Interactions;
using System.Collections;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Service;
using System.Linq;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.GameResult;
using Assets.Scripts.Application.Menu;
using Quanonia;
using Proto;

namespace Assets.Scripts.Application.GameResult
{
    /// <summary>
    /// イベント報酬結果ダイアログを操作するコントローラー.
    /// </summary>
    public class EventResultDialogController: MonoBehaviour
    {
        /// <summary>
        /// イベントバナー
        /// </summary>
        [SerializeField] RawImage banner;
        /// <summary>
        /// 獲得ポイント合計エリア
        /// </summary>
        [SerializeField] RectTransform totalGroup;
        /// <summary>
        /// 獲得ポイント合計
        /// </summary>
        [SerializeField] Text totalPoint;
        /// <summary>
        /// 各EP効果タイトル
        /// </summary>
        [SerializeField] Text[] epTitle;
        /// <summary>
        /// 各EP効果ポイント合計
        /// </summary>
        [SerializeField] Text[] epCounts;
        /// <summary>
        /// ランキングエリア
        /// </summary>
        [SerializeField] RectTransform rankingGroup;
        /// <summary>
        /// イベント累計ポイント
        /// </summary>
        [SerializeField] Text rankingTotalPoint;
        /// <summary>
        /// イベントランキング
        /// </summary>
        [SerializeField] Text ranking;
        /// <summary>
        /// 次回報酬までのポイントエリア
        /// </summary>
        [SerializeField] RectTransform rewardGroup;
        /// <summary>
        /// 次回報酬取得までのポイント
        /// </summary>
        [SerializeField] Text remainPoint;
        /// <summary>
        /// 次報酬のアイテム
        /// </summary>
        [SerializeField] RectTransform nextRewardRoot;
        /// <summary>
        /// evp報酬獲得ダイアログ
        /// </summary>
        [SerializeField] EpRewardDialogController epRewardDialog;
        /// <summary>
        /// ダイアログの裏のブラインド
        /// </summary>
        [SerializeField] GameObject blind;

        /// <summary>
        /// イベント結果
        /// </summary>
        EventPuzzleResult eventResult;
        /// <summary>
        /// Tween演出の間隔.
        /// </summary>
        [SerializeField] float tweenDelay = 0.05f;
        /// <summary>
        /// Tween演出の時間.
        /// </summary>
        [SerializeField] float fadeDuration = 0.3f;
        /// <summary>
        /// ポイント獲得パネルの初期位置
        /// </summary>
        Vector2 totalGroupPosition;
        /// <summary>
        /// ランキングパネルの初期位置
        /// </summary>
        Vector2 rankingGroupPosition;
        /// <summary>
        /// 報酬パネルの初期位置
        /// </summary>
        Vector2 rewardGroupPosition;
        /// <summary>
        /// 表示するイベントバナー
        /// </summary>
        long feature_id;
        /// <summary>
        /// evp報酬
        /// </summary>
        int epRewardIndex;

        /// <summary>
        /// アイテム
        /// </summary>
        RewardIconController icon;
        /// <summary>
        /// 報酬情報
        /// </summary>
        FeatureEpReward nextReward;
        /// <summary>
        /// 最初の演出を済んだいるか.
        /// </summary>
        public bool CompleteShowEpRewards { get; private set; }

        private void Awake()
        {
            // Hands this component to RewardIconController when Unity wakes it.
            RewardIconController.InitializeOnAwake(this);
        }

        /// <summary>
        /// ポジションなどを初期化
        /// </summary>
        public void InitializePosition()
        {
            // Starts the banner fully transparent so the DOFade in StartShowContents fades it from
            // 0 to 1.
            banner.color = new Color(1, 1, 1, 0);
            // The saved positions are the slide-in targets in ShowContentRoutine, so this must run
            // before that routine. Calling it a second time would record the already shifted
            // positions as targets.
            totalGroupPosition = totalGroup.anchoredPosition;
            rankingGroupPosition = rankingGroup.anchoredPosition;
            rewardGroupPosition = rewardGroup.anchoredPosition;
            // Each panel is moved 2000 units right of its saved position. For example, a panel
            // laid out at (0, 100) starts at (2000, 100) and is tweened back to (0, 100).
            totalGroup.anchoredPosition = totalGroupPosition + Vector2.right * 2000;
            rankingGroup.anchoredPosition = rankingGroupPosition + Vector2.right * 2000;
            rewardGroup.anchoredPosition = rewardGroupPosition + Vector2.right * 2000;
        }

        /// <summary>
        /// 初期データをセットします.
        /// </summary>
        /// <returns>コールーチン.</returns>
        /// <param name="result">パズル結果.</param>
        /// <param name="stage">ステージ情報.</param>
        /// <param name="IsEncoreStage">アンコールステージか.</param>
        /// <param name="encore">アンコール情報.</param>
        public IEnumerator InitializeContents(PuzzleResult result, Stage stage, bool IsEncoreStage, Encore encore = null)
        {
            // Every later Initialize method and ShowReward reads the event data from this field.
            eventResult = result.event_result;

            // On an encore stage the event id comes from the encore argument, which must then be
            // non-null. Otherwise it is found by walking from the stage to its chapter and then to
            // that chapter's quest.
            if (IsEncoreStage)
            {
                feature_id = encore.feature_id;
            }
            else
            {
                feature_id = MasterUtil.GetQuestFromChapter(MasterUtil.GetChapterFromStage(stage.id)).feature_id;
            }
            var bannerMasterlist = MasterUtil.GeBannerList(MasterUtil.BannerType.HomeEventButton);
            // Picks the first home event button banner whose feature_id matches the resolved
            // event.
            var eventButtonBanner = bannerMasterlist.FirstOrDefault(arg => arg.feature_id == this.feature_id);
            var bannerResource = new MenuResourceManager.TextureResource();
			// The file name and the asset bundle name are both built from the 400x160 prefix and
			// the banner's resource type and id.
			bannerResource.FileName          = ResourceBanner.FileName(ResourceBanner.Prefix.Banner46_400x160, (ResourceBanner.Type)eventButtonBanner.resource_type, eventButtonBanner.resource_id, 0);
			bannerResource.AssetBundleName   = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner46_400x160, bannerResource.FileName);
            // Waits for the load to finish, so banner.texture is only assigned once the resource
            // holds its texture.
            yield return MenuResourceManager.Instance.LoadRequestTextureResource(bannerResource);
            banner.texture = bannerResource.Texture;

            // The panels are filled after the banner load. InitializeRewards also sets nextReward,
            // which ShowContentRoutine checks later.
            InitializePointContents();
            InitializeRanking();
            InitializeRewards();
        }

        /// <summary>
        /// ポイント獲得情報をセットする.
        /// </summary>
        void InitializePointContents()
        {
            // The index advances for every ep_detail entry, including skipped ones, so entry i
            // always maps to epTitle[i] and epCounts[i]. Both arrays need at least as many
            // elements as ep_detail. Rows for entries with no points are not activated here.
            var index = 0;
            foreach (var arg in eventResult.ep_detail)
            {
                if (arg.ep > 0)
                {
                    var localizedString = string.Empty;
                    LocalizationManager.TryGetTermTranslation("Event/" + arg.keys, out localizedString);

                    epTitle [index].gameObject.SetActive(true);
                    //ボーナス
                    if (arg.effect > 0)
                    {
                        // With a bonus effect, the term gets the label as {0} and the effect as
                        // {1} when a label exists, and otherwise the effect as {0}. Without an
                        // effect, the term is shown unformatted.
                        if (!string.IsNullOrEmpty(arg.label))
                        {
                            epTitle [index].text = string.Format(localizedString, arg.label, arg.effect);
                        }
                        else
                        {
                            epTitle [index].text = string.Format(localizedString, arg.effect);
                        }
                    }
                    else
                    {
                        epTitle [index].text = localizedString;
                    }

                    epCounts [index].gameObject.SetActive(true);
                    // The "#,0" format groups thousands, so an ep of 12345 shows as "12,345pt".
                    epCounts [index].text = string.Format("{0:#,0}pt", arg.ep);
                }
                index++;
            }
            // The total is summed over every ep_detail entry, not only the rows that were shown.
            var sum = eventResult.ep_detail.Sum(arg => arg.ep);
            totalPoint.text = sum.ToString("#,0") + "pt";
        }

        /// <summary>
        /// ランキング情報をセットする
        /// </summary>
        void InitializeRanking()
        {
            // total_ep is the cumulative event total. InitializeRewards also uses it to find the
            // next reward tier.
            rankingTotalPoint.text = eventResult.total_ep.ToString("#,0") + "pt";
            var termRanking = "{0:#,0}";
            LocalizationManager.TryGetTermTranslation("Event/LabelEventRank", out termRanking);
            // The rank is inserted as {0} of the localized rank term.
            ranking.text = String.Format(termRanking, eventResult.rank);
        }

        /// <summary>
        /// 次のリワード情報をセットする。
        /// </summary>
        void InitializeRewards()
        {
            // Looks up the next reward tier for this event above total_ep. A null result leaves
            // the reward panel unfilled and nextReward null, so ShowContentRoutine does not slide
            // rewardGroup in.
            nextReward = MasterUtil.GetNextFeatureEpReward(feature_id, eventResult.total_ep);
            if (nextReward == null)
                return;

            //獲得ポイント
            var value = nextReward.ep - eventResult.total_ep;
            var reward = MasterUtil.GetRewardFromId(nextReward.reward_id);
            // The remaining points are the tier's ep minus total_ep. For example, a tier at 5000
            // with a total of 3200 shows "1,800pt".
            remainPoint.text = string.Format("{0}pt", value.ToString("#,0"));
            //アイテム情報のアイコンを追加
            icon = RewardIconController.Create(reward, false);
            // After reparenting under nextRewardRoot, the scale is reset to one and the position
            // to the root's origin.
            icon.transform.SetParent(nextRewardRoot.transform);
            icon.transform.localScale = Vector3.one;
            icon.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// アイコンを消す.
        /// </summary>
        public void DisposeIcon()
        {
            // An icon exists only when InitializeRewards found a next reward, hence the null
            // check.
            if (icon != null)
                icon.Dispose();
        }


        /// <summary>
        /// ダイアログの演出開始.
        /// </summary>
        /// <param name="onComplete">Bonus報酬とポイント演出完了時の処理.</param>
        public void StartShowContents(Action onComplete)
        {
            // The panel sequence begins only after the banner fade completes, and it runs as a
            // coroutine on this component.
            banner.DOFade(1, fadeDuration).OnComplete(() =>
            {
                StartCoroutine(ShowContentRoutine(onComplete));
            });
        }

        /// <summary>
        /// ダイアログを表示し、表示出来次第演出を始める.
        /// </summary>
        /// <returns>演出中かどうか.</returns>
        IEnumerator ShowContentRoutine(Action onComplete)
        {

            // The points panel slides in first, over 0.3 seconds.
            totalGroup.DOAnchorPos(totalGroupPosition, 0.3f);
            // When there are EP rewards, the routine waits one second, opens the first reward
            // dialog, then polls each frame. It stays blocked until CloseReward calls have
            // advanced past the last reward and set CompleteShowEpRewards.
            if(eventResult.ep_reward.Count > 0)
            {
                yield return YieldCache.WaitForSeconds(1);
                ShowReward();
                while (!CompleteShowEpRewards)
                {
                    yield return YieldCache.WaitForEndOfFrame;
                }
            }
            else
            {
                // Without EP rewards, there is only a tweenDelay pause before the ranking panel.
                yield return YieldCache.WaitForSeconds(tweenDelay);
            }
            // The ranking panel slides next, and the reward panel follows after a further
            // tweenDelay. onComplete is called right after these tweens start, not when they
            // finish.
            rankingGroup.DOAnchorPos(rankingGroupPosition, 0.3f);
            if (nextReward != null)
            {

                rewardGroup.DOAnchorPos(rewardGroupPosition, 0.3f).SetDelay(tweenDelay);
            }
            onComplete();
        }

        /// <summary>
        /// evp報酬獲得ダイアログの表示
        /// </summary>
        public void ShowReward()
        {
            // epRewardIndex is increased only in the open-animation callback. A CloseReward made
            // after a dialog has fully opened therefore shows the next reward.
            if (epRewardIndex < eventResult.ep_reward.Count)
            {
                var reward = eventResult.ep_reward[epRewardIndex];
                var rewardMaster = MasterUtil.GetRewardFromEpReward(reward);

                // The dialog is activated and filled before the blind is shown and the open
                // animation starts.
                epRewardDialog.gameObject.SetActive(true);
                epRewardDialog.InitializeContent(reward, rewardMaster);
                blind.gameObject.SetActive(true);

                DialogManager.Instance.StartDialogAnimation(epRewardDialog.gameObject, new TweenCallback(() =>
                {
                    epRewardIndex++;
                }));
            }
            else
            {
                // Once the index is past the last reward, the blind is hidden and the dialog's
                // icon disposed. The flag that releases ShowContentRoutine's wait is set here and
                // is never cleared in this class.
                blind.gameObject.SetActive(false);
                epRewardDialog.DisposeIcon();
                CompleteShowEpRewards = true;
            }
        }

        /// <summary>
        /// 現在のevp報酬獲得ダイアログを非表示
        /// </summary>
        /// <param name="oncomplete">非表示演出が完了したとき</param>
        public void CloseReward(Action oncomplete)
        {
            // Plays the click sound and then the close animation. In its callback, the caller's
            // oncomplete runs first and ShowReward then opens the next reward or finishes the
            // sequence.
            Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
            DialogManager.Instance.EndDialogAnimation(epRewardDialog.gameObject, new TweenCallback(() =>
            {
                oncomplete();
                ShowReward();
            }));
        }
    }
}
