/*
 * Runs the member menu scene as one screen at a time. StartMember builds or restores a
 * MemberSceneModel, gives that one instance to all nine controllers, initializes them and
 * registers one state per SceneState; entering a state turns its screens on and leaving turns them
 * off. Update drives the state machine each frame, and ChangeState records the previous state and
 * switches at once. Card details open through CommonCardDetailsManager, and a coroutine waits for
 * it to close before returning to OldSceneSceneState. EndScene tears all this down and, if
 * IsSaveStoredData is set, hands the model to SetSceneArg so a later StartMember can restore it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Member.Common;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Util;
using Dorvatro;
using UnityEngine;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.ChibiCharacter;
using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.Member
{
    /// <summary>
    /// Other menu code reaches the active manager through the static Instance, which is set in
    /// Awake and cleared in OnDestroy.
    /// </summary>
    public class MemberSceneManager : ManagerBase
    {
        //静的にインスタンスを保持するための変数
        private static MemberSceneManager instance;

        //シーンの外見に関わる参照
        [SerializeField]
        Camera baseCamera = null;

        /// <summary>
        /// Each of these controllers is called directly in InitializeMember and by the Enable
        /// methods, so all of them must be assigned in the inspector.
        /// </summary>
        [SerializeField]
        private MemberTopMenuController memberMenu = null;
        [SerializeField]
        private MemberTopCardController memberTopCard = null;
        [SerializeField]
        private MemberCardListAllController memberCardListAll = null;
        [SerializeField]
        private MemberUnitEditController memberUnitEdit = null;
        [SerializeField]
        private MemberLeavingController memberLeaving = null;
        [SerializeField]
        private MemberTraningController memberTraning = null;
        [SerializeField]
        private MemberAwakeningController memberAwakening = null;
        [SerializeField]
        private AwakeningExecController awakeningExec = null;
        [SerializeField]
        private MemberCommonPartsController memberCommonParts = null;

        /// <summary>
        /// Passed as the second argument to CreateTextureMakerController when the scene
        /// initializes.
        /// </summary>
        [SerializeField]
        private int texMakerTexNum = 0;
        /// <summary>
        /// Cleared both when the scene initializes and when it ends, so names never carry over from
        /// one opening of the scene to the next.
        /// </summary>
        public List<string> LoadThumbnailTextureList = new List<string>();
        public int ThumbnailCardListStreamNextNum = 2;
        //サムネ切り取り用かつ試合会場やイベント報酬用に使用するためマネージャーを責ーン跨ぎにする可能性がある
        private TextureMakerController texMaker = null;

        //データの保持
        public MemberSceneModel MySceneModel { get; private set; }
        /// <summary>
        /// Set to true by the card detail close callback and by the new story dialog callback. When
        /// it is true, EndScene passes MySceneModel to SetSceneArg so the scene can be restored;
        /// otherwise the model is dropped.
        /// </summary>
        public bool IsSaveStoredData = false;

        //StateMachine
        StateMachine stateMachine = null;

        //戻る処理を行うか？　シーンのオープンとクローズの際はじめにリセットされるのでOpen時に外から操作させる
        public bool IsBack = false;

        /// <summary>
        /// Holds the cards queued by AddCardNewDispList. SetOpenCarNewDispList marks them as opened
        /// and empties the list, on entry to the top menu and at scene end.
        /// </summary>
        List<Card> cardNewDispList = new List<Card>();

        /// <summary>
        /// インスタンス作成
        /// </summary>
        private void Awake()
        {
            // If more than one manager wakes, the last one to run Awake becomes Instance.
            instance = this;
        }
        /// <summary>
        /// インスタンス削除
        /// </summary>
        private void OnDestroy()
        {
            instance = null;
        }

        void Update()
        {
            //状態の遷移
            if (stateMachine != null)
            {
                // The state machine is null before StartMember initializes the scene and after
                // EndScene, so Update does nothing outside that span.
                stateMachine.Update();
            }
        }
        //Utiltiy
        /// <summary>
        /// Cameraアクセス
        /// </summary>
        public Camera BaseCamera { get { return baseCamera; } }
        /// <summary>
        /// Null before Awake and after OnDestroy. Callers such as MemberTopCardController use it
        /// without a check, so they must run only while this manager is alive.
        /// </summary>
        public static MemberSceneManager Instance { get { return instance; } }
        public GameObject NodeRoot { get { return root; } }
        public TextureMakerController TexMaker { get { return texMaker; } }

        /// <summary>
        /// 外部からのシーン開始処理
        /// </summary>
        /// <param name="arg"></param>
        public void StartMember(MemberSceneModel arg)
        {
            // Without stored user data the scene is left uninitialized: MySceneModel, the state
            // machine and the texture maker all stay null.
            if (UserService.StoredData == null)
            {
                return;
            }
            InitializeMember(arg);
        }
        /// <summary>
        /// シーン終了時に呼ばれる
        /// </summary>
        /// <returns></returns>
        public override IEnumerator EndScene()
        {
            //StateMachineの後始末
            if (stateMachine != null)
            {
                // Exit runs before the reference is dropped. Nulling it afterwards stops Update
                // from driving the state machine again.
                stateMachine.Exit();
                stateMachine = null;
            }
            //データを保存するか？
            if (IsSaveStoredData)
            {
                // Must run before MySceneModel is set to null below, or the saved argument would
                // be lost.
                SetSceneArg(MySceneModel);
            }

            MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResourceAll();
            // Flushes any pending new-card flags, so cards queued since the last top menu visit
            // are still marked as opened.
            SetOpenCarNewDispList();
            // The texture maker is created only in InitializeMember, so this step depends on the
            // scene having been started.
            TexMaker.Release();
            LoadThumbnailTextureList.Clear();
            MySceneModel = null;

            return base.EndScene();
        }

        /// <summary>
        /// マネージャ内での初期化
        /// </summary>
        /// <param name="arg"></param>
        private void InitializeMember(MemberSceneModel arg)
        {
            //写真撮影用テクスチャ初期化
            LoadThumbnailTextureList.Clear();
            // The thumbnail resources are prepared first, then a texture maker named
            // "thumbnailicon" is created from them and initialized.
            MenuResourceManager.InitializeThumbnail();
            texMaker = MenuResourceManager.Instance.CreateTextureMakerController("thumbnailicon", texMakerTexNum);
            texMaker.Initialize();
            // A null argument starts a fresh model on the top menu. A passed model is reused as it
            // is, so its SceneState and every RestoreData it holds bring back the earlier screen.
            if (arg == null)
            {
                MySceneModel = new MemberSceneModel()
                {
                    //デフォルト
                    SceneState = SceneState.TopMenu
                };
            }
            else
            {
                //復元対象
                MySceneModel = arg;
            }
            //全コントローラにシーンモデルを設定する
            memberMenu.SetSceneModel(MySceneModel);
            // All controllers share one model instance, so values one of them writes, such as
            // DetaiCard or TraningData, are visible to the others and to this manager.
            memberTopCard.SetSceneModel(MySceneModel);
            memberCardListAll.SetSceneModel(MySceneModel);
            memberUnitEdit.SetSceneModel(MySceneModel);
            memberLeaving.SetSceneModel(MySceneModel);
            memberTraning.SetSceneModel(MySceneModel);
            memberAwakening.SetSceneModel(MySceneModel);
            awakeningExec.SetSceneModel(MySceneModel);
            memberCommonParts.SetSceneModel(MySceneModel);

            //全コントローラを初期化
            memberMenu.Initialize();
            // Initialize runs only after every controller has its model, so any controller's
            // Initialize can already read the shared model.
            memberTopCard.Initialize();
            memberCardListAll.Initialize();
            memberUnitEdit.Initialize();
            memberLeaving.Initialize();
            memberTraning.Initialize();
            memberAwakening.Initialize();
            awakeningExec.Initialize();
            memberCommonParts.Initialize();


            //初期化
            stateMachine = new StateMachine();
            //状態遷移初期化
            stateMachine.Register((int)SceneState.TopMenu, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableTopMenu, true);
            }, (c, n) =>
            {
                EnableTopMenu(false);
            });
            stateMachine.Register((int)SceneState.UnitEdit, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableUnitEdit, true);
            }, (c, n) =>
            {
                EnableUnitEdit(false);
            });

            stateMachine.Register((int)SceneState.CardList, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableCardList, true);
            }, (c, n) =>
            {
                EnableCardList(false);
            });
            stateMachine.Register((int)SceneState.CardTraning, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableCardTraning, true);
            }, (c, n) =>
            {
                EnableCardTraning(false);
            });

            stateMachine.Register((int)SceneState.CardAwakening, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableCardAwakening, true);
            }, (c, n) =>
            {
                EnableCardAwakening(false);
            });

            stateMachine.Register((int)SceneState.AwakeningExec, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableAwakeningExec, true);
            }, (c, n) =>
            {
                EnableAwakeningExec(false);
            });

            stateMachine.Register((int)SceneState.CardLeaving, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableCardLeaving, true);
            }, (c, n) =>
            {
                EnableCardLeaving(false);
            });

            stateMachine.Register((int)SceneState.CardDetail, null, (b, c) =>
            {
                StateMachineFirstFunc(EnableCardDetail, true);
            }, (c, n) =>
            {
                EnableCardDetail(false);
            });

            //次のステートを強制的に指定する
            stateMachine.SetNext((int)MySceneModel.SceneState);
            initialize = true;
        }

        public void StateMachineFirstFunc(Action<bool> callback, bool param)
        {
            // Runs only from state entry callbacks, so every entered state starts with IsBack
            // cleared.
            callback(param);
            //どっかに戻った後などは、戻る処理をキャンセルする
            IsBack = false;
        }

        /// <summary>
        /// トップメニューの有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableTopMenu(bool isEnable)
        {
            if (isEnable)
            {
                // Entering the top menu marks queued new cards as opened and hides both the common
                // parts and the header. Leaving it deactivates only the two top menu controllers.
                this.SetOpenCarNewDispList();
                EnableCommonPart(false);
                Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(false);
            }
            memberMenu.SetActive(isEnable);
            memberTopCard.SetActive(isEnable);
        }
        /// <summary>
        /// 編成の有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableUnitEdit(bool isEnable)
        {
            // Unit edit and card list show the common parts with the header hidden. Training,
            // awakening, awakening exec and leaving show both.
            if (isEnable) { EnableCommonPart(true); Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(false); }
            memberUnitEdit.SetActive(isEnable);
        }
        /// <summary>
        /// カードリストの有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableCardList(bool isEnable)
        {
            if (isEnable) { EnableCommonPart(true); Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(false); }
            memberCardListAll.SetActive(isEnable);
        }
        /// <summary>
        /// 育成の有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableCardTraning(bool isEnable)
        {
            if (isEnable) { EnableCommonPart(true); Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(true); }
            // Tutorial hook. If an observer is waiting, the training controller is handed to it
            // instead of being activated here, and the observer is cleared so only the first entry
            // is redirected. Leaving the state always deactivates the controller.
            if (isEnable && OnEnableCardTraning != null)
            {
                OnEnableCardTraning.OnNext(memberTraning);
                OnEnableCardTraning = null;
            }
            else
            {
                memberTraning.SetActive(isEnable);
            }
        }

        /// <summary>
        /// 覚醒の有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableCardAwakening(bool isEnable)
        {
            if (isEnable) { EnableCommonPart(true); Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(true); }
            // Works like the training hook: the first entry after OnEnableCardAwakening is set
            // passes memberAwakening to the observer and clears it.
            if (isEnable && OnEnableCardAwakening != null)
            {
                OnEnableCardAwakening.OnNext(memberAwakening);
                OnEnableCardAwakening = null;
            }
            else
            {
                memberAwakening.SetActive(isEnable);
            }
        }
        /// <summary>
        /// 報酬選択の有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableAwakeningExec(bool isEnable)
        {
            if (isEnable) { EnableCommonPart(true); Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(true); }
            awakeningExec.SetActive(isEnable);
        }
        /// <summary>
        /// 卒業の有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableCardLeaving(bool isEnable)
        {
            if (isEnable) { EnableCommonPart(true); Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(true); }
            memberLeaving.SetActive(isEnable);
        }

        /// <summary>
        /// 共通アイコンパーツの設定処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableCommonPart(bool isEnable)
        {
            // The return action is set again each time an enabling state is entered. With
            // bReturnBack the icon ends this scene through SetNextScene(null, null, true) and
            // stores the result in IsDone. Otherwise it goes back to TopMenu inside the scene.
            memberCommonParts.SetActive(isEnable);
            if (isEnable)
            {
                //前のシーンに戻るならシーンを破棄して前のシーンを再開
                if (MySceneModel.bReturnBack)
                {
                    memberCommonParts.SetReturnAction(() =>
                    {
                        //現在シーンの破棄
                        IsDone = SetNextScene(null, null, true);
                    });
                }
                //アイコンによって戻った場合はトップメニューに戻るように改変
                else
                {
                    memberCommonParts.SetReturnAction(() =>
                    {
                        ChangeState(SceneState.TopMenu);
                    });
                }
            }
        }

        public void AddReturnAction(Action action)
        {
            memberCommonParts.AddReturnAction(action);
        }

        /// <summary>
        /// 状態切り替え
        /// </summary>
        /// <param name="nextSceneState"></param>
        public void ChangeState(SceneState nextSceneState, bool isBack = false)
        {
            // The previous state is saved before it is overwritten. For example, going from
            // CardList to CardDetail stores CardList, and WaitDetail later returns there unless a
            // detail callback replaces it.
            MySceneModel.OldSceneSceneState = MySceneModel.SceneState;
            MySceneModel.SceneState = nextSceneState;
            //状態遷移
            stateMachine.SetNext((int)nextSceneState);
            // Update runs right away, so the old state's exit and the new state's entry both
            // happen inside this call.
            stateMachine.Update();
            // Set after Update on purpose: the new state's entry clears IsBack through
            // StateMachineFirstFunc, so assigning it here keeps the caller's value for the new
            // screen.
            IsBack = isBack;
        }

        /// <summary>
        /// カード詳細を開く
        /// </summary>
        /// <param name="card"></param>
        /// <param name="masterCard"></param>
        public void OpenCardDetail(Card card, Quanonia.Card masterCard)
        {
            if (card == null || masterCard == null)
            {
                return;
            }
            // Only master cards whose type is 0L open the detail. Any other type returns without
            // changing the model or the state.
            if (masterCard.type != 0L)
            {
                return;
            }
            // Stored before the state changes, because EnableCardDetail reads DetaiCard when the
            // CardDetail state is entered.
            MySceneModel.DetaiCard = card;
            ChangeState(SceneState.CardDetail);
        }

        /// <summary>
        /// カード詳細の有効化処理
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableCardDetail(bool isEnable)
        {
            if (isEnable)
            {
                EnableCommonPart(false);
                Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0, false), false);
                Assets.Scripts.Application.DesignPattern.SingletonBehaviour<MenuResourceManager>.Instance.SetEnableHeaderMenu(false);

                // Reuses an existing details manager and creates one only when none is present.
                if (CommonCardDetailsManager.Instance == null)
                {
                    CommonCardDetailsManager.Create();
                }
                // A nonzero StoryId makes the detail open on that card's story. It is reset to 0
                // so that entering the detail again does not reopen the story.
                if(MySceneModel.StoryId != 0)
                {
                    CommonCardDetailsManager.Instance.SettingOpenCardStory(ref MySceneModel.commonCardDetailsRestoreData, MySceneModel.StoryId);
                    MySceneModel.StoryId = 0;
                }
                // Open takes three callbacks. The first ends the scene and saves the model. The
                // second and third prepare the training or awakening restore data. Both of those
                // rewrite OldSceneSceneState, which WaitDetail uses as the screen to return to.
                CommonCardDetailsManager.Instance.Open(this.MySceneModel.DetaiCard, ref this.MySceneModel.commonCardDetailsRestoreData, () =>
                {
                    IsDone = true;
                    IsSaveStoredData = true;
                }, (isTutorial) =>
                {
                    if (MySceneModel.TraningData == null)
                    {
                        MySceneModel.TraningData = new MemberTraningController.RestoreData();
                    }

                    // In the tutorial, training restarts with no base card and no materials.
                    // Otherwise the state is reset only when the detail was not opened from
                    // training on this same card. For example, base card 5 opened from training
                    // keeps its materials, while card 7 becomes the new base with an empty
                    // material list.
                    if (isTutorial == true)
                    {
                        MySceneModel.TraningData.BaseCardId = 0;
                        MySceneModel.TraningData.MaterialCardIdList.Clear();
                        MySceneModel.OldSceneSceneState = SceneState.CardTraning;
                    }
                    else if ((MySceneModel.OldSceneSceneState != SceneState.CardTraning) || (MySceneModel.TraningData.BaseCardId != MySceneModel.DetaiCard.id))
                    {
                        MySceneModel.TraningData.BaseCardId = MySceneModel.DetaiCard.id;
                        MySceneModel.TraningData.ControllerState = MemberTraningController.State.MaterialSelect;
                        MySceneModel.TraningData.MaterialCardIdList.Clear();
                        MySceneModel.OldSceneSceneState = SceneState.CardTraning;
                    }
                }, (isTutorial) =>
                {
                    // Outside the tutorial, the return goes to AwakeningExec with this card
                    // selected. In the tutorial it goes to the CardAwakening list instead.
                    if (isTutorial == false)
                    {
                        MySceneModel.OldSceneSceneState = SceneState.AwakeningExec;
                        if (MySceneModel.AwakingData == null)
                        {
                            MySceneModel.AwakingData = new MemberAwakeningController.RestoreData();
                        }
                        MySceneModel.AwakingData.SelectCardId = MySceneModel.DetaiCard.id;
                    }
                    else
                    {
                        MySceneModel.OldSceneSceneState = SceneState.CardAwakening;
                    }
                }, this);

                // Does not block here; the coroutine performs the state change once the detail
                // window has gone.
                StartCoroutine(WaitDetail());
            }
        }

        /// <summary>
        /// Polls once per frame until no CommonCardDetailsManager instance exists, then switches to
        /// OldSceneSceneState. The do-while always waits at least one frame before its first check.
        /// </summary>
        private IEnumerator WaitDetail()
        {
            do
            {
                yield return null;
            }
            while (CommonCardDetailsManager.Instance != null);
            ChangeState(MySceneModel.OldSceneSceneState);
        }

        /// <summary>
        /// NewDispリストを設定
        /// </summary>
        /// <param name="card">Card card.</param>
        public void AddCardNewDispList(Card card)
        {
            // Skips cards already marked as opened, cards already queued, and cards whose uid is
            // 0. Everything else is queued until the next SetOpenCarNewDispList.
            if (CardDetailsOpendManager.IsOpend(card) == true ||
                cardNewDispList.Contains(card) == true || card.uid == 0)
            {
                return;
            }
            cardNewDispList.Add(card);
        }

        /// <summary>
        /// Set開いたフラグ
        /// </summary>
        public void SetOpenCarNewDispList()
        {
            foreach(Card tmp in cardNewDispList)
            {
                CardDetailsOpendManager.SetOpened(tmp);
            }
            cardNewDispList.Clear();
        }

        
#region チュートリアル用に処理を追加

        /// <summary>
        /// Tutorial observers that are used once. EnableCardTraning and EnableCardAwakening clear
        /// them after passing on the controller.
        /// </summary>
        public IObserver<IMemberControllerActivator> OnEnableCardTraning { get; set; }
        public IObserver<IMemberControllerActivator> OnEnableCardAwakening { get; set; }

        public void SetUnitEditTutorial(IObserver<UniRx.Unit> observer, long forceCenterId)
        {
            // The observer and the forced center card id are handed to the unit edit controller as
            // they are.
            memberUnitEdit.OnSetUnitOnce = observer;
            memberUnitEdit.ForceCenterId = forceCenterId;
        }

        public void SetTraningTutorialCard(long cardId1, long cardId2)
        {
            memberTraning.SetTutorialCard(cardId1, cardId2);
        }
        public void SetTraningTutorialCard(long cardId1, long cardId2, long cardId3)
        {
            memberTraning.SetTutorialCardAfter(cardId1, cardId2, cardId3);
        }

        public void SordAwakeningTutorial()
        {
            memberAwakening.SortAwakening();
        }
        

        public bool IsAwakeningCard()
        {
            // True when any owned card in the stored user data passes CheckAwaking against its
            // master card. The stored data must be non-null.
            return UserService.StoredData.card.Find(card => MemberAwakeningController.CheckAwaking(card, MasterUtil.GetCardMaster(card))) != null;
        }

        public void CloseTraningDialogWindow()
        {
            memberTraning.CloseTraningDialogWindowTutorial();
        }

#endregion

        public void CheckInterruptOpenNewStory()
        {
            // Runs on every activation of the top card controller. When an unlock dialog can be
            // shown, its callback ends the scene and saves the model, and the back key is
            // redirected to the dialog.
            if (UserService.CanOpenUnlockStoriesDialog())
            {
                var conformdialog = DialogManager.CreateOpenNewStoryDialog(arg =>
                    {
                        IsDone = true;
                        IsSaveStoredData = true;
                        return true;
                    }, GetScene());

                Assets.Scripts.Application.Interactions.BackKeyEvent.AsInterface().RedirectTo(conformdialog);
            }
        }

    }
}
