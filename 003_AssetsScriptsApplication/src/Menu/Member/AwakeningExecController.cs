/*
 * Runs the screen that awakens one user card. It reads the selected card id from the shared scene
 * model and shows the card's base thumbnail, its two branch thumbnails, and a meter of its
 * kirameki and tokimeki values. It switches between two panels. The Awakening panel checks
 * material items, level and stories and charges a leaf cost before handing off to the "awakening"
 * scene. The ItemUse panel lists EnhanceEvolution items whose use posts an enhance request and
 * refreshes the card. OnSetActive builds this state, and OnSetDeactive saves the card id and panel
 * to the model and tears down thumbnails, item nodes and texture requests.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Awakening;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Application.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Member
{
    public class AwakeningExecController : MemberControllerBase
    {

        /// <summary>
        /// Which of the two panels is visible. It is written to AwakingData.AwakeiningExecState on
        /// deactivation and passed back to ChangeState on activation.
        /// </summary>
        public enum State
        {
            Awakening,
            ItemUse,
        }

        /// <summary>
        /// Order id shared by all item icon requests of this screen. OnSetDeactive can then cancel
        /// pending loads and drop loaded textures in one step by this id.
        /// </summary>
        private const int LoadingOrderIdTexture = 20000;

        [SerializeField]
        private GameObject nodeAwakening;
        [SerializeField]
        private GameObject nodeItemUse;

        [SerializeField]
        private UIButton buttonChangeAwakening;

        [SerializeField]
        private UIButton buttonAwakening;
        [SerializeField]
        private UINumberText numberAwakeningCost;

        [SerializeField]
        private UIButton buttonAwakeningInvert;
        [SerializeField]
        private UINumberText numberAwakeningInvertCost;

        [SerializeField]
        private UINumberText numberLevel;
        [SerializeField]
        private UINumberText numberLevelCondition;
        [SerializeField]
        private UINumberText numberStory;
        [SerializeField]
        private UINumberText numberStoryCondition;

        /// <summary>
        /// Tint for met requirements on the level, story and material counts. colorNG below is the
        /// tint for unmet ones.
        /// </summary>
        [SerializeField]
        private Color colorOK;
        [SerializeField]
        private Color colorNG;

        [SerializeField]
        private Sprite spriteEnableButton;
        [SerializeField]
        private Sprite spriteDisenableButton;

        /// <summary>
        /// Detail window that is initialized with a material's master item when that material node
        /// is clicked.
        /// </summary>
        [SerializeField]
        private WindowAwakeningItemAreaController windowItemArea;

        [SerializeField]
        private AwakeningCardGroupController controllerAwakeningCardGroup;

        /// <summary>
        /// Parent objects for the meter and branch instances created in OnInitailize.
        /// </summary>
        [SerializeField]
        private GameObject objectAwakeningMeterBase;
        [SerializeField]
        private GameObject objectKiramekiBranchBase;
        [SerializeField]
        private GameObject objectTokimekiBranchBase;

        /// <summary>
        /// Parent under which UpdateCondition places the recipe material nodes.
        /// </summary>
        [SerializeField]
        private GameObject objectMaterialItemNodeBase;

        [SerializeField]
        private AwakeningUseItemGroupController controllerAwakeningUseItemGroup;

        [SerializeField]
        private GameObject prefabMaterialItemListNode;
        [SerializeField]
        private GameObject prefabAwakeningMeter;
        [SerializeField]
        private GameObject prefabKiramekiBranch;
        [SerializeField]
        private GameObject prefabTokimekiBranch;
        [SerializeField]
        private GameObject prefabAwakeningItemListNode;

        /// <summary>
        /// Current panel, assigned only through ChangeState.
        /// </summary>
        private State state;
        private CardInfo baseCardInfo;
        /// <summary>
        /// Nodes for the recipe's three materials at indexes 0, 1 and 2, in the order material1,
        /// material2, material3. They are built on the first UpdateCondition after setup is cleared
        /// and reused by index afterwards.
        /// </summary>
        private List<AwakeningItemNodeController> materialItemNodeList = new List<AwakeningItemNodeController>();
        /// <summary>
        /// Recipe for the card's current state. Its id is compared between UpdateCondition calls so
        /// that material icons are reloaded only when the recipe changed.
        /// </summary>
        private Quanonia.AwakeningReceipe receipe;
        private Quanonia.CardMaxLevel cardMaxLevel;
        /// <summary>
        /// Set once the item-use nodes have their callbacks and parent. It is reset on deactivation
        /// so the rebuilt list gets wired again on the next entry into ItemUse.
        /// </summary>
        private bool isSetupItem = false;
        /// <summary>
        /// False makes the next UpdateCondition instantiate new material nodes, and true makes it
        /// reuse materialItemNodeList by index. It is cleared on deactivation and when an item use
        /// changes whether kirameki is at least tokimeki.
        /// </summary>
        private bool isSetupCondition = false;
        /// <summary>
        /// The three condition flags are results of the last UpdateCondition.
        /// OnClickButtonAwakening reads them in the order item, level, story.
        /// </summary>
        private bool isConditionStory = false;
        private bool isConditionItem = false;
        private bool isConditionLevel = false;

        /// <summary>
        /// Thumbnails are created lazily by UpdateCard and released and nulled in OnSetDeactive, so
        /// each activation creates fresh ones.
        /// </summary>
        private CardThumbnailBaseController UnitThumbnailBase = null;
        private CardThumbnailBaseController UnitThumbnailTokimeki = null;
        private CardThumbnailBaseController UnitThumbnailKirameki = null;

        private GameObject loadingIconAwakeningCardGroupBase;
        private GameObject loadingIconAwakeningCardGroupKirameki;
        private GameObject loadingIconAwakeningCardGroupTokimeki;

        private GameObject instanceAwakeningMeter;
        private GameObject instanceKiramekiBranch;
        private GameObject instanceTokimekiBranch;
        /// <summary>
        /// One entry per EnhanceEvolution master item. RebuildItemList fills it on each activation,
        /// and OnSetDeactive destroys and clears it.
        /// </summary>
        private List<Menu.Common.CardDetailsStatusManager.ItemNode> awakeningItemList = new List<CardDetailsStatusManager.ItemNode>();
        private AwakeningMeterController controllerAwakeningMetar;
        private KiramekiBranchController controllerKiramekiBranch;
        private TokimekiBranchController controllerTokimekiBranch;

        /// <summary>
        /// Item whose use button was pressed last. UpdateRequestUseItem posts its master id.
        /// </summary>
        private Menu.Common.CardDetailsStatusManager.ItemNode selectUseItem = null;

        /// <summary>
        /// Creates the meter and both branch views once under their base objects. Unlike thumbnails
        /// and item nodes, OnSetDeactive does not destroy these instances, so they persist across
        /// activations.
        /// </summary>
        protected override void OnInitailize()
        {
            controllerAwakeningCardGroup.Initialize();

            instanceAwakeningMeter = Instantiate(prefabAwakeningMeter);
            instanceAwakeningMeter.SetActive(true);
            // Passing false to SetParent keeps the prefab's local position, rotation and scale
            // instead of preserving its world transform.
            instanceAwakeningMeter.transform.SetParent(objectAwakeningMeterBase.transform, false);
            controllerAwakeningMetar = instanceAwakeningMeter.GetComponent<AwakeningMeterController>();

            instanceKiramekiBranch = Instantiate(prefabKiramekiBranch);
            instanceKiramekiBranch.SetActive(true);
            instanceKiramekiBranch.transform.SetParent(objectKiramekiBranchBase.transform, false);
            controllerKiramekiBranch = instanceKiramekiBranch.GetComponent<KiramekiBranchController>();

            instanceTokimekiBranch = Instantiate(prefabTokimekiBranch);
            instanceTokimekiBranch.SetActive(true);
            instanceTokimekiBranch.transform.SetParent(objectTokimekiBranchBase.transform, false);
            controllerTokimekiBranch = instanceTokimekiBranch.GetComponent<TokimekiBranchController>();

            // This button is the way into ItemUse shown here. Going back is handled by the return
            // action that ChangeState registers when entering ItemUse.
            buttonChangeAwakening.onClick.AddListener(() =>
            {
                ChangeState(State.ItemUse);
            });

            buttonAwakening.onClick.AddListener(OnClickButtonAwakening);

        }

        /// <summary>
        /// Falls back to the card selection state when the model or its restore data is missing,
        /// when the id is zero or below, or when the id does not resolve to a user card.
        /// </summary>
        public override void OnSetActive()
        {
            if(MySceneModel == null || MySceneModel.AwakingData == null || MySceneModel.AwakingData.SelectCardId <= 0)
            {
                MemberSceneManager.Instance.ChangeState(SceneState.CardAwakening, false);
                return;
            }

            baseCardInfo = new CardInfo(UserService.GetCard(MySceneModel.AwakingData.SelectCardId));
            if (baseCardInfo.UserCard == null)
            {
                MemberSceneManager.Instance.ChangeState(SceneState.CardAwakening, false);
                return;
            }

            // Clears the flag that RequestChangeTraning sets to true before switching to training,
            // so arriving here consumes it.
            if(MySceneModel.TraningData != null)
            {
                MySceneModel.TraningData.IsReturnAwakeing = false;
            }

            MemberSceneManager.Instance.AddReturnAction(() =>
            {
                MemberSceneManager.Instance.ChangeState(SceneState.CardAwakening, false);
            });

            // Built before ChangeState because entering ItemUse wires and refreshes
            // awakeningItemList. It comes after the card check because DecideButotnItemNode reads
            // baseCardInfo.
            RebuildItemList();

            // Stale results from an earlier activation are discarded. If the restored panel is
            // ItemUse, these stay false until a switch to Awakening runs UpdateCondition.
            isConditionStory = false;
            isConditionItem = false;
            isConditionLevel = false;

            UpdateCard();

            ChangeState(MySceneModel.AwakingData.AwakeiningExecState);
        }

        /// <summary>
        /// Saves the card id and panel so OnSetActive can restore them, then destroys everything
        /// built during the activation.
        /// </summary>
        public override void OnSetDeactive()
        {
            if(MySceneModel.AwakingData == null)
            {
                // Restore data is created when missing so the id and state below have somewhere to
                // go.
                MySceneModel.AwakingData = new MemberAwakeningController.RestoreData();
            }

            // When activation bailed out before a card was loaded, the previously stored
            // SelectCardId is kept.
            if (baseCardInfo != null && baseCardInfo.UserCard != null)
            {
                MySceneModel.AwakingData.SelectCardId = baseCardInfo.UserCard.id;
            }
            MySceneModel.AwakingData.AwakeiningExecState = state;

            if (UnitThumbnailBase != null)
            {
                UnitThumbnailBase.Release();
                UnitThumbnailBase = null;
            }

            if (UnitThumbnailTokimeki != null)
            {
                UnitThumbnailTokimeki.Release();
                UnitThumbnailTokimeki = null;

            }

            if (UnitThumbnailKirameki != null)
            {
                UnitThumbnailKirameki.Release();
                UnitThumbnailKirameki = null;
            }

            // Material nodes are destroyed here. Because isSetupCondition is reset below, the next
            // UpdateCondition instantiates new ones instead of indexing this emptied list.
            foreach(var node in materialItemNodeList)
            {
                GameObject.Destroy(node.gameObject);
            }
            materialItemNodeList.Clear();

            // Both the scene object and its controller are destroyed. RebuildItemList creates the
            // next set.
            foreach (var node in awakeningItemList)
            {
                GameObject.Destroy(node.instance);
                node.controller.Destroy();
                node.controller = null;
            }
            awakeningItemList.Clear();

            // Pending requests are cancelled first, then loaded textures under this order id are
            // dropped. As a result, the IsExistLoadedData check in LoadAwakeningTexture starts
            // empty on the next activation.
            AsyncLoadingManager.Instance.ClearRequest(LoadingOrderIdTexture);
            AsyncLoadingManager.Instance.ClearLoadedData(LoadingOrderIdTexture);

            isSetupItem = false;

            isSetupCondition = false;

            base.OnSetDeactive();
        }

        /// <summary>
        /// Entering Awakening recomputes every requirement through UpdateCondition. Each entry into
        /// ItemUse registers a return action that switches back to Awakening, so going back from
        /// the item panel lands on the awakening panel.
        /// </summary>
        private void ChangeState(State nextState)
        {
            state = nextState;

            switch (state)
            {
                case State.Awakening:
                    
                    nodeAwakening.SetActive(true);
                    nodeItemUse.SetActive(false);
                    UpdateCondition();

                    break;

                case State.ItemUse:

                    nodeAwakening.SetActive(false);
                    nodeItemUse.SetActive(true);
                    UpdateItemUse();

                    MemberSceneManager.Instance.AddReturnAction(() =>
                    {
                        ChangeState(State.Awakening);
                    });


                    break;
            }
        }

        /// <summary>
        /// Creates each of the three thumbnails if it does not exist yet, parents it under the card
        /// group's anchor, and fills all three with the current user card. It then refreshes branch
        /// selection and the meter.
        /// </summary>
        private void UpdateCard() 
        {
            RectTransform transform = controllerAwakeningCardGroup.GetRectTransformLoadingBase();
            transform.gameObject.SetActive(true);

            if (UnitThumbnailBase == null)
            {
                UnitThumbnailBase = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character, AsyncLoadingManager.Option.None);
                UnitThumbnailBase.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
                UnitThumbnailBase.IconType = ThumbnailIconController.ThumbnailType.AwakeningBase;
                UnitThumbnailBase.gameObject.SetActive(true);
                UnitThumbnailBase.transform.SetParent(transform, false);
            }
            UnitThumbnailBase.SetCardData(baseCardInfo.UserCard, null);

            // The card is looked up again by id when pressed, so the detail view shows data
            // current at that moment.
            UnitThumbnailBase.AddOnLongPressAction((thumbnail) =>
            {
                MemberSceneManager.Instance.OpenCardDetail(UserService.GetCard(thumbnail.UserCard.id), thumbnail.MasterCard);
            });


            transform = controllerAwakeningCardGroup.GetRectTransformLoadingTokimeki();
            transform.gameObject.SetActive(true);

            if (UnitThumbnailTokimeki == null)
            {
                UnitThumbnailTokimeki = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.CharacterAwakeningTokimeki, AsyncLoadingManager.Option.None);
                UnitThumbnailTokimeki.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
                UnitThumbnailTokimeki.gameObject.SetActive(true);
                UnitThumbnailTokimeki.transform.SetParent(transform, false);
            }
            // The two branch thumbnails get a setup callback that may mark them unknown. Their
            // buttons are disabled, so they only display.
            UnitThumbnailTokimeki.SetCardData(baseCardInfo.UserCard, null, OnSetupPartTokimeki);
            UnitThumbnailTokimeki.EnableButton(false);

            transform = controllerAwakeningCardGroup.GetRectTransformLoadingKirameki();
            transform.gameObject.SetActive(true);

            if (UnitThumbnailKirameki == null)
            {
                UnitThumbnailKirameki = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.CharacterAwakeningKirameki, AsyncLoadingManager.Option.None);
                UnitThumbnailKirameki.SetTextureMaker(MemberSceneManager.Instance.TexMaker);
                UnitThumbnailKirameki.gameObject.SetActive(true);
                UnitThumbnailKirameki.transform.SetParent(transform, false);
            }
            UnitThumbnailKirameki.SetCardData(baseCardInfo.UserCard, null, OnSetupPartKirameki);
            UnitThumbnailKirameki.EnableButton(false);

            // The name term is set only when non-empty. Otherwise the card group keeps whatever
            // text it had.
            string cardName = MasterUtil.GetCardNameTerm(baseCardInfo.MasterCard);
            if (!string.IsNullOrEmpty(cardName))
            {
                controllerAwakeningCardGroup.SetCardNameTerm(cardName);
            }

            UpdateUnitCardAwakening();

            UpdateMater();
        }

        /// <summary>
        /// Marks the tokimeki icon unknown when the user has no book record for this master card or
        /// its tokimeki count is zero. OnSetupPartKirameki does the same with the kirameki count.
        /// </summary>
        private void OnSetupPartTokimeki(ThumbnailIconController thumbnailIcon)
        {
            var BookList = Assets.Scripts.Application.Service.UserService.GetBook(baseCardInfo.MasterCard.id);
            thumbnailIcon.EnableUnkown( BookList == null || BookList.tokimeki == 0);
        }
        private void OnSetupPartKirameki(ThumbnailIconController thumbnailIcon)
        {
            var BookList = Assets.Scripts.Application.Service.UserService.GetBook(baseCardInfo.MasterCard.id);
            thumbnailIcon.EnableUnkown( BookList == null || BookList.kirameki == 0);

        }

        /// <summary>
        /// Exactly one branch thumbnail is selectable: kirameki when awake_priority equals
        /// CardAwakening.Kirameki, and tokimeki for any other value. Both are then asked to shoot
        /// their textures again so the change shows.
        /// </summary>
        private void UpdateUnitCardAwakening()
        {
            if (baseCardInfo.UserCard.awake_priority == (long)CardAwakening.Kirameki)
            {
                UnitThumbnailKirameki.IconCondition.IsEnableSelect = true;
                UnitThumbnailTokimeki.IconCondition.IsEnableSelect = false;
            }
            else
            {
                UnitThumbnailKirameki.IconCondition.IsEnableSelect = false;
                UnitThumbnailTokimeki.IconCondition.IsEnableSelect = true;
            }

            UnitThumbnailKirameki.RequestTexutreShooting(0);
            UnitThumbnailTokimeki.RequestTexutreShooting(0);

        }

        /// <summary>
        /// The meter receives both values. Each branch view receives only its own value.
        /// </summary>
        private void UpdateMater()
        {
            controllerAwakeningMetar.SetBar(baseCardInfo.UserCard.kirameki, baseCardInfo.UserCard.tokimeki);

            controllerKiramekiBranch.SetKiramekiValue(baseCardInfo.UserCard.kirameki);
            controllerTokimekiBranch.SetTokimekiValue(baseCardInfo.UserCard.tokimeki);
        }

        /// <summary>
        /// Hides the item icon and places a loading icon half the item rect's height below the
        /// anchor. It then requests the icon bundle under LoadingOrderIdTexture, and the callback
        /// sets the texture, shows the image and destroys the loading icon. For a rect height of 80
        /// the loading icon sits at y = -40. Unlike LoadAwakeningTexture, it does not check for an
        /// already loaded texture first.
        /// </summary>
        private void LoadMaterialTexture(AwakeningItemNodeController itemNode) 
        {

            Action<string, string, AwakeningItemNodeController> itemIconLoadComplete = (dataPath, inDataName, node) =>
            {
                node.SetTextureItemIcon(AsyncLoadingManager.Instance.GetData<Texture2D>(dataPath, inDataName));
                itemNode.EnableItemIconRawImage(true);
                Destroy(node.ObjLoadingIcon);
            };

            var itemIconFileName = MasterUtil.GetItemIconFileName(itemNode.MaterItem);
            itemNode.ObjLoadingIcon = LoadingIcon.CreateLoadingIcon(itemNode.GetTransformItemIcon(), new Vector3(0.0f, -itemNode.GetItemRectTransform().sizeDelta.y / 2.0f, 0.0f));
            itemNode.EnableItemIconRawImage(false);
            // The icon file name is used both as the bundle path and as the asset name inside it.
            AsyncLoadingManager.Instance.Request(LoadingOrderIdTexture, AsyncLoadingManager.Category.AssetBundle, itemIconFileName, itemIconFileName, AsyncLoadingManager.Option.None, (req) =>
            {
                itemIconLoadComplete(req.dataPath, req.inDataName, itemNode);
            });
            
        }

        /// <summary>
        /// Recomputes the level, story, item and leaf conditions from the recipe for the card's
        /// current state, and updates the material nodes to match.
        /// </summary>
        private void UpdateCondition()
        {
            // Remembered before receipe is replaced. The reuse branch below then reloads icons
            // only for a changed recipe. A value of 0 stands for no previous recipe.
            long oldRecipeId = receipe != null ? receipe.id : 0;
            receipe = MasterUtil.GetAwakeningReceipe(baseCardInfo.UserCard, baseCardInfo.MasterCard);
            cardMaxLevel = MasterUtil.GetCardMaxLevel(baseCardInfo.UserCard);

            // レべルチェック
            numberLevel.Number = (int)baseCardInfo.UserCard.level;
            numberLevelCondition.Number = (int)cardMaxLevel.init_max_lv;
            // Level is compared with init_max_lv after both are cast to int. For example, level 40
            // against 50 gives false and a colorNG level.
            isConditionLevel = numberLevel.Number >= numberLevelCondition.Number;
            numberLevel.SetColor(isConditionLevel ? colorOK : colorNG);

            // 覚醒条件のストーリーリスト
            var CardAwakingForceStories = MasterUtil.GetStoryListFromCardId(baseCardInfo.MasterCard.id).FindAll(d => d.has_choice == 1 && d.awakening_type == 1);

            // 未開放のストーリー
            var CardAwakingForcesRemainings = CardAwakingForceStories.FindAll( d => ! StoryService.IsCardStoryChoiceOpenedCardId(d.id, baseCardInfo.UserCard.id ));

            // The story requirement counts this card's stories that have has_choice 1 and
            // awakening_type 1. Those whose choice is not opened for this user card remain, and
            // the requirement is met only when none remain. With 3 required and 1 remaining, the
            // display reads 2 of 3.
            isConditionStory = CardAwakingForcesRemainings.Count == 0;

            // 開放済みのストーリー
            numberStoryCondition.Number = CardAwakingForceStories.Count;
            numberStory.Number = CardAwakingForceStories.Count - CardAwakingForcesRemainings.Count;

            numberStory.SetColor(isConditionStory ? colorOK : colorNG);


            // Starts true and is combined with each material's result, so one missing or
            // insufficient material makes the whole recipe fail.
            isConditionItem = true;
            // Receives a material id, the required quantity and the slot index. On first setup it
            // appends a new node, so the three calls must run in slot order 0, 1, 2 to keep list
            // positions equal to slot indexes.
            Action<long, long, int> itemCondition = (id, quantity, idx) =>
            {
                AwakeningItemNodeController node = null;
                if (!isSetupCondition)
                {
                    // 覚醒アイテムプレハブ
                    var itemObject = GameObject.Instantiate(prefabMaterialItemListNode);
                    node = itemObject.GetComponent<AwakeningItemNodeController>();

                    // 覚醒レシピリストのアイテムを
                    node.MaterItem = MasterUtil.GetItemFromId(id);
                    
                    // 覚醒アイテムノードを配属
                    itemObject.transform.SetParent(objectMaterialItemNodeBase.transform, false);

                    // アイコンをロード
                    LoadMaterialTexture(node);

                    // 詳細ウィンドウボタン追加
                    node.SetButtonOnClick(() => 
                    {
                        windowItemArea.Initialize(node.MaterItem);
                    });

                    materialItemNodeList.Add(node);
                }
                else
                {
                    // Reuses the node at the slot's index. The item and icon are replaced only
                    // when the recipe id differs from the one before this call.
                    node = materialItemNodeList[idx];
                    if (oldRecipeId != receipe.id)
                    {
                        node.MaterItem = MasterUtil.GetItemFromId(id);
                        LoadMaterialTexture(node);
                    }
                }

                // An item the user has no record of is shown as 0 of the required amount and fails
                // the item condition.
                var itemData = UserService.StoredData.item.Find(d => d.item_id == id);
                if (itemData == null)
                {
                    node.SetItemNum(0, (int)quantity, colorOK, colorNG);
                    isConditionItem = false;
                    return;
                }

                // An earlier shortage cannot be undone by a later slot. For example, owning 5 of 3
                // after a failed slot still leaves the flag false.
                isConditionItem = itemData.quantity >= quantity && isConditionItem;
                node.SetItemNum((int)itemData.quantity, (int)quantity, colorOK, colorNG);
                

            };

            //　アイテムを追加
            itemCondition(receipe.material1, receipe.value1, 0);
            itemCondition(receipe.material2, receipe.value2, 1);
            itemCondition(receipe.material3, receipe.value3, 2);

            // 消費するＳＰを設定
            numberAwakeningCost.Number = (int)receipe.leaf;
            // Both cost texts get the same value because only one of the two buttons is visible at
            // a time.
            numberAwakeningInvertCost.Number = (int)receipe.leaf;

            // SPの所持数が足りない場合は反転表示
            if (receipe.leaf > UserService.StoredData.user.leaf)
            {
                // Only the inverted button is shown when the recipe's leaf exceeds the user's
                // leaf. An equal amount counts as enough: cost 100 with 100 owned keeps the normal
                // button.
                buttonAwakening.gameObject.SetActive(false);
                buttonAwakeningInvert.gameObject.SetActive(true);
            }
            else
            {
                buttonAwakening.gameObject.SetActive(true);
                buttonAwakeningInvert.gameObject.SetActive(false);
            }

             // Later calls take the reuse branch until deactivation or an item use clears this
             // flag.
             isSetupCondition = true;
        }

        /// <summary>
        /// Wires the buy and use callbacks and parents each node under the item group's content.
        /// isSetupItem limits this to once per activation, so re-entering ItemUse does not add the
        /// callbacks again.
        /// </summary>
        private void SetupItemUse()
        {
            if (!isSetupItem)
            {
                isSetupItem = true;

                foreach (var node in awakeningItemList)
                {
                    // 購入ボタンクリック時のアクション
                    node.controller.SetOnClickActionButtonBuy((transition) =>
                    {
                        // Buying leaves the member scene for the "menu" scene with the shop part
                        // as the jump argument, and stored data is saved on the way.
                        MemberSceneManager.Instance.IsDone = true;
                        MemberSceneManager.Instance.IsSaveStoredData = true;
                        MemberSceneManager.Instance.SetNextScene("menu", transition, false);
                        MemberSceneManager.Instance.SetJumpArg((object)MenuRoot.MenuParts.Shop);
                    });

                    // 使用ボタンクリック時のアクション
                    var clickNode = node;
                    // The use callback stores the pressed node as selectUseItem and opens a use
                    // dialog for quantity 1. Confirming the dialog starts UpdateRequestUseItem.
                    node.controller.SetOnClickActionButtonUse((transigion) =>
                    {
                        selectUseItem = clickNode;

                        // ダイアログ生成
                        Dialog.DialogManager.CreateAwakeningItemUseDialog(baseCardInfo.UserCard, selectUseItem.masterItem, clickNode.itemQuantity, 1, () =>
                        {
                            StartCoroutine(UpdateRequestUseItem());                         
                        });
                    });

                    LoadAwakeningTexture(node);
                    node.instance.transform.SetParent(controllerAwakeningUseItemGroup.GetTransformContent(), false);
                }
            }
        }

        /// <summary>
        /// Returns without touching the node when a texture for the same file is already loaded
        /// under this order id. Otherwise it shows a loading icon at the anchor's origin and hides
        /// the item icon until the callback sets the texture.
        /// </summary>
        private void LoadAwakeningTexture(Menu.Common.CardDetailsStatusManager.ItemNode itemNode)
        {
            Action<string, string, Menu.Common.CardDetailsStatusManager.ItemNode> itemIconLoadComplete = (dataPath, inDataName, node) =>
            {
                node.controller.SetTextureLoadingItemIcon(AsyncLoadingManager.Instance.GetData<Texture2D>(dataPath, inDataName));
                node.controller.EnableLoadingItemIcon(true);
                GameObject.Destroy(node.loadingIcon);
            };

            var itemIconFileName = MasterUtil.GetItemIconFileName(itemNode.masterItem);
            // 既に取得済みの画像の場合は読み込まない
            if (AsyncLoadingManager.Instance.IsExistLoadedData(LoadingOrderIdTexture, itemIconFileName))
            {
                return;
            }
            itemNode.loadingIcon = LoadingIcon.CreateLoadingIcon(itemNode.controller.GetTransformLoadingItemIcon(), Vector3.zero);
            itemNode.controller.EnableObjectLoadingItemIcon(true);
            itemNode.controller.EnableLoadingItemIcon(false);
            AsyncLoadingManager.Instance.Request(LoadingOrderIdTexture, AsyncLoadingManager.Category.AssetBundle, itemIconFileName, itemIconFileName, AsyncLoadingManager.Option.None, (req) =>
            {
                itemIconLoadComplete(req.dataPath, req.inDataName, itemNode);
            });
        }

        /// <summary>
        /// Setup comes first so that nodes are wired and parented before the refresh shows them.
        /// </summary>
        private void UpdateItemUse()
        {
            SetupItemUse();
            UpdateAwakeningItemList();
        }

        /// <summary>
        /// Recomputes each node's flags, hides all its buttons, then enables exactly one. An active
        /// node shows use if owned, otherwise buy if sold, otherwise inverted use. An inactive node
        /// shows inverted buy if sold, otherwise inverted use.
        /// </summary>
        private void UpdateAwakeningItemList()
        {
            foreach (var node in awakeningItemList)
            {
                DecideButotnItemNode(node);

                node.instance.SetActive(true);
                node.controller.SetItemName(node.itemName);
                node.controller.SetItemDescription(node.itemDescription);
                node.controller.EnableNewBadge(false);
                node.controller.AllButtonNotActive();
                node.controller.SetupTransitionAnimation(MemberSceneManager.Instance.BaseCamera.gameObject, MemberSceneManager.Instance.NodeRoot);
                // ボタンの表示
                if (node.isActive)
                {
                    if (node.isUse)
                    {
                        // 使用
                        node.controller.EnableButtonUse(true);
                    }
                    else if (node.isBuy)
                    {
                        // 購入
                        node.controller.EnableButtonBuy(true);
                    }
                    else
                    {
                        // 使えない
                        node.controller.EnableButtonInvertUse(true);
                    }
                }
                else
                {
                    if (node.isBuy)
                    {
                        // 購入
                        node.controller.EnableButtonInvertBuy(true);
                    }
                    else
                    {
                        // 使えない
                        node.controller.EnableButtonInvertUse(true);
                    }


                }

                // The quantity comes from DecideButotnItemNode and is 0 when the user owns none.
                node.controller.SetItemNum(node.itemQuantity);
            }
        }

        /// <summary>
        /// Creates one hidden node per EnhanceEvolution master item and computes its initial flags.
        /// UpdateAwakeningItemList shows the nodes later.
        /// </summary>
        private void RebuildItemList()
        {
            var masterItemList = MasterUtil.GetItemList(MasterUtil.ItemType.EnhanceEvolution);
            foreach (var masterItem in masterItemList)
            {
                var itemNode = new CardDetailsStatusManager.ItemNode();
                itemNode.itemName = masterItem.name;
                itemNode.itemDescription = masterItem.description;
                itemNode.masterItem = masterItem;
                itemNode.instance = Instantiate(prefabAwakeningItemListNode);
                itemNode.instance.SetActive(false);
                itemNode.controller = itemNode.instance.GetComponent<ItemListNodeController>();
                itemNode.controller.OnInitialize();

                DecideButotnItemNode(itemNode);

                awakeningItemList.Add(itemNode);
            }
            
        }

        /// <summary>
        /// isUse means owned with quantity above zero. isBuy means not usable and listed in the
        /// awakening diamond shop. isActive depends on the item's target_id (2 or 3) and on the
        /// card's kirameki and tokimeki values.
        /// </summary>
        private void DecideButotnItemNode(Menu.Common.CardDetailsStatusManager.ItemNode node)
        {
            var userItems = UserService.StoredData.item;
            var userCard = baseCardInfo.UserCard;
            // Read and parsed on every call. int.Parse throws FormatException if the constant is
            // not an integer.
            var AwakingValueLimit = int.Parse(MasterUtil.GetConstantValue("card_awakening_value_limit"));

            var item = userItems.Find(d => d.item_id == node.masterItem.id);
            var buyItem = MasterUtil.GetAwakeningDiamondShopItemList().Find(d => d.id == node.masterItem.id);

            // 使用
            node.isUse = item != null && item.quantity > 0;

            // 購入
            node.isBuy = !node.isUse && buyItem != null;

            node.isActive = false;

            node.itemQuantity = item != null ? item.quantity : 0;

            // When the two values are equal, each target is active while its value is below the
            // limit. Both at 4 with a limit of 5 activates targets 2 and 3, while both at 5
            // activates neither.
            if (userCard.tokimeki == userCard.kirameki)
            {
                if ((node.masterItem.target_id == 2 && userCard.kirameki < AwakingValueLimit) ||
                    (node.masterItem.target_id == 3 && userCard.tokimeki < AwakingValueLimit))
                {
                    node.isActive = true;
                }
            }
            else
            {
                // When they differ, only the lower value's target is active. Kirameki 2 with
                // tokimeki 4 activates target 2 only, and kirameki 4 with tokimeki 2 activates
                // target 3 only.
                if ((node.masterItem.target_id == 2 && userCard.kirameki < userCard.tokimeki) ||
                    (node.masterItem.target_id == 3 && userCard.kirameki > userCard.tokimeki))
                {
                    node.isActive = true;
                }
            }
        }

        /// <summary>
        /// Posts one use of the selected item with header and footer masked. It then reloads the
        /// card by id and refreshes the base thumbnail, branch selection, meter and item list.
        /// </summary>
        private IEnumerator UpdateRequestUseItem()
        {
            // Records whether kirameki was at least tokimeki before the use. If that ordering
            // changes, the material nodes are destroyed and setup is cleared. For example, 3 and 3
            // (true) becoming 3 and 4 (false) triggers this, so the next UpdateCondition builds
            // new nodes.
            bool check = baseCardInfo.UserCard.kirameki >= baseCardInfo.UserCard.tokimeki;
            SharedInteractableMask.MaskOn(InteractableMask.HeaderAndFooter);
            yield return CardService.RequestPostEnhanceAwake(baseCardInfo.UserCard.id, selectUseItem.masterItem.id, 1);
            SharedInteractableMask.MaskOff(InteractableMask.HeaderAndFooter);

            // Reloaded through the model's SelectCardId, which OnSetActive used to load this card.
            baseCardInfo.Set(UserService.GetCard(MySceneModel.AwakingData.SelectCardId));

            UnitThumbnailBase.SetCardData(baseCardInfo.UserCard, null);


            UpdateUnitCardAwakening();
            UpdateMater();

            UpdateAwakeningItemList();


            if (check != (baseCardInfo.UserCard.kirameki >= baseCardInfo.UserCard.tokimeki))
            {
                foreach (var node in materialItemNodeList)
                {
                    GameObject.Destroy(node.gameObject);
                }
                materialItemNodeList.Clear();
                isSetupCondition = false;
            }
        }

        /// <summary>
        /// Checks the requirements in the fixed order item, level, story and reports only the first
        /// unmet one. Items get a plain dialog, level offers training, and story offers the card
        /// detail. When all are met, it asks for confirmation naming the card before
        /// RequestAwakining.
        /// </summary>
        private void OnClickButtonAwakening()
        {
            if (!isConditionItem)
            {
                ConfirmationDialog dialog = DialogManager.CreateOkDialog(
                    "Member/LabelCardAwakeningConditionTitle",
                    "Member/LabelCardAwakeningConditionItem",
                    "Member/LabelCardAwakeningConditionClose",
                    null,
                    true,
                    InteractableMask.Default);

                // Routes the back key to the dialog. AddTo ties that subscription to this
                // component's lifetime.
                BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
            }
            else if (!isConditionLevel)
            {
                ConfirmationDialog dialog = DialogManager.CreateYesNoDialog(
                "Member/LabelCardAwakeningConditionTitle",
                "Member/LabelCardAwakeningConditionLevel",
                "Member/LabelTraining",
                "Member/LabelCardAwakeningConditionClose",
                () =>
                {
                    RequestChangeTraning();
                },
                null,
                InteractableMask.Default
                );

                BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
            }
            else if (!isConditionStory)
            {
                ConfirmationDialog dialog = DialogManager.CreateYesNoDialog(
                "Member/LabelCardAwakeningConditionTitle",
                "Member/LabelCardAwakeningConditionStory",
                "Member/LabelCardDetails",
                "Member/LabelCardAwakeningConditionClose",
                () =>
                {
                    RequesCardStory();
                },
                null,
                InteractableMask.Default);

                BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
            }
            else
            {
                // The message key is the Tokimeki label when awake_priority is Kirameki and the
                // Kirameki label otherwise.
                ConfirmationDialog dialog = DialogManager.CreateYesNoDialog(
                "Member/LabelCardAwakeningExecTitle",
                baseCardInfo.UserCard.awake_priority == (long)CardAwakening.Kirameki ? "Member/LabelCardAwakeningExecTokimeki" : "Member/LabelCardAwakeningExecKirameki",
                "Dialog/LabelYesButton",
                "Dialog/LabelNoButton",
                () =>
                {
                    RequestAwakining();
                },
                null,
                InteractableMask.Default);

                dialog.AddTextAreaDetailInfo(baseCardInfo.MasterCard.name);

                BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
            }
        }

        private void RequesCardStory()
        {
            MemberSceneManager.Instance.OpenCardDetail(baseCardInfo.UserCard, baseCardInfo.MasterCard);
        }
        /// <summary>
        /// If any of the three training tutorials is both incomplete and executable, it shows a
        /// tutorial notice and enters training with only the return flag set. Otherwise it enters
        /// training directly with this card as base in MaterialSelect. Both paths set
        /// IsReturnAwakeing, which OnSetActive clears on coming back.
        /// </summary>
        private void RequestChangeTraning()
        {
            var funcTutorials = new List<Quanonia.FuncTutorial>()
            {
                MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training01),
                MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training02),
                MasterUtil.GetFuncTutorialByTitle(MasterUtil.FuncTutorialTitle.Training03),
            };
            var isNecessaryFuncTutorial = false;

            foreach (var funcTutorial in funcTutorials)
            {
                if (FuncTutorialService.IsComplete(funcTutorial.id))
                {
                    continue;
                }

                if (FuncTutorialService.CanExecutable(funcTutorial))
                {
                    isNecessaryFuncTutorial = true;
                }
            }

            if (isNecessaryFuncTutorial)
            {
                ConfirmationDialog dialog = DialogManager.CreateOkDialog(
                    "Dialog/LabelTutorialConfirmationTitle",
                    "Dialog/LabelTraningTutorialText",
                    "Dialog.LabelOkButton",
                    () =>
                    {
                        MySceneModel.TraningData = new MemberTraningController.RestoreData();
                        MySceneModel.TraningData.IsReturnAwakeing = true;
                        MemberSceneManager.Instance.ChangeState(SceneState.CardTraning, false);
                    },
                    true,
                    InteractableMask.Default);

                BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
            }
            else
            {
                MySceneModel.TraningData = new MemberTraningController.RestoreData();
                MySceneModel.TraningData.BaseCardId = baseCardInfo.UserCard.id;
                MySceneModel.TraningData.ControllerState = MemberTraningController.State.MaterialSelect;
                MySceneModel.TraningData.IsReturnAwakeing = true;
                MemberSceneManager.Instance.ChangeState(SceneState.CardTraning, false);
            }
        }
        /// <summary>
        /// Runs StartAwakeining through the back key helper, which ignores clicks while the
        /// coroutine is running. AddTo binds the helper to this component.
        /// </summary>
        private void RequestAwakining()
        {
            StartCoroutine(
                BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(
                    () =>
                    {
                        return StartAwakeining();
                    })
                .AddTo(this));
        }

        /// <summary>
        /// Captures score, master property and max level before posting the awakening. It then
        /// builds the awakening scene's argument from the card data after the post and switches to
        /// that scene.
        /// </summary>
        private IEnumerator StartAwakeining()
        {
            var arg = new AwakeningSceneManager.AwakeningParame();

            long scoreBefore = MasterUtil.GetScoreFromUserCard(baseCardInfo.UserCard);
            Quanonia.CardProperty masterPropertyBefore = baseCardInfo.MasterProperty;

            arg.maxLevelBefore = MasterUtil.GetCardMaxLevel(baseCardInfo.UserCard, baseCardInfo.MasterCard);

            yield return CardService.RequestPostAwake(baseCardInfo.UserCard.id, (int)baseCardInfo.UserCard.awake_priority);

            SharedInteractableMask.MaskOff(InteractableMask.HeaderAndFooter);

            // Without a result it returns to card selection and does not change scene.
            if (CardService.AwakeResult == null)
            {
                MemberSceneManager.Instance.ChangeState(SceneState.CardAwakening, false);
                yield break;
            }

            bool isDLIndicator = false;

            // Both the before and after card images at size M are considered. Any not yet
            // downloaded are requested under order id int.MinValue with the next-scene and
            // indicator options.
            var filenames = new string[]
            {
                MasterUtil.GetCardFileName(CardSize.M, baseCardInfo.UserCard, (CardResourceIndex)CardService.AwakeResult.before_resource_idx),
                MasterUtil.GetCardFileName(CardSize.M, baseCardInfo.UserCard, (CardResourceIndex)CardService.AwakeResult.after_resource_idx),
            };
            var option = AsyncLoadingManager.Option.NextScene | AsyncLoadingManager.Option.AddDLIndicator;
            foreach (var filename in filenames)
            {
                if (Storage.Instance.IsDownloaded(filename))
                {
                    continue;
                }
                AsyncLoadingManager.Instance.Request(int.MinValue, AsyncLoadingManager.Category.AssetBundle, filename, filename, option);
                isDLIndicator = true;
            }

            // The download indicator appears only when at least one image was requested. The
            // coroutine then waits until it reports finished, and masks input while waiting.
            if (isDLIndicator)
            {
                DLIndicatorManager.Create();
                DLIndicatorManager.Instance.Open(false, false, LoadingBarGroupController.DispMode.Downloading, true);
                SharedInteractableMask.MaskOn(InteractableMask.DLIndicator);

                yield return new WaitUntil(DLIndicatorManager.Instance.IsFinish);

                SharedInteractableMask.MaskOff(InteractableMask.DLIndicator);
                DLIndicatorManager.Instance.Close();
                DLIndicatorManager.Destroy();
            }

            MySceneModel.SceneState = SceneState.CardAwakening;

            Dorvatro.Card userCardAfter = UserService.GetCard(baseCardInfo.UserCard.id);
            Quanonia.CardProperty masterPropertyAfter = MasterUtil.GetCardProperty(userCardAfter);

            arg.card = userCardAfter;
            // Taken from the priority that was posted, read from the card data captured before the
            // request.
            arg.cardAwakening = (CardAwakening)baseCardInfo.UserCard.awake_priority;
            arg.maxLevelAfter = MasterUtil.GetCardMaxLevel(userCardAfter, baseCardInfo.MasterCard);

            // スコアを設定
            arg.score = MasterUtil.GetScoreFromUserCard(userCardAfter);
            // The score gain is after minus before. For example, 1200 after and 1000 before gives
            // 200.
            arg.scorePlus = arg.score - scoreBefore;

            // 覚醒で解放されたスキルスロットは１つだけ設定する
            if (masterPropertyBefore.passive_skill_growth_id_no1 == 0 && masterPropertyAfter.passive_skill_growth_id_no1 != 0)
            {
                // Only one newly filled slot is reported. Slot 1 is reported when its growth id
                // went from 0 to non-zero, otherwise slot 2 under the same test. If both changed,
                // slot 1 is chosen.
                arg.isAddBonusSkill = true;
                arg.addBonusSkillSlotNo = 1;
            }
            else if (masterPropertyBefore.passive_skill_growth_id_no2 == 0 && masterPropertyAfter.passive_skill_growth_id_no2 != 0)
            {
                arg.isAddBonusSkill = true;
                arg.addBonusSkillSlotNo = 2;
            }

            MenuResourceManager.Instance.OnUpdateActiveUnit();

            // IsDone is set only after the next scene and its argument are in place.
            MemberSceneManager.Instance.IsSaveStoredData = true;
            MemberSceneManager.Instance.SetNextScene("awakening", null, false);
            MemberSceneManager.Instance.SetJumpArg(arg);
            MemberSceneManager.Instance.IsDone = true;
            
        }
    }
}
