/*
 * Drives a localized confirmation dialog in three layouts: an OK-only dialog, a Yes/No dialog, and
 * a Yes/No prompt that offers to play a newly unlocked story. Each Initialize method first calls
 * the base Initialize, then sets the dialog type, and only then adds click listeners, because
 * SetYesButtonAction picks okButton or yesButton from that type. Buttons start disabled and
 * StartAnimationCallBack re-enables the ones that match the type. The Add*DetailInfo methods store
 * format arguments and register named I2 localization callbacks, which substitute those arguments
 * into the translated text every time the label re-localizes.
 */
using System;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using I2.Loc;
using static Proto.StoredData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Common;

namespace Assets.Scripts.Application.Dialog
{
    public class ConfirmationDialog : DialogBase
    {
        public enum DialogType
        {
            OK,
            YesNo
        }

        /// <summary>
        /// Localized labels and buttons assigned in the inspector; okButton is shown only for
        /// DialogType.OK, and yesButton and noButton only for YesNo.
        /// </summary>
        [SerializeField]
        private Localize headTitle;

        /// <summary>
        /// Body text used when the string is shown without localization, including the story-unlock
        /// message, which is formatted by hand.
        /// </summary>
        [SerializeField]
        private Text textOrg;

        [SerializeField]
        private Localize textArea;

        [SerializeField]
        private UIButton okButton;

        [SerializeField]
        private UIButton yesButton;

        [SerializeField]
        private UIButton noButton;

        [SerializeField]
        private Localize okText;

        [SerializeField]
        private Localize yesText;

        [SerializeField]
        private Localize noText;

        /// <summary>
        /// Decides which button SetYesButtonAction wires and which buttons StartAnimationCallBack
        /// enables, so every initializer sets it before adding listeners.
        /// </summary>
        private DialogType type;

        public bool YesButtonClickClose = true;

        public Action YesButtonAction;

        /// <summary>
        /// Value that OnModifyLocalization substitutes for {0} in the body translation; while it is
        /// empty, the placeholder resolves to an empty string.
        /// </summary>
        private string _addedTextAread = string.Empty;
        private object[] _addedTitleFormatArgs;
        private object[] _addedYesFormatArgs;

        public UIButton OkButton
        {
            get { return okButton; }
        }

        public UIButton YesButton
        {
            get { return yesButton; }
        }

        public UIButton NoButton
        {
            get { return noButton; }
        }

        public DialogType Type
        {
            get { return type; }
        }

        void Awake()
        {
        }

        /// <summary>
        /// Invokes the public YesButtonAction delegate when one is set; this is separate from the
        /// onClick listeners that the initializers add.
        /// </summary>
        public void OnClickYesButton()
        {
            if (YesButtonAction != null)
            {
                YesButtonAction();
            }
        }

        public void InitializeYesNoDialog(
            string titleLabel,
            string textAreaLabel,
            string yesLabel,
            string noLabel,
            UnityAction yesAction = null,
            UnityAction noAction = null,
            InteractableMask interactableMask = InteractableMask.Default
            )
        {
            // The user's yes and no actions are added before ReqEndDialog, so on each button they
            // come before the close request in the listener list.
            Initialize();
            type = DialogType.YesNo;

            if (yesAction != null)
            {
                SetYesButtonAction(yesAction);
            }

            if (noAction != null)
            {
                SetNoButtonAction(noAction);
            }

            SetYesButtonAction(ReqEndDialog);
            SetNoButtonAction(ReqEndDialog);

            yesText.Term = yesLabel;
            noText.Term = noLabel;

            headTitle.Term = titleLabel;
            SetTextAreaTerm(textAreaLabel);

            // The buttons stay disabled until the opening animation calls StartAnimationCallBack,
            // so they cannot be pressed mid-animation.
            yesButton.enabled = false;
            noButton.enabled = false;

            yesButton.gameObject.SetActive(true);
            noButton.gameObject.SetActive(true);
            okButton.gameObject.SetActive(false);

            // The mask is set on all three buttons, hidden ones included, so a later switch of
            // layout keeps the same mask.
            yesButton.InteractableMask = interactableMask;
            noButton.InteractableMask = interactableMask;
            okButton.InteractableMask = interactableMask;

            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);
        }

