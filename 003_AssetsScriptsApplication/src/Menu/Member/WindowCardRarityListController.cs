/*
 * Builds a confirmation dialog listing cards grouped by rarity, in two modes: leaving shows leaf
 * and fragment before and after adding each card's master values, and training shows leaf after
 * subtracting a given cost and hides the fragment area. Both fill their texts and then call
 * InitializeDialog, which instantiates one group prefab per rarity in descending order, wires the
 * yes and cancel buttons and the back key, and plays the open animation. CloseDialog waits for the
 * close animation, then destroys the groups, hides the window and removes the button listeners and
 * back-key redirect, so the next opening starts with no listeners.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Member
{
    public class WindowCardRarityListController : ControllerBase
    {
        [SerializeField]
        private GameObject dialogWindowObj;
        [SerializeField]
        private UIButton buttonYes;
        [SerializeField]
        private UIButton buttonCancel;
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text noticeText;

        [SerializeField]
        private GameObject fragmentObj;
        [SerializeField]
        private Text beforeLeafText;
        [SerializeField]
        private Text beforeFragmentText;
        [SerializeField]
        private Text afterLeafText;
        [SerializeField]
        private Text afterFragmentText;
        [SerializeField]
        private Text afterFragmentTextDefault;

        [SerializeField]
        private GameObject rarityNoticeObj;
        [SerializeField]
        private GameObject levelMaxNoticeObj;
        [SerializeField]
        private RectTransform content;
        [SerializeField]
        private GameObject cardRarityGroupPrefab;

        /// <summary>
        /// Groups created by the current opening; CloseDialog destroys each of them.
        /// </summary>
        private List<CardRarityGroupController> groupControllerList = new List<CardRarityGroupController>();
        /// <summary>
        /// Passed by ref to each Localization.ResolveLabel call in this class.
        /// </summary>
        private I2.Loc.LocalizedString localizeText;
        /// <summary>
        /// Back-key redirect to the cancel button; disposed on reopen and on close so at most one
        /// is held.
        /// </summary>
        System.IDisposable backKeyEvent;

        /// <summary>
        /// E.g. current leaf 1000 with two cards giving 50 and 30 leaf shows 1,000 before and 1,080
        /// after; the "#,0" format adds group separators and prints 0 for zero.
        /// </summary>
        public void InitializeLeavingDialog (List<Dorvatro.Card> cardList, UnityAction actionOK)
        {
            long currentLeaf = UserService.User.leaf;
            long currentFragment = UserService.User.fragment;

            long afterLeaf = currentLeaf;
            long afterFragment = currentFragment;

            foreach( Dorvatro.Card card in cardList )
            {
                Quanonia.Card cardMaster = MasterUtil.GetCardMaster(card);
                afterLeaf += cardMaster.leaf;
                afterFragment += cardMaster.fragment;
            }

            fragmentObj.SetActive(true);
            beforeLeafText.text = currentLeaf.ToString("#,0");
            beforeFragmentText.text = currentFragment.ToString("#,0");
            afterLeafText.text = afterLeaf.ToString("#,0");
            // When the chosen cards give no fragment, the unchanged value goes to the default text
            // object and the other after-fragment text is hidden.
            if( currentFragment == afterFragment )
            {
                afterFragmentText.gameObject.SetActive(false);
                afterFragmentTextDefault.gameObject.SetActive(true);
                afterFragmentTextDefault.text = afterFragment.ToString("#,0");
            }
            else
            {
                afterFragmentText.gameObject.SetActive(true);
                afterFragmentTextDefault.gameObject.SetActive(false);
                afterFragmentText.text = afterFragment.ToString("#,0");
            }

            titleText.text = Localization.ResolveLabel(ref localizeText, "Member/LabelCardLeavingCheckListTitle");
            noticeText.text = Localization.ResolveLabel(ref localizeText, "Member/LabelCardLeavingCheckListNotice");

            InitializeDialog( cardList, actionOK );
        }

        public void InitializeTrainingDialog(long useLeaf, List<Dorvatro.Card> cardList, UnityAction actionOK, bool isLevelMax)
        {
            long currentLeaf = UserService.User.leaf;
            // E.g. 500 leaf with a cost of 120 shows 500 before and 380 after.
            long afterLeaf = currentLeaf - useLeaf;

            fragmentObj.SetActive(false);
            beforeLeafText.text = currentLeaf.ToString("#,0");
            afterLeafText.text = afterLeaf.ToString("#,0");

            titleText.text = Localization.ResolveLabel(ref localizeText, "Member/LabelCardTrainingCheckListTitle");
            noticeText.text = Localization.ResolveLabel(ref localizeText, "Member/LabelCardTrainingCheckListNotice");


            InitializeDialog( cardList, actionOK );

            // Must follow InitializeDialog, which hides the level-max notice on every opening; in
            // the other order the notice would be hidden again.
            if( isLevelMax )
            {
                levelMaxNoticeObj.SetActive(true);
            }
        }

        private void InitializeDialog (List<Dorvatro.Card> cardList, UnityAction actionOK)
        {
            Initialize();
            groupControllerList.Clear();

            // Resets the content's local y to 0 before the groups are added.
            Vector3 localPos = content.localPosition;
            localPos.y = 0f;
            content.localPosition = localPos;

            // group分け
            var rarityGroup = new Dictionary<long, List<Dorvatro.Card>>();
            // Cards are bucketed by master rarity and keep their input order inside each bucket.
            foreach( Dorvatro.Card card in cardList )
            {
                Quanonia.Card cardMaster = MasterUtil.GetCardMaster(card);
                long rarity = cardMaster.rarity;
                if( rarityGroup.ContainsKey(rarity) == false )
                {
                    rarityGroup[rarity] = new List<Dorvatro.Card>();
                }
                rarityGroup[rarity].Add(card);
            }

            // レア度順にソートして生成
            var orderdGroup = rarityGroup.OrderByDescending(group => group.Key);
            foreach( var group in orderdGroup )
            {
                // One prefab instance per rarity, parented under content and filled with that
                // rarity's cards.
                CardRarityGroupController groupController = Instantiate(cardRarityGroupPrefab, content.transform).GetComponent<CardRarityGroupController>();
                groupController.InitializeList(group.Key, group.Value);
                groupControllerList.Add(groupController);
            }

            // actionOK is added before CloseDialog, so pressing yes runs the caller's action first
            // and then closes.
            if( actionOK != null )
            {
                buttonYes.onClick.AddListener(actionOK);
            }
            buttonYes.onClick.AddListener(CloseDialog);
            buttonCancel.onClick.AddListener(CloseDialog);

            // The rarity notice shows when any group's rarity is 3 or higher.
            rarityNoticeObj.SetActive(rarityGroup.Keys.Any(r => r >= 3L));

            // Hidden on every opening; InitializeTrainingDialog turns it back on afterwards when
            // its flag is set.
            levelMaxNoticeObj.SetActive(false);
            dialogWindowObj.SetActive(true);
            gameObject.SetActive(true);

            DialogManager.Instance.StartDialogAnimation(gameObject, null);

            // An earlier redirect is disposed first so repeated openings do not stack back-key
            // handlers.
            if( backKeyEvent != null )
            {
                backKeyEvent.Dispose();
                backKeyEvent = null;
            }
            if( buttonCancel != null )
            {
                backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(buttonCancel);
            }
        }

        /// <summary>
        /// All cleanup runs in the end-animation callback, so the window stays filled until the
        /// close animation finishes.
        /// </summary>
        public void CloseDialog()
        {
            DialogManager.Instance.EndDialogAnimation(gameObject, () =>
            {
                foreach( CardRarityGroupController groupController in groupControllerList )
                {
                    groupController.DeleateList();
                    Destroy(groupController.gameObject);
                }

                dialogWindowObj.SetActive(false);
                gameObject.SetActive(false);

                // InitializeDialog adds listeners on every opening, so they are removed here;
                // otherwise yes would also run the actions of earlier openings.
                buttonYes.onClick.RemoveAllListeners();
                buttonCancel.onClick.RemoveAllListeners();

                if( backKeyEvent != null )
                {
                    backKeyEvent.Dispose();
                    backKeyEvent = null;
                }
            });
        }
    }
}
