/*
 * Drives the continue dialog. Initialize shows the dialog and fills in the score, the limit text
 * and per-mission progress from StageManager, then subscribes to currency updates so the payment
 * display refreshes. InitializeDiamond decides whether a continue is paid with an item of master
 * type 4 or with coins, and sets the cost labels and icons to match. The coin button starts
 * RetryRoutine when payment is available, which posts the continue request, hides the dialog and
 * raises "OnRetryGame". Otherwise it opens the purchase flow.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Service;
using Brarevel.SE;
using Quanonia;
using Dorvatro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class ContinueDialogController : MonoBehaviour
    {
        [SerializeField]
        private GameObject dialogRoot;

        [SerializeField]
        private Text coinCount;

        [SerializeField]
        private Text needCoinCount;

        [SerializeField]
        private GiveupDialog giveupDialog;

        [SerializeField]
        Text scoreLabel;

        [SerializeField] Image scoreClearCheckMark;

        [SerializeField] Text limitLabel;
        [SerializeField] Image limitTypeIconPoke;
        [SerializeField] Image limitTypeIconTime;


        [SerializeField] Image[] diamondImages;
        [SerializeField] Image[] ticketImages;

        [SerializeField] GameObject guestParticle;

        [SerializeField]
        Text additionalLimitLabel;

        [SerializeField] Image[] targetIconImages;
        [SerializeField] Image[] targetClearCheckImages;
        [SerializeField] Text[] targetProgressText;
        [SerializeField] Text scoreTargetText;

        /// <summary>
        /// Both fields are set by InitializeDiamond and then read by OnClickCoinButton and
        /// RetryRoutine to choose the payment method.
        /// </summary>
        private Dorvatro.Item ticket;
        private bool hasTicket;

        public void Initialize()
        {
            this.gameObject.SetActive(true);
            guestParticle.SetActive(false);
            DialogManager.Instance.StartDialogAnimation(this.dialogRoot, null);
            InitializeDiamond();
            var progressScore = GameMainManager.GetInstance().StageManager.GameProgress.Score;
            var targetScore = GameMainManager.GetInstance().StageManager.Stage.rank_score_d;

            // The "#,0" format groups digits, so 12345 against a target of 20000 is shown as
            // "12,345/20,000" under comma-grouping cultures.
            scoreLabel.text = progressScore.ToString("#,0") + "/" + targetScore.ToString("#,0");
            // The check mark compares the score against the stage's rank_score_d value.
            scoreClearCheckMark.enabled = progressScore >= targetScore;

            var content = string.Empty;
            var isPokeCountLimit = GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT;

            // The localized term is chosen by limit type and formatted with the puzzle's
            // limit_count.
            I2.Loc.LocalizationManager.TryGetTermTranslation(isPokeCountLimit ? "LabelTrouble" : "LabelClearInTime", out content);
            limitLabel.text = string.Format(content, GameMainManager.GetInstance().StageManager.Puzzle.limit_count);

            limitTypeIconPoke.gameObject.SetActive(isPokeCountLimit);
            limitTypeIconTime.gameObject.SetActive(!isPokeCountLimit);
            I2.Loc.LocalizationManager.TryGetTermTranslation(isPokeCountLimit ? "LiveLesson/LabelLabor" : "LiveLesson/LabelAdditionalTime", out content);
            // The extra amount granted by a continue is shown from ContinueCount.
            additionalLimitLabel.text = string.Format(content, GameMainManager.GetInstance().ContinueCount);

            // index advances only for missions that get a slot. NO and REACHSCORE missions are
            // skipped, since the score has its own label.
            var index = 0;
            foreach (var icon in targetIconImages)
            {
                // Every slot container is hidden first, so slots left unused by this stage stay
                // hidden.
                icon.transform.parent.parent.gameObject.SetActive(false);
            }
            foreach (var q in GameMainManager.GetInstance().StageManager.Puzzle.mission_list)
            {
                var state = MasterUtil.ConvertMissionType(q.mission_type);
                if (state == MissionType.NO)
                {
                    continue;
                }
                if (state == MissionType.REACHSCORE)
                {
                    continue;
                }
                targetIconImages[index].transform.parent.parent.gameObject.SetActive(true);
                targetIconImages[index].sprite = GameMainManager.GetInstance().ResourceManager.GetMissionTargetSprite(q);
                targetClearCheckImages[index].enabled = GameMainManager.GetInstance().StageManager.ClearChecker.CheckClear(q);
                targetProgressText[index].text = GameMainManager.GetInstance().StageManager.GetMissionProgressText(q);
                index++;
            }

            // The plain score-target text appears only when no mission icon is visible, that is,
            // on a stage whose only goal is the score.
            scoreTargetText.gameObject.SetActive(!targetIconImages.Any(arg => arg.gameObject.activeInHierarchy));

            // AddTo ties the subscription to this component's lifetime, so currency changes redraw
            // the payment display while the dialog exists.
            UserService.OnUpdateStoredDataAsObserval("currency").Subscribe(_ => this.InitializeDiamond()).AddTo(this);
        }

        private void InitializeDiamond()
        {
            ticket = UserService.StoredData.item.FirstOrDefault(arg => MasterUtil.GetItem(arg).type == 4);

            // A ticket item with quantity 0 counts as no ticket, so the dialog falls back to coin
            // payment.
            hasTicket = ticket != null && ticket.quantity > 0;
            if (UserService.StoredData == null)
            {
                coinCount.text = "0";
            }
            else if (hasTicket)
            {
                // When paying with a ticket, the balance shows the ticket count and the cost is
                // always one ticket.
                coinCount.text = this.ticket.quantity.ToString("#,0");
                
                //プレーヤーが保持しているチケットが足りない場合の入力の制限はしない
                //もしこの入力制限するならボタンをdisableにしたほうが良い
                needCoinCount.text = "1";
            }
            else
            {
                // Coin payment shows the coin total against the retryCoin constant, which falls
                // back to 0 when it is missing.
                coinCount.text = UserService.StoredData.currency.total_coin.ToString("#,0");
                needCoinCount.text = MasterUtil.GetConstantValue(
                    ConstantKeyString.retryCoin,0).ToString("#,0");    
            }

            // Ticket icons and diamond icons are mutually exclusive and follow the chosen payment
            // method.
            foreach (var image in this.ticketImages)
            {
                image.gameObject.SetActive(hasTicket);
            }
            foreach (var image in this.diamondImages)
            {
                image.gameObject.SetActive(!hasTicket);
            }
        }

        public void OnClickRetireButton()
        {
            GameMainManager.GetInstance().GameMainAudioManager.PlayButtonSE();
            this.giveupDialog.Show(null);
        }

        private bool hasRetryRoutine = false;

        public void OnClickCoinButton()
        {
            // Taps are ignored while a retry request is in flight.
            if (this.hasRetryRoutine)
            {
                return;
            }

            GameMainManager.GetInstance().GameMainAudioManager.PlayButtonSE();

            //チケットかコインが足りていればAPIリクエストを送る
            if (hasTicket || UserService.StoredData.currency.total_coin >= MasterUtil.GetConstantValue(ConstantKeyString.retryCoin, 0))
            {
                StartCoroutine(RetryRoutine());
            }
            //足りなかったら購入ダイアログを出す
            else
            {
                // Without a usable ticket or enough coins, the purchase flow opens, and its
                // subscription is tied to this component.
                IAPManager.Instance.ShowPayment().Subscribe().AddTo(this);
            }
        }

        private IEnumerator RetryRoutine()
        {
            // The flag is set before the request yields, so taps during the network wait cannot
            // start a second routine.
            hasRetryRoutine = true;

            yield return PuzzleService.RequestPostContinue(UserService.StoredData.puzzle.puid, this.hasTicket);

            this.gameObject.SetActive(false);
            guestParticle.SetActive(true);
            
            // Background swipe is re-enabled before the game resumes.
            GameMainManager.GetInstance().RootState.ToggleBackgroundSwipe(true);

            
            //ゲーム時間制限でのリトライはコロコロアニメーションする
            if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.TIME)
            {
                // Under a time limit, "OnRetryGame" is raised only after the restart animation's
                // callback. Under a poke-count limit, it is raised immediately.
                Singleton<Sound>.Instance.PlaySE(SE.SE2025);
                GameMainManager.GetInstance().TextAnimationController.ShowRestartAnimation(() =>
                {
                    GameMainManager.GetInstance().RootState.CallEvent("OnRetryGame", null);
                });    
            }
            else
            {
                GameMainManager.GetInstance().RootState.CallEvent("OnRetryGame", null);    
            }

            // The flag is cleared only at the end of the routine, after the dialog has been
            // hidden.
            this.hasRetryRoutine = false;
        }
    }
}