        /// <summary>
        /// テキストラベルの後にさらに追加で文章がある場合に使用する。
        /// </summary>
        /// <param name="msg"></param>
        public void AddTextAreaDetailInfo(string msg)
        {
            // Null or empty text is ignored and the body keeps its previous substitution.
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }

            _addedTextAread = msg;
            // Forces re-localization so OnModifyLocalization runs again with the new value; for
            // example, the translation "Failed: {0}" with msg "timeout" becomes "Failed: timeout".
            textArea.OnLocalize(true);
        }

        /// <summary>
        /// Localizeタグに置換用のコールバックを設定
        /// </summary>
        /// <param name="text"></param>
        private void SetTextAreaTerm(string text)
        {
            // I2 calls the method named here on Target while localizing, which lets
            // OnModifyLocalization rewrite Localize.MainTranslation before it is displayed.
            textArea.LocalizeCallBack.Target = this;
            textArea.LocalizeCallBack.MethodName = "OnModifyLocalization";
            textArea.Term = text;
        }

        /// <summary>
        /// 置換用のコールバック
        /// </summary>
        private void OnModifyLocalization()
        {
            // Works on the translation in place; the translated text must keep its {0} placeholder
            // for the extra text to appear.
            Localize.MainTranslation = string.Format(Localize.MainTranslation, _addedTextAread);
        }

        /// <summary>
        /// タイトルラベルに文字列をフォーマットして追加する場合に使用
        /// </summary>
        /// <param name="arg"></param>
        public void AddTitleDetailInfo(params object[] arg)
        {
            // The title callback is registered only here, so titles without extra arguments are
            // shown exactly as translated.
            if (arg == null)
            {
                return;
            }

            _addedTitleFormatArgs = arg;
            headTitle.LocalizeCallBack.Target = this;
            headTitle.LocalizeCallBack.MethodName = "OnModifyTitleLocalization";
            headTitle.OnLocalize(true);
        }

        /// <summary>
        /// タイトルラベルのコールバック
        /// </summary>
        private void OnModifyTitleLocalization()
        {
            // The stored array is passed as the format argument list, so {0}, {1} and so on map to
            // the arguments in order.
            Localize.MainTranslation = string.Format(Localize.MainTranslation, _addedTitleFormatArgs);
        }

        public void AddYesDetailInfo(params object[] args)
        {
            if (args == null)
            {
                return;
            }

            // Same scheme as the title: store the arguments, register the callback by name, then
            // force a re-localize.
            _addedYesFormatArgs = args;
            yesText.LocalizeCallBack.Target = this;
            yesText.LocalizeCallBack.MethodName = "OnModifyYesLocalization";
            yesText.OnLocalize(true);
        }

        private void OnModifyYesLocalization()
        {
            Localize.MainTranslation = string.Format(Localize.MainTranslation, _addedYesFormatArgs);
        }

        /// <summary>
        /// OKのみの確認ダイアログを初期化する
        /// </summary>
        /// <param name="titleLabel"></param>
        /// <param name="textAreaLabel"></param>
        /// <param name="okAction"></param>
        public void InitializeOKDialog(
            string titleLabel,
            string textAreaLabel,
            string okLabel,
            UnityAction okAction = null,
            bool isEnableLocalize = true,
            InteractableMask interactableMask = InteractableMask.Default
        )
        {
            Initialize();
            type = DialogType.OK;

            // The type is OK here, so both listeners go to okButton; ReqEndDialog is added before
            // okAction, the reverse of the Yes/No order.
            SetYesButtonAction(ReqEndDialog);
            if (okAction != null)
            {
                SetYesButtonAction(okAction);
            }

            okText.Term = okLabel;
            headTitle.Term = titleLabel;
            // With localization off, the raw string goes straight into textOrg and the textArea
            // callback is never registered.
            if (isEnableLocalize)
            {
                SetTextAreaTerm(textAreaLabel);
            }
            else
            {
                textOrg.text = textAreaLabel;
            }

            okButton.enabled = false;
            okButton.gameObject.SetActive(true);
            yesButton.gameObject.SetActive(false);
            noButton.gameObject.SetActive(false);

            okButton.InteractableMask = interactableMask;
            yesButton.InteractableMask = interactableMask;
            noButton.InteractableMask = interactableMask;
        }

        public void SetYesButtonAction(UnityAction yesAction)
        {
            // The Yes/No type routes to yesButton; any other type treats the call as the OK
            // action.
            if (type == DialogType.YesNo)
            {
                yesButton.onClick.AddListener(yesAction);
            }
            else
            {
                okButton.onClick.AddListener(yesAction);
            }
        }

        public void SetNoButtonAction(UnityAction noAction)
        {
            noButton.onClick.AddListener(noAction);
        }

        public override void StartAnimationCallBack()
        {
            base.StartAnimationCallBack();
            // Runs after the base has enabled the cancel button, and enables only the buttons
            // visible for the current type.
            if (type == DialogType.YesNo)
            {
                yesButton.enabled = true;
                noButton.enabled = true;
            }
            else
            {
                okButton.enabled = true;
            }
        }

        /// <summary>
        /// あたらしいストーリー解禁を選ぶダイアログの初期化
        /// </summary>
        /// <param name="isDoneFunc">ストーリー分岐へ遷移するかを判定する関数</param>
        /// <param name="scene">コルーチンを実行するシーン</param>
        /// <param name="laterAction"></param>
        /// <param name="readAction"></param>
        public void InitializeOpenNewStory(Func<UnlockStoryBranchArg, bool> isDoneFunc, Base scene, UnityAction laterAction = null, UnityAction readAction = null)
        {
            // Expects at least one pending unlock in UserService.UnlockStories and shows only the
            // most recent one.
            Initialize();
            type = DialogType.YesNo;

            if (laterAction != null)
            {
                // Listener order on yes is readAction, then ReqEndDialog, then the story-launch
                // lambda added further down.
                SetNoButtonAction(laterAction);
            }

            if (readAction != null)
            {
                SetYesButtonAction(readAction);
            }

            SetYesButtonAction(ReqEndDialog);
            SetNoButtonAction(ReqEndDialog);

            yesText.Term = "Dialog/LabelSelectOpenNewStoryRead";
            noText.Term = "Dialog/LabelSelectOpenNewStoryLater";

            headTitle.Term = "Dialog/LabelTitleOpenNewStory";
            // For each unlock entry, key holds the master story id and value holds the user card
            // id, which only card stories use.
            UnlockStoriesEntry newOpenData = UserService.UnlockStories[UserService.UnlockStories.Count - 1];
            long masterStoryID = newOpenData.key;
            long userCardID = newOpenData.value;
            // The pending list is cleared as soon as it is read, so the dialog does not offer the
            // same unlock again.
            UserService.ClearUnlockStories();


            Quanonia.Story masterStory = MasterUtil.GetStory(masterStoryID);
            MasterUtil.StoryType storyType = (MasterUtil.StoryType)masterStory.story_type;

            var termStr = string.Empty;
            var targetName = string.Empty;

            // The story type selects the message term and the name placed into {0}: the member's
            // full name, the card name, the story group name, or the feature title for events.
            switch (storyType)
            {
                // メンバー
                case MasterUtil.StoryType.Member:
                    termStr = "Dialog/LabelMessageOpenNewStoryMemberStory";
                    Quanonia.Member member = MasterUtil.GetMemberMaster(masterStory.target_id);
                    targetName = ParameterTextUtil.MemberFullName(member.lastname, member.firstname);
                    break;
                //カード
                case MasterUtil.StoryType.Card:
                    termStr = "Dialog/LabelMessageOpenNewStoryCardStory";
                    Quanonia.Card card = MasterUtil.GetCardMaster(masterStory.target_id);
                    targetName = card.name;
                    break;
                //グループ
                case MasterUtil.StoryType.Group:
                    termStr = "Dialog/LabelMessageOpenNewStoryGroupStory";
                    Quanonia.StoryGroup group = MasterUtil.GetStoryGroup(masterStory.target_id);
                    targetName = group.name;
                    break;
                //イベント
                case MasterUtil.StoryType.Event:
                    termStr = "Dialog/LabelMessageOpenNewStoryEventStory";
                    Quanonia.Feature feature = MasterUtil.GetFeatureByFeatureId(masterStory.feature_id);
                    targetName = feature.title;
                    break;
            }

            // The implicit conversions of LocalizedString resolve termStr to its translation, and
            // the result is formatted by hand into textOrg rather than through textArea.
            LocalizedString term = new LocalizedString();
            term = termStr;
            textOrg.text = string.Format(term, targetName);

            SetYesButtonAction(
                () =>
                {
                    StoryLauncherArg arg = null;
                    // Any other story type leaves arg null, and the PreLoad call in the coroutine
                    // would then throw.
                    switch (storyType)
                    {
                        case MasterUtil.StoryType.Member:
                            {
                                // Card stories also carry the user card id and are recorded as
                                // played through CardStoryPlayedManager before loading starts;
                                // member, group and event stories need only the master id.
                                arg = StoryLauncherArg.Create(masterStoryID);
                                break;
                            }
                        case MasterUtil.StoryType.Card:
                            {
                                arg = StoryLauncherArg.Create(userCardID, masterStoryID);
                                CardStoryPlayedManager.Played(userCardID, masterStory);
                                break;
                            }
                        case MasterUtil.StoryType.Group:
                            {
                                arg = StoryLauncherArg.Create(masterStoryID);
                                break;
                            }
                        case MasterUtil.StoryType.Event:
                            {
                                arg = StoryLauncherArg.Create(masterStoryID);
                                break;
                            }
                    }
                    // The coroutine runs on the scene passed in, not on the dialog, which is
                    // closing as the button is pressed.
                    scene.StartCoroutine(CoroutineStoryDLIndicator(arg, () =>
                        {
                            // Once preloading completes, isDoneFunc decides whether to jump; when
                            // it returns true, the scene moves to the "unlockstorybranch" state
                            // with this argument.
                            var a = UnlockStoryBranchArg.Create(newOpenData, masterStory, arg);
                            if (isDoneFunc(a))
                            {
                                scene.SetState(Base.State.Jump, "unlockstorybranch");
                                scene.SetJumpArg(a);
                            }
                        }));
                });

            yesButton.gameObject.SetActive(true);
            noButton.gameObject.SetActive(true);
            okButton.gameObject.SetActive(false);

            // This prompt always uses the default mask and takes no mask parameter.
            yesButton.InteractableMask = InteractableMask.Default;
            noButton.InteractableMask = InteractableMask.Default;
            okButton.InteractableMask = InteractableMask.Default;

            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);
        }

        System.Collections.IEnumerator CoroutineStoryDLIndicator(StoryLauncherArg arg, Action complete)
        {
            // The DLIndicator mask is switched on before PreLoad and off again after the PreLoad
            // enumerator completes.
            SharedInteractableMask.MaskOn(InteractableMask.DLIndicator);
            yield return arg.PreLoad(complete);
            SharedInteractableMask.MaskOff(InteractableMask.DLIndicator);
        }
    }
}
