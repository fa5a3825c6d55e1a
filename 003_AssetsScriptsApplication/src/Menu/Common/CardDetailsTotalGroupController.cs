/*
 * Unity UI controller for a card-details screen. OnInitailize wires each button to the shared
 * CommonCardDetailsManager singleton, and most handlers act only while the manager reports Top
 * (some also CardStory), so taps in other states are ignored. Public setters let callers fill in
 * the card name, rarity stars, lock display, NEW badges, the loading picture and the visibility of
 * the tab, training and awakening buttons. The chosen status tab is kept in currentPage: tab
 * clicks go through OnClickStatusButton to the manager and then to ChangeButtonActive. Training
 * and awakening clicks check function tutorials and, for awakening, the user level, then either
 * open a dialog or leave the scene directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Extensions;
using Quanonia;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// Holds serialized references to the screen's UI parts; apart from currentPage it keeps no
    /// per-card state of its own.
    /// </summary>
    internal class CardDetailsTotalGroupController : ControllerBase {

        ///カード名テキスト
        [SerializeField]
        private Text textCardName;

        ///加工絵ノード
        [SerializeField]
        private GameObject objectLoadImageCardNode;

        /// <summary>
        /// The raw image's transform, enabled flag and texture are driven by the loading-picture
        /// methods, separately from the active state of objectLoadImageCardNode.
        /// </summary>
        [SerializeField]
        private RawImage rawImageLoadImageCardNode;

        ///カード画像
        [SerializeField]
        private UI.UIButton buttonCardImage;

        ///レアリティ★
        [SerializeField]
        private GameObject objectRarity0;
        /// <summary>
        /// Each star is a pair: a GameObject that EnableRarity shows or hides by count, and an
        /// Image whose sprite it sets. Pairs 0 to 4 stand for stars 1 to 5.
        /// </summary>
        [SerializeField]
        private Image imageRarity0;

        ///追加レアリティ★
        [SerializeField]
        private GameObject objectRarity1;
        [SerializeField]
        private Image imageRarity1;
        [SerializeField]
        private GameObject objectRarity2;
        [SerializeField]
        private Image imageRarity2;
        [SerializeField]
        private GameObject objectRarity3;
        [SerializeField]
        private Image imageRarity3;
        [SerializeField]
        private GameObject objectRarity4;
        [SerializeField]
        private Image imageRarity4;

        ///ズームアイコン
        [SerializeField]
        private UI.UIButton buttonZoom;

        ///カードロックボタン
        [SerializeField]
        private UI.UIButton buttonLock;
        ///カードロックON表示
        [SerializeField]
        private GameObject objectLockON;
        ///カードロックOFF表示
        [SerializeField]
        private GameObject objectLockOFF;

        ///カードストーリーボタン
        [SerializeField]
        private UI.UIButton buttonCardStory;

        ///カードストーリー未読バッジ
        [SerializeField]
        private GameObject objectCardStoryNewBadge;
        /// <summary>
        /// Shows the number passed to EnableNewBadgeCardStoryButton. It is written only when the
        /// badge is enabled, so a hidden badge keeps its last number.
        /// </summary>
        [SerializeField]
        private Text textCardStoryNewNum;

        ///ステータスタブノード
        [SerializeField]
        private Transform transformStatusNode;

        ///ステータスタブボタンノード
        [SerializeField]
        private GameObject objectTabButtonGroup;
        
        ///ステータスボタン
        [SerializeField]
        private UI.UIButton buttonParameter;
        /// <summary>
        /// Highlight for the parameter tab. ChangeButtonActive shows it only when currentPage is
        /// Parameter.
        /// </summary>
        [SerializeField]
        private GameObject objectParameterButtonON;
        /// <summary>
        /// NEW badge for the parameter tab, toggled by EnableNewBadgeParameterButton together with
        /// textParameterNewNumber.
        /// </summary>
        [SerializeField]
        private GameObject objectParamterNew;
        [SerializeField]
        private Text textParameterNewNumber;

        /// <summary>
        /// The photo tab follows the same button, highlight, badge and number pattern as the
        /// parameter tab.
        /// </summary>
        [SerializeField]
        private UI.UIButton buttonPhoto;
        [SerializeField]
        private GameObject objectPhotoButtonON;
        [SerializeField]
        private GameObject objectPhotoNew;
        [SerializeField]
        private Text textPhotoNewNumber;

        /// <summary>
        /// The voice tab follows the same pattern.
        /// </summary>
        [SerializeField]
        private UI.UIButton buttonVoice;
        [SerializeField]
        private GameObject objectVoiceButtonON;
        [SerializeField]
        private GameObject objectVoiceNew;
        [SerializeField]
        private Text textVoiceNewNumber;

        ///育成方法ボタン
        [SerializeField]
        private GameObject objectButtonTraining;
        /// <summary>
        /// Clicking runs the training tutorial check below. Visibility is controlled through
        /// objectButtonTraining.
        /// </summary>
        [SerializeField]
        private UI.UIButton buttonTraining;
        ///覚醒ボタン
        [SerializeField]
        private GameObject objectButtonAwakening;
        /// <summary>
        /// Clicking runs the level and awakening tutorial checks below. Visibility is controlled
        /// through objectButtonAwakening.
        /// </summary>
        [SerializeField]
        private UI.UIButton buttonAwakengin;


        ///!< 現在のステータスボタンのページ
        private CardDetailsStatusManager.Page currentPage = global::Assets.Scripts.Application.Menu.Common.CardDetailsStatusManager.Page.Parameter;
        

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void OnInitailize()
        {
            // Shared by the zoom and card-image buttons, so both open the large-card view only
            // from Top or CardStory. In any other state the tap does nothing and no sound plays.
            System.Action actionDispLSize = () =>
            {
                if (CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.Top || CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.CardStory)
                {
                    CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.DispLargeCard);
                    // The sound sits inside the guard, so it plays only when the state change was
                    // made.
                    Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe(0));
                }
            };

            // カードズームボタントリガー
            buttonZoom.onClick.AddListener(() =>
            {
                actionDispLSize();
            });

            // カード画像ボタントリガー
            buttonCardImage.onClick.AddListener(() =>
            {

                actionDispLSize();
            });

            // カードロックボタン
            buttonLock.onClick.AddListener(() =>
            {

                // Same guard as the zoom action: the Protect state can be entered only from Top or
                // CardStory.
                if (CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.Top || CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.CardStory)
                {
                CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.Protect);
                Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe(0));
                }
            });

            // カードストーリーボタントリガー
            buttonCardStory.onClick.AddListener(() =>
            {
                // The story view opens only from Top, not from CardStory, so tapping again while
                // the story is shown is ignored.
                if (CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.Top)
                {
                    CommonCardDetailsManager.Instance.ChangeState(CommonCardDetailsManager.State.CardStory);
                    Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe(0));
                }
            });

            // ステータスボタントリガー
            buttonParameter.onClick.AddListener(() =>
            {
                // All three status tabs react only in Top. Otherwise the page and its highlight
                // stay unchanged.
                if (CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.Top)
                {
                    OnClickStatusButton(CardDetailsStatusManager.Page.Parameter);
                }
            });

            // 写真ボタントリガー
            buttonPhoto.onClick.AddListener(() =>
            {
                if (CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.Top)
                {
                    OnClickStatusButton(CardDetailsStatusManager.Page.Photo);
                }
            });

            // ボイスボタントリガー
            buttonVoice.onClick.AddListener(() =>
            {
                if (CommonCardDetailsManager.Instance.GetState() == CommonCardDetailsManager.State.Top)
                {
                    OnClickStatusButton(CardDetailsStatusManager.Page.Voice);
                }
            });

            // 育成方法ボタントリガー
            buttonTraining.onClick.AddListener(() =>
            {
                // The three training tutorial entries are looked up again on every click.
                var functionTutorials = new List<Quanonia.FuncTutorial>()
                {
                    MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training01),
                    MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training02),
                    MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training03)
                };

                //未遷移
                var isNotTransision = false;
                // The loop does not stop early; one tutorial that is both incomplete and
                // executable is enough. Example: Training01 complete, Training02 incomplete and
                // executable, Training03 anything, so the flag becomes true and the dialog is
                // shown.
                foreach (var funcTutorial in functionTutorials)
                {
                    //未完了&実行可能
                    if (Service.FuncTutorialService.IsComplete(funcTutorial.id) == false && Service.FuncTutorialService.CanExecutable(funcTutorial))
                    {
                        isNotTransision = true;
                    }
                }

                if(isNotTransision)
                {
                    //チュートリアル実行確認ダイアログ
                    var confirmationDialog = Dialog.DialogManager.CreateOkDialog(
                        "Dialog/LabelTutorialConfirmationTitle"
                        , "Dialog/LabelTraningTutorialText"
                        , "Dialog.LabelOkButton"
                        , () =>
                        {
                            // ExitSceneForTraning receives true only from the dialog's OK
                            // callback; it receives false when no tutorial is pending.
                            CommonCardDetailsManager.Instance.ExitSceneForTraning(true);
                         });
                    // Back-key input is redirected to the dialog. AddTo(this) ties the
                    // subscription to this component's lifetime, so UniRx disposes it when the
                    // GameObject is destroyed.
                    BackKeyEvent.AsInterface().RedirectTo(confirmationDialog).AddTo(this);
                }
                else
                {
                    CommonCardDetailsManager.Instance.ExitSceneForTraning(false);
                }
            });

            // 覚醒ボタントリガー
            buttonAwakengin.onClick.AddListener(() =>
            {
                //未解禁条件ダイアログ
                var unlockLevel = MasterUtil.GetConstantValue<long>(ConstantKeyString.unlock_level_awake);
                // Only a strictly higher unlock level blocks. Example: unlock level 30 with user
                // level 25 shows the dialog with "30" inserted, while user level 30 goes on to the
                // tutorial check.
                if(unlockLevel > Service.UserService.User.level)
                {
                    // The dialog gets a null callback, so closing it only dismisses it and nothing
                    // else is triggered here.
                    var contentDialog = Dialog.DialogManager.CreateUnlockDialog(
                                "Dialog/LabelUnlockLevelNotReachedDescriptionFormat", 
                                "Dialog/LabelOkButton",
                                null);
                    contentDialog.AddTextAreaDetailInfo(unlockLevel.ToString());
                    BackKeyEvent.AsInterface().RedirectTo(contentDialog).AddTo(this);
                }
                else
                {
                    // Same incomplete-and-executable test as training, but for the single
                    // awakening tutorial entry.
                    var functionTutorial = MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Awakening);
                    //未完了
                    if (Service.FuncTutorialService.IsComplete(functionTutorial.id) == false && Service.FuncTutorialService.CanExecutable(functionTutorial))
                    {
                        //チュートリアル実行確認ダイアログ
                        var confirmationDialog = Dialog.DialogManager.CreateOkDialog(
                            "Dialog/LabelTutorialConfirmationTitle"
                            , "Dialog/LabelAwakeningTutorialText"
                            , "Dialog.LabelOkButton"
                            , () =>
                            {
                                CommonCardDetailsManager.Instance.ExitSceneForAwakening(true);
                            });
                        BackKeyEvent.AsInterface().RedirectTo(confirmationDialog).AddTo(this);
                    }
                    else
                    {
                        // Reached when that tutorial is complete or not executable, so the scene
                        // is left with false and no dialog.
                        CommonCardDetailsManager.Instance.ExitSceneForAwakening(false);
                    }
                }
            });
        }

        /// <summary>
        /// カード名設定
        /// </summary>
        /// <param name="name">カード名</param>
        public void SetCardName(string name)
        {
            textCardName.text = name;
        }

        /// <summary>
        /// ステータスノードのトランスフォーム取得
        /// </summary>
        /// <returns>ステータスノードのトランスフォーム</returns>
        public RectTransform GetTransformStatus()
        {
            // The "as" cast gives null if the serialized transform is not a RectTransform.
            return transformStatusNode as RectTransform;
        }

        /// <summary>
        /// ステータスタブボタン有効化
        /// </summary>
        /// <param name="isEnable">有効化状態</param>
        public void EnableTabButtonGroup(bool isEnable)
        {
            // Hides or shows the whole Parameter/Photo/Voice tab group at once.
            objectTabButtonGroup.SetActive(isEnable);
        }

        /// <summary>
        /// NEWタグ
        /// </summary>
        public void EnableNewBadgeParameterButton(bool isEnable, int num = 0)
        {
            // Badge visibility follows isEnable. The number is written only when showing, so the
            // default num of 0 has no effect when hiding.
            objectParamterNew.SetActive(isEnable);
            if(isEnable)
            {
                textParameterNewNumber.text = num.ToString();
            }
        }

        /// <summary>
        /// Same show-then-write-number pattern as the parameter badge.
        /// </summary>
        public void EnableNewBadgePhotoButton(bool isEnable, int num = 0)
        {
            objectPhotoNew.SetActive(isEnable);
            if(isEnable)
            {
                textPhotoNewNumber.text = num.ToString();
            }
        }

        public void EnableNewBadgeVoiceButton(bool isEnable, int num = 0)
        {
            objectVoiceNew.SetActive(isEnable);
            if(isEnable)
            {
                textVoiceNewNumber.text = num.ToString();
            }
        }

        /// <summary>
        /// Same pattern for the card story badge.
        /// </summary>
        public void EnableNewBadgeCardStoryButton(bool isEnable, int num = 0)
        {
            objectCardStoryNewBadge.SetActive(isEnable);
            if (isEnable)
            {
                textCardStoryNewNum.text = num.ToString();
            }
        }
        /// <summary>
        /// Sets only the button component's enabled flag and leaves its GameObject active, so the
        /// button stays on screen.
        /// </summary>
        public void EnableButtonCardStory(bool isEnable)
        {
            //有効化
            buttonCardStory.enabled = isEnable;
        }

        /// <summary>
        /// After each call exactly one of the ON and OFF lock displays is active.
        /// </summary>
        public void ChangeDispButtonLock(bool isOn)
        {
            objectLockON.SetActive(isOn);
            objectLockOFF.SetActive(!isOn);
        }

        /// <summary>
        /// ステータスボタンの有効化変更
        /// </summary>
        /// <param name="page">ステータスページ</param>
        public void ChangeButtonActive(CardDetailsStatusManager.Page page, bool isForce = false)
        {
            // Unless isForce is true, the change applies only when the manager's
            // isChangeStatusWindow allows it; otherwise currentPage and the highlights stay as
            // they were.
            if (isForce == true || CommonCardDetailsManager.Instance.isChangeStatusWindow())
            {
                currentPage = page;
                // Each highlight matches a single page, so at most one tab is highlighted after
                // the update.
                objectParameterButtonON.SetActive(page == CardDetailsStatusManager.Page.Parameter);
                objectPhotoButtonON.SetActive(page == CardDetailsStatusManager.Page.Photo);
                objectVoiceButtonON.SetActive(page == CardDetailsStatusManager.Page.Voice);
            }
            
        }

        /// <summary>
        /// 有効なボタンを取得
        /// </summary>
        /// <returns>有効なボタン</returns>
        public CardDetailsStatusManager.Page GetActiveButton()
        {
            // Returns the page last accepted by ChangeButtonActive. Before any change it is
            // Parameter, the field's initial value.
            return currentPage;
        }

        /// <summary>
        /// ステータスボタンクリック通知
        /// </summary>
        /// <param name="page">クリックされたボタンのページ</param>
        private void OnClickStatusButton(CardDetailsStatusManager.Page page)
        {
            // The manager switches the window first. The unforced ChangeButtonActive then updates
            // the highlight only if the manager's check passes at that moment.
            CommonCardDetailsManager.Instance.ChangeStatusWindow(page);
            ChangeButtonActive(page);

            // The sound plays even when ChangeButtonActive declined the highlight change.
            Cri.Sound.Instance.Play(new Cri.Sound.PlayInfoSystemSe(0));
        }

        /// <summary>
        /// Exposes the raw image's transform so callers can place or parent things relative to the
        /// loading picture.
        /// </summary>
        public Transform GetTransformImageLoadingPicture()
        {
            return rawImageLoadImageCardNode.transform;
        }

        public void EnableImageLoadingPicture(bool isEnable)
        {
            // Shows or hides the loading-picture node as a whole, independently of the raw image's
            // enabled flag.
            objectLoadImageCardNode.SetActive(isEnable);
        }

        public void EnableImageLoadingPictureRawImage(bool isEnable)
        {
            rawImageLoadImageCardNode.enabled = isEnable;
        }

        public void SetImageLoadingPicture(Texture2D texture)
        {
            // Replaces the raw image's texture; these methods neither keep nor release the
            // previous texture.
            rawImageLoadImageCardNode.texture = texture;
        }

        /// <summary>
        /// レアリティ有効化
        /// </summary>
        /// <param name="isEnable">有効真偽</param>
        /// <param name="rarity">レアリティ</param>
        public void EnableRarity(bool isEnable, long rarity = 0, CardAwakening cardAwakening = CardAwakening.None)
        {
            // Sprites are reassigned only when enabling. Disabling just hides the stars and leaves
            // their last sprites in place.
            if (isEnable)
            {
                Sprite sprite = null;
                // For a CardAwakening value outside the three cases, sprite stays null and every
                // star image is left without a sprite.
                switch (cardAwakening)
                {
                    case CardAwakening.None:
                        sprite = MenuResourceManager.Instance.GetSpriteFromCommonTexture("Star01");
                        break;
                    case CardAwakening.Kirameki:
                        sprite = MenuResourceManager.Instance.GetSpriteFromCommonTexture("Star03");
                        break;
                    case CardAwakening.Tokimeki:
                        sprite = MenuResourceManager.Instance.GetSpriteFromCommonTexture("Star02");
                        break;
                }
                // All five star images share the single sprite chosen above.
                imageRarity0.sprite = sprite;
                imageRarity1.sprite = sprite;
                imageRarity2.sprite = sprite;
                imageRarity3.sprite = sprite;
                imageRarity4.sprite = sprite;
            }
            // Star n is shown when rarity >= n. Example: rarity 3 shows pairs 0 to 2 and hides 3
            // and 4; rarity 0 or below hides all; values above 5 still show only five.
            objectRarity0.SetActive(isEnable && rarity >= 1);
            objectRarity1.SetActive(isEnable && rarity >= 2);
            objectRarity2.SetActive(isEnable && rarity >= 3);
            objectRarity3.SetActive(isEnable && rarity >= 4);
            objectRarity4.SetActive(isEnable && rarity >= 5);
        }

        /// <summary>
        /// 育成方法ボタン有効化
        /// </summary>
        /// <param name="isEnable">有効真偽</param>
        public void EnableButtonTraining(bool isEnable)
        {
            // Toggles the GameObject rather than the button, so a hidden training button takes no
            // clicks.
            objectButtonTraining.SetActive(isEnable);
        }
        
        /// <summary>
        /// 覚醒ボタン有効化
        /// </summary>
        /// <param name="isEnable">有効真偽</param>
        public void EnableButtonAwakening(bool isEnable)
        {
            // Toggles the awakening button's GameObject the same way.
            objectButtonAwakening.SetActive(isEnable);
        }
    }
}
