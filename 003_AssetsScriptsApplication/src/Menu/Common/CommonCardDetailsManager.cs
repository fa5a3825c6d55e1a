/*
 * Shows a full-screen details view for one user card. Create copies a prefab that carries this
 * component and stores it as the static instance. Open then fetches the latest card data, builds
 * the UI pieces from serialized prefabs and starts a CardDetailsStatusManager beside them. It
 * registers enter and exit handlers for each State on a StateMachine that Update steps every
 * frame. The medium and large card images load asynchronously under two separate loading groups,
 * so each can be cancelled or freed on its own. RestoreData carries state and pages out when
 * leaving for adventure play and back in on the next Open. Close tears down loaded data, spawned
 * objects and the status manager, while the static Destroy only clears the instance, so callers
 * run both.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Util;
using Quanonia;
using Dorvatro;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Common
{
    public class CommonCardDetailsManager : MonoBehaviour
    {
        /// <summary>
        /// Group keys for AsyncLoadingManager, which let ClearRequest and ClearLoadedData act on
        /// the medium image or the large image without touching the other.
        /// </summary>
        private const Int32 LoadingGroupNormalPicture = 30000;
        private const Int32 LoadingGroupLargePicture = 30001;

        /// <summary>
        /// Set by Create and cleared by Destroy; Update steps the state machine only while this is
        /// non-null.
        /// </summary>
        private static CommonCardDetailsManager instance;

        // clone にアタッチする
        private static GameObject clone;

        [SerializeField]
        private GameObject objectRoot;

        [SerializeField]
        private GameObject cameraBase;

        [SerializeField]
        private Canvas canvas;

        [SerializeField]
        private GameObject prefabBgGenericBlue;
        [SerializeField]
        private GameObject prefabCardDetailsTotalGroup;
        [SerializeField]
        private GameObject prefabPhotoCardLargeNode;
        [SerializeField]
        private GameObject prefabBottonmReturnBtn;

        private GameObject instantBgGenericBlue;
        private GameObject instantCardDetailsTotalGroup;
        private GameObject instantPhotoCardLargeNode;
        private GameObject instantBottomReturnBtn;

        private CardDetailsTotalGroupController controllerCardDetails;
        private PhotoCardLargeNodeController controllerPhotoCardLarge;
        private BottomReturnBtnController controllerBottomReturnBtn;

        /// <summary>
        /// Refreshed from UserService in Open and after a picture change; the protect flag is also
        /// flipped locally once the protect or unprotect request completes.
        /// </summary>
        private Dorvatro.Card userCardData;

        /// <summary>
        /// Exit callbacks supplied to Open; each may be null and is checked before it is invoked.
        /// </summary>
        private Action actionExitSceneForPlayAdventure;
        private Action<bool> actionExitSceneForTraning;
        private Action<bool> actionExitSceneForAwakening;

        /// <summary>
        /// Spinners parented under the image areas; each is shown when its load starts and hidden
        /// in the load callback.
        /// </summary>
        private GameObject loadinIconNormalPictue;
        private GameObject loadinIconLargePicture;

        private Assets.Scripts.Application.Util.StateMachine stateMachine = new Assets.Scripts.Application.Util.StateMachine();

        /// <summary>
        /// Status page that was showing before CardStory was entered, so leaving CardStory can
        /// switch back to it; it is also written into RestoreData.
        /// </summary>
        private CardDetailsStatusManager.Page prevStatusPage;

        /// <summary>
        /// The awakening button is offered only when the card has no awakening yet and its status
        /// allows awakening.
        /// </summary>
        private bool isEnableAwakeing;

        /// <summary>
        /// Holds the caller's RestoreData object, so MakeRestoreData writes straight into the
        /// caller's copy.
        /// </summary>
        private RestoreData restoreData;

        /// <summary>
        /// These values double as the integer state IDs registered with the state machine.
        /// </summary>
        public enum State
        {
            None = 0,
            Top,
            DispLargeCard,
            Protect,
            CardStory,
            PassiveSkillDetails,
            VoiceDialog,
            PhotoDialog,
        }

        /// <summary>
        /// Stored as plain ints so it can outlive this view. isEnable is one-shot: Open reads the
        /// values once and clears the flag.
        /// </summary>
        public class RestoreData
        {
            public Boolean isEnable = false;

            public Int32 state = 0;

            public Int32 page = 0;

            public Int32 prevStatusPage = 0;

            public CardDetailsStatusManager.RestoreData cardDetailsStatusRestoreData = new CardDetailsStatusManager.RestoreData();
        }

        public static CommonCardDetailsManager Instance
        {
            get { return instance; }
        }

        public Dorvatro.Card UserCard
        {
            get
            {
                return userCardData;
            }
        }

        /// <summary>
        /// Logs and returns without creating anything if the resource manager or its details prefab
        /// is missing, leaving Instance as it was.
        /// </summary>
        public static void Create()
        {
            if (MenuResourceManager.Instance == null)
            {
                Debug.LogError("MenuResourceManager.Instance null...");
                return;
            }

            if (MenuResourceManager.Instance.cardDetailsOrg == null)
            {
                Debug.LogError("MenuResouceManager.Instance.cardDetailsOrg null...");
                return;
            }

            clone = Instantiate(MenuResourceManager.Instance.cardDetailsOrg);
            instance = clone.GetComponent<CommonCardDetailsManager>();
        }

        /// <summary>
        /// Only drops the static reference; the cloned object itself is destroyed by
        /// DestroyInstance inside Close.
        /// </summary>
        public static void Destroy()
        {
            instance = null;
        }

        public void Open(
                Dorvatro.Card userCard,
                ref RestoreData a_restoreData, 
                Action a_actionExitSceneForPlayAdventure = null,
                Action<bool> a_actionExitSceneForTraning = null,
                Action<bool> a_actionExitSceneForAwakening = null,
                ManagerBase parentScene = null)
        {
            // Defaults are the Top state and the Parameter tab unless the restore data is flagged.
            State defState = State.Top;
            CardDetailsStatusManager.Page defPage = CardDetailsStatusManager.Page.Parameter;
            restoreData = a_restoreData;
            if (restoreData.isEnable)
            {
                defState = (State)restoreData.state;
                defPage = (CardDetailsStatusManager.Page)restoreData.page;
                prevStatusPage = (CardDetailsStatusManager.Page)restoreData.prevStatusPage;
                // Clearing the flag means a later Open with the same object starts fresh at Top
                // unless the data is flagged again.
                restoreData.isEnable = false;
            }

            // Reloads the card by id so the view uses the user service's current record rather
            // than the passed object.
            userCardData = UserService.GetCard(userCard.id);

            actionExitSceneForPlayAdventure = a_actionExitSceneForPlayAdventure;
            actionExitSceneForTraning = a_actionExitSceneForTraning;
            actionExitSceneForAwakening = a_actionExitSceneForAwakening;

            // すでに一度見ている『カード』ならば既読にする
            CardDetailsOpendManager.SetOpened(userCardData);

            // Prefabをインスタンス化
            InstantiatePrefab();
            // Later canvas children draw on top, so the parenting order sets layering: background
            // first, then whatever the status manager adds, then the return button, the details
            // group and the large photo node.
            instantBgGenericBlue.transform.SetParent(canvas.transform, false);

            CardDetailsStatusManager.Create();
            // The status manager always starts from Page.Parameter here; any restored page reaches
            // it through cardDetailsStatusRestoreData. SetActiveWindow lets it hide this manager's
            // details group and return button.
            CardDetailsStatusManager.Instance.Open(
                    userCardData,
                    controllerCardDetails.GetTransformStatus().anchoredPosition3D,
                    canvas.transform,
                    CardDetailsStatusManager.Page.Parameter,
                    ref restoreData.cardDetailsStatusRestoreData,
                    ExitSceneForPlayAdventure,
                    SetActiveWindow,
                    parentScene,
                    objectRoot,
                    cameraBase);

            instantBottomReturnBtn.transform.SetParent(canvas.transform, false);
            instantCardDetailsTotalGroup.transform.SetParent(canvas.transform, false);
            controllerPhotoCardLarge.SetParent(canvas.transform);
            controllerPhotoCardLarge.Initialize();

            // セットアップ
            controllerCardDetails.Initialize();


            // Picking a photo in the status window ends in ChangeMainPhoto, which posts the change
            // and reloads the medium image.
            CardDetailsStatusManager.Instance.RegisterOnClickPhotoDelegate(ChangeMainPhoto);

            CardStatus userCardStatus = MasterUtil.GetCardStatus(userCardData);

            controllerCardDetails.SetCardName(MasterUtil.GetCardNameInsertNewLine(userCardStatus.name));
            controllerPhotoCardLarge.SetCardName(userCardStatus.name);
            controllerPhotoCardLarge.SetRarity(userCardStatus.rarity, userCardStatus.awakening);

            LoadTextureNormalSize();

            controllerCardDetails.ChangeDispButtonLock(userCardData.protect != 0);
            controllerCardDetails.ChangeButtonActive(defPage, true);

            // Acts only while the large card is displayed; returning to the previous state runs
            // the DispLargeCard exit handler, which frees the large texture.
            controllerPhotoCardLarge.SetCloseAction(
            () =>
            {
                if (GetState() == State.DispLargeCard)
                {
                    stateMachine.SetNext(stateMachine.PreviousStateID);
                    Singleton<Assets.Scripts.Application.Cri.Sound>.Instance.Play(new Assets.Scripts.Application.Cri.Sound.PlayInfoSystemSe((int)Assets.Scripts.Application.Cri.Sound.SeId.Decide));
                    controllerPhotoCardLarge.Enable(false, PhotoCardLargeNodeController.ButtonType.Close);
                }
            });

            // In Top the whole view is closed and the instance cleared. CardStory goes back to
            // Top, and every other state ignores the button.
            controllerBottomReturnBtn.SetCloseAction(
            () =>
            {
                if (GetState() == State.Top)
                {
                    // 閉じる場合は、１度画面自体を閉じて、Resouceを削除するためにもう一度呼んでいる
                    Close();
                    Destroy();
                }
                else if (GetState() == State.CardStory)
                {
                    // キャラクターストーリー論理状態から戻る場合は、トップに戻る
                    stateMachine.SetNext((int)State.Top);
                }
            });


            // For example, a card with awakening None and isEnableAwakening true gets the
            // awakening button; an already awakened card never does.
            isEnableAwakeing = (userCardStatus.awakening == CardAwakening.None) && userCardStatus.isEnableAwakening;
            EnableButtonFlowJump(true);

            EnableWindow();

            stateMachine.Register((int)State.None, null);
            stateMachine.Register((int)State.Top, null);
            // Entering cancels leftover large-image requests before loading, so an older callback
            // cannot overwrite the new texture. Exiting clears the image, cancels and frees the
            // large group, and hides the node.
            stateMachine.Register((int)State.DispLargeCard, null, (a, b) =>
            {
                EnableDispLargeCard(true);

                // 他で残っているかもしれない通信を止める
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(LoadingGroupLargePicture);
                LoadTextureLargeSize();
            }, (c, n) =>
            {
                controllerPhotoCardLarge.SetImageLoadingPicture(null);

                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(LoadingGroupLargePicture);
                SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(LoadingGroupLargePicture);

                EnableDispLargeCard(false);
            });

            // Protect is transient: the coroutine toggles protection and switches straight back to
            // the previous state.
            stateMachine.Register((int)State.Protect, null,
            (b, c) =>
            {
                StartCoroutine(UpdateSettingCardProtect());
            }, null);

            stateMachine.Register((int)State.CardStory, null,
            (b, c) =>
            {
                // Protect and DispLargeCard are overlays that return to the state they came from,
                // so coming back from them must not re-switch the page or overwrite
                // prevStatusPage. When b is -1 the stored prevStatusPage, for example one set by
                // SettingOpenCardStory, is kept.
                if (b != (int)State.Protect && b != (int)State.DispLargeCard)
                {
                    if (b != -1)
                    {
                        prevStatusPage = CardDetailsStatusManager.Instance.GetCurrentPage();
                    }

                    CardDetailsStatusManager.Instance.ChangePage(CardDetailsStatusManager.Page.CardStory);
                    controllerCardDetails.EnableTabButtonGroup(false);
                    controllerCardDetails.EnableButtonCardStory(false);
                    EnableButtonFlowJump(false);
                }

                if (b == -1)
                {
                    controllerCardDetails.EnableTabButtonGroup(false);
                    controllerCardDetails.EnableButtonCardStory(false);
                    EnableButtonFlowJump(false);
                }
            }, (c, n) =>
            {
                // Leaving toward an overlay keeps the story page and the disabled buttons; any
                // other exit restores the earlier page and re-enables the tabs, story button and
                // flow-jump buttons.
                if (n != (int)State.Protect && n != (int)State.DispLargeCard)
                {
                    CardDetailsStatusManager.Instance.ChangePage(prevStatusPage);
                    controllerCardDetails.EnableTabButtonGroup(true);
                    controllerCardDetails.EnableButtonCardStory(true);
                    EnableButtonFlowJump(true);
                }
            });

            // The dialog states only lock the tab buttons while they are active and unlock them on
            // exit.
            stateMachine.Register((int)State.PassiveSkillDetails, null,
            (b, c) =>
            {
                controllerCardDetails.EnableTabButtonGroup(false);
            }, (c, n) =>
            {
                controllerCardDetails.EnableTabButtonGroup(true);
            });

            stateMachine.Register((int)State.VoiceDialog, null,
            (b, c) =>
            {
                // ダイアログでの再生中は、残りのボタンを非有効化する
                controllerCardDetails.EnableTabButtonGroup(false);
            }, (c, n) =>
            {
                controllerCardDetails.EnableTabButtonGroup(true);
            });

            stateMachine.Register((int)State.PhotoDialog, null,
            (b, c) =>
            {
                controllerCardDetails.EnableTabButtonGroup(false);
            }, (c, n) =>
            {
                controllerCardDetails.EnableTabButtonGroup(true);
            });


            // 遷移はここから('ω')ノ
            stateMachine.SetNext((int)defState);

            clone.SetActive(true);
        }

        /// <summary>
        /// The order matters: Exit runs the current state's exit handler while the controllers
        /// still exist, and the status manager is shut down last. The static instance is left set,
        /// so callers follow with Destroy.
        /// </summary>
        public void Close()
        {
            controllerBottomReturnBtn.Enable(false);
            controllerPhotoCardLarge.Destroy();
            stateMachine.Exit();

            DestroyInstance();

            CardDetailsStatusManager.Instance.Close();
            CardDetailsStatusManager.Destroy();
        }

        /// <summary>
        /// Prepares restore data so the next Open enters CardStory directly, with the status window
        /// on its story page showing the given story at scroll position 1; leaving the story then
        /// returns to the Parameter page.
        /// </summary>
        public void SettingOpenCardStory(ref RestoreData restoreData, Int64 disquanoNiaStoryID)
        {
            restoreData.isEnable = true;
            restoreData.state = (Int32)State.CardStory;
            restoreData.page = (Int32)CardDetailsStatusManager.Page.Parameter;
            restoreData.prevStatusPage = (Int32)CardDetailsStatusManager.Page.Parameter;

            CardDetailsStatusManager.RestoreData statusRestorData = restoreData.cardDetailsStatusRestoreData;
            statusRestorData.isEnable = true;
            statusRestorData.page = (Int32)CardDetailsStatusManager.Page.CardStory;
            statusRestorData.cardStoryScrollYPosition = 1;
            statusRestorData.dispCardStoryMasterID = disquanoNiaStoryID;
        }

        #region public method

        public State GetState()
        {
            return (State)stateMachine.StateID;
        }

        public State GetPreviousState()
        {
            return (State)stateMachine.PreviousStateID;
        }

        /// <summary>
        /// Only queues the transition; the handlers run when the state machine processes it.
        /// </summary>
        public void ChangeState(State state)
        {
            stateMachine.SetNext((int)state);
        }

        /** ステータスウィンドウ側の変更 **/
        public void ChangeStatusWindow(CardDetailsStatusManager.Page changePage)
        {
            if (CardDetailsStatusManager.Instance.GetCurrentPage() != changePage)
            {
                CardDetailsStatusManager.Instance.ChangePage(changePage);
            }
        }

        /** メインに表示する画像を変更する **/
        public void ChangeMainPhoto(CardResourceIndex resourceIndex)
        {
            // Despite its name, the overload started here posts a picture change, not a protection
            // change.
            StartCoroutine(UpdateSettingCardProtect(userCardData.id, resourceIndex));
        }

        /** APIを呼んで画像を変更する **/
        private IEnumerator UpdateSettingCardProtect(Int64 userCardID, CardResourceIndex resourceIndex)
        {
            yield return CardService.RequestPostChangePicture(userCardID, (int)resourceIndex);

            // The card is fetched again after the request so the reload below resolves the file
            // name from the changed record.
            userCardData = UserService.GetCard(userCardData.id);

            // 画像を変更したのでリロードする
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(LoadingGroupNormalPicture);
            LoadTextureNormalSize();

            // ユーザーデータが更新されたかもしれないので部隊画面を更新しておく
            SingletonBehaviour<MenuResourceManager>.Instance.OnUpdateActiveUnit();
        }
        #endregion


        /// <summary>
        /// Once the static instance is cleared, states stop advancing even if this object still
        /// exists.
        /// </summary>
        private void Update()
        {
            if (instance != null)
            {
                stateMachine.Update();
            }
        }

        /// <summary>
        /// 事前に用意したPrefabをInstantiateする
        /// </summary>

        private void InstantiatePrefab()
        {
            instantBgGenericBlue = Instantiate(prefabBgGenericBlue);
            instantBgGenericBlue.SetActive(true);
            instantCardDetailsTotalGroup = Instantiate(prefabCardDetailsTotalGroup);
            instantCardDetailsTotalGroup.SetActive(false);
            controllerCardDetails = instantCardDetailsTotalGroup.GetComponent<CardDetailsTotalGroupController>();

            instantPhotoCardLargeNode = Instantiate(prefabPhotoCardLargeNode);
            instantPhotoCardLargeNode.SetActive(false);
            controllerPhotoCardLarge = instantPhotoCardLargeNode.GetComponent<PhotoCardLargeNodeController>();
            controllerPhotoCardLarge.Initialize();

            instantBottomReturnBtn = Instantiate(prefabBottonmReturnBtn);
            instantBottomReturnBtn.SetActive(false);
            controllerBottomReturnBtn = instantBottomReturnBtn.GetComponent<BottomReturnBtnController>();

            // ローディングアイコン
            loadinIconNormalPictue = LoadingIcon.CreateLoadingIcon(controllerCardDetails.GetTransformImageLoadingPicture(), Vector3.zero);
            loadinIconNormalPictue.SetActive(false);
            loadinIconLargePicture = LoadingIcon.CreateLoadingIcon(controllerPhotoCardLarge.GetTransformImageLoadingPicture(), Vector3.zero);
            loadinIconLargePicture.SetActive(false);
        }

        /// <summary>
        /// Instance内で使用しているリソースを削除するメソッド
        /// </summary>
        private void DestroyInstance()
        {
            // ClearAllRequest cancels every pending request in the loading manager, not just this
            // view's two groups; the loaded data of both groups is then freed.
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearAllRequest();
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(LoadingGroupNormalPicture);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(LoadingGroupLargePicture);

            // Object.Destroy takes effect at the end of the frame, so detaching first removes the
            // spinners from the hierarchy at once.
            loadinIconNormalPictue.transform.SetParent(null, false);
            Destroy(loadinIconNormalPictue);
            loadinIconLargePicture.transform.SetParent(null, false);
            Destroy(loadinIconLargePicture);

            Destroy(instantBgGenericBlue);
            Destroy(instantCardDetailsTotalGroup);

            controllerCardDetails = null;

            // The clone is the object this component lives on, so the manager itself goes away at
            // the end of the frame.
            Destroy(clone);
        }

        /// <summary>
        /// 表示されている項目を表示する
        /// </summary>
        private void EnableWindow()
        {
            // The activeSelf guard keeps a repeated call from resetting the badges. Only the story
            // button can show a badge, with the unread count from the status manager.
            if (!instantCardDetailsTotalGroup.activeSelf)
            {
                instantCardDetailsTotalGroup.SetActive(true);
                controllerBottomReturnBtn.Enable(true);
                controllerCardDetails.EnableNewBadgeParameterButton(false);
                controllerCardDetails.EnableNewBadgePhotoButton(false);
                controllerCardDetails.EnableNewBadgeVoiceButton(false);

                int newBadgeNum = CardDetailsStatusManager.Instance.GetNumCardStoryNewBadge();
                controllerCardDetails.EnableNewBadgeCardStoryButton(newBadgeNum > 0, newBadgeNum);
            }
        }

        /// <summary>
        /// Enabling turns on the training button always, but the awakening button only per
        /// isEnableAwakeing; disabling turns both off.
        /// </summary>
        private void EnableButtonFlowJump(bool isEnable)
        {
            if (isEnable)
            {
                controllerCardDetails.EnableButtonTraining(true);
                controllerCardDetails.EnableButtonAwakening(isEnableAwakeing);
            }
            else
            {
                controllerCardDetails.EnableButtonTraining(false);
                controllerCardDetails.EnableButtonAwakening(false);
            }
        }

        private void EnableDispLargeCard( Boolean isEnable )
        {
            controllerPhotoCardLarge.Enable(isEnable, PhotoCardLargeNodeController.ButtonType.ZoomOut);
        }

        /// <summary>
        /// 保護を変更する
        /// </summary>
        /// <returns></returns>
        private IEnumerator UpdateSettingCardProtect()
        {
            // 先にブロックボタンを非表示にする
            controllerCardDetails.ChangeDispButtonLock(userCardData.protect != 1 ? true : false);
            
            // 遷移先を変更
            ChangeState(Instance.GetPreviousState());

            String[] ids = new String[1];
            ids[0] = userCardData.id.ToString();

            if ( userCardData.protect == 0 )
            {
                yield return CardService.RequestPostProtectCard( ids );
                userCardData.protect = 1;
            }
            else
            {
                yield return CardService.RequestPostUnProtectCard( ids );
                userCardData.protect = 0;
            }
        }

        /// <summary>
        /// Hides the image and rarity and shows the spinner, then requests the medium-size bundle.
        /// The callback sets the texture and shows the rarity with the awakening type read from
        /// userCardData as it is when the load finishes.
        /// </summary>
        public void LoadTextureNormalSize()
        {
            loadinIconNormalPictue.SetActive(true);
            controllerCardDetails.EnableRarity(false, 0);
            controllerCardDetails.EnableImageLoadingPicture(true);
            controllerCardDetails.EnableImageLoadingPictureRawImage(false);

            String cardFileName = MasterUtil.GetCardFileName(CardSize.M, userCardData);

            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(LoadingGroupNormalPicture, AsyncLoadingManager.Category.AssetBundle, cardFileName, cardFileName, AsyncLoadingManager.Option.None, (req) =>
            {
                controllerCardDetails.SetImageLoadingPicture(SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(cardFileName, cardFileName));
                loadinIconNormalPictue.SetActive(false);
                controllerCardDetails.EnableImageLoadingPictureRawImage(true);

                
                Dorvatro.Card userData = userCardData;
                Quanonia.Card masterData = MasterUtil.GetCardMaster(userData.card_id);
                CardProperty cardProperty = MasterUtil.GetCardProperty(userData);
                controllerCardDetails.EnableRarity(true, masterData.rarity, (CardAwakening)cardProperty.awakening_type);
                
            });
        }

        /// <summary>
        /// Same pattern for the large image under its own group, which the DispLargeCard exit
        /// handler cancels and frees.
        /// </summary>
        public void LoadTextureLargeSize()
        {
            loadinIconLargePicture.SetActive(true);
            controllerPhotoCardLarge.EnableCardLarge(true);
            controllerPhotoCardLarge.EnableCardLargeRawImage(false);

            String cardFileName = MasterUtil.GetCardFileName(CardSize.L, userCardData);

            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(LoadingGroupLargePicture, AsyncLoadingManager.Category.AssetBundle, cardFileName, cardFileName, AsyncLoadingManager.Option.None, (req) =>
            {
                controllerPhotoCardLarge.SetImageLoadingPicture(SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(cardFileName, cardFileName));
                controllerPhotoCardLarge.EnableCardLargeRawImage(true);
                controllerPhotoCardLarge.EnableRarity( true );
                loadinIconLargePicture.SetActive(false);
            });
        }

        #region ボタンコールバック

        public void ExitSceneForPlayAdventure()
        {
            // Restore data is saved before the callback so a later Open can resume the same state
            // and tab. Unlike the training and awakening exits, this view is not closed here.
            MakeRestoreData();
            if (actionExitSceneForPlayAdventure != null)
            {
                actionExitSceneForPlayAdventure();
            }
        }

        /// <summary>
        /// Runs the caller's callback, then closes the view and clears the static instance.
        /// </summary>
        public void ExitSceneForTraning(bool isTutorial)
        {
            if (actionExitSceneForTraning != null)
            {
                actionExitSceneForTraning(isTutorial);
            }
            Instance.Close();
            Destroy();
        }

        public void ExitSceneForAwakening(bool isTutorial)
        {
            if (actionExitSceneForAwakening != null)
            {
                actionExitSceneForAwakening(isTutorial);
            }
            Instance.Close();
            Destroy();
        }
        #endregion


        /// <summary>
        /// The status window may change only in Top; every other state returns false.
        /// </summary>
        public bool isChangeStatusWindow()
        {
            return stateMachine.StateID == (int)State.Top;
        }

        private void MakeRestoreData()
        {
            if (restoreData != null)
            {
                restoreData.state = stateMachine.StateID;
                // The tab to restore is taken from whichever button the details controller reports
                // as active.
                restoreData.page = (int)controllerCardDetails.GetActiveButton();
                restoreData.prevStatusPage = (int)prevStatusPage;
                restoreData.isEnable = true;
            }
        }

        /// <summary>
        /// Handed to the status manager so it can hide or show this manager's details group and
        /// return button together.
        /// </summary>
        private void SetActiveWindow(bool isActive)
        {
            instantCardDetailsTotalGroup.SetActive(isActive);
            instantBottomReturnBtn.SetActive(isActive);
        }
    }
}
