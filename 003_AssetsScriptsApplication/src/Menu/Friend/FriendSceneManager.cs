/*
 * Runs the friend scene. It keeps a static instance that the list nodes and tab controllers read,
 * loads the follow and block limits and counts, and drives a state machine over the top menu and
 * the follow, search and block tabs. InitializeScene builds the thumbnail texture maker,
 * LoadResource fills the limits and counts, then StartScene initializes every controller and
 * enters Top, and EndScene frees the textures. The public count fields are shared state that
 * controllers change after each follow or unfollow.
 */
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.AsyncLoading;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Friend
{
    public class FriendSceneManager : ManagerBase
    {
        /// <summary>
        /// タブ状態
        /// </summary>
        public enum State
        {
            Top = 0,
            Follow,
            Search,
            Block,
            Exit,
        }

        /// <summary>
        /// インスタンス.
        /// </summary>
        private static FriendSceneManager instance;
        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so callers get null outside the scene object's
        /// lifetime.
        /// </summary>
        public static FriendSceneManager Instance { get { return instance; } }

        /// <summary>
        /// 画面状態.
        /// </summary>
        private StateMachine stateMachine = new StateMachine();

        /// <summary>
        /// テクスチャメーカー.
        /// </summary>
        public TextureMakerController TexMaker { get; private set; }

        /// <summary>
        /// 生成した戻るボタン
        /// </summary>
        [SerializeField]
        BottomReturnBtnController bottomReturnBtnController;
        [SerializeField]
        FriendTopController friendTopController;
        [SerializeField]
        FriendFollowController friendFollowController;
        [SerializeField]
        FriendSearchController friendSearchController;
        [SerializeField]
        FriendBlockController friendBlockController;
        [SerializeField]
        int textureMakerTexNum;
        [SerializeField]
        DialogController dialog;
        public DialogController Dialog { get { return dialog; } }

        // リクエスト制限カウント
        public long followLimit = 0;
        public long blockLimit = 0;
        public long followCount = 0;
        public long followerCount = 0;
        public long blockCount = 0;
        /// <summary>
        /// True once followCount reaches followLimit, for example 20 of 20; with followLimit at 0
        /// it is always true, so every follow attempt shows the limit dialog.
        /// </summary>
        public bool IsFollowLimit {
        get { return followCount >= followLimit; }
        }
        public bool IsBlockLimit {
            get { return blockCount >= blockLimit; }
        }

        void Awake()
        {
            instance = this;
        }
        void OnDestroy ()
        {
            instance = null;
        }
        void Update()
        {
            if(stateMachine != null)
            {
                // Drives the registered state callbacks from Unity's per-frame update.
                stateMachine.Update();
            }
        }
        public void InitializeScene()
        {
            // フレンドの画像を取得する
            MenuResourceManager.InitializeThumbnail();
            // テクスチャ生成クラスの生成
            TexMaker = MenuResourceManager.Instance.CreateTextureMakerController("thumbnailicon", textureMakerTexNum);
            TexMaker.Initialize();
            IsDone = false;
        }
        public override IEnumerator LoadResource()
        {
            yield return base.LoadResource();

            // 規定人数の取得
            Quanonia.Player playerInfoCheck = MasterUtil.GetPlayerMasterFromLevel((int)UserService.User.level);
            // The follow limit comes from the player master entry for the user's level and falls
            // back to 0 when there is none.
            if(playerInfoCheck != null) {
                followLimit = playerInfoCheck.limit_follow;
            }
            else {
                followLimit = 0;
            }
            blockLimit = MasterUtil.GetConstantValue<int>(ConstantKeyString.block_limit);

            // フォロー、フォロワー、ブロック人数を取得
            yield return FriendService.RequestFriendEachCounts();
            var counts = FriendService.FriendEachCounts;
            // When the count request returns nothing, the counts keep their previous values, which
            // start at 0.
            if(counts != null) {
                followCount = counts.follow_count;
                followerCount = counts.follower_count;
                blockCount = counts.block_count;
            }

            yield return AsyncLoadingManager.Instance.IsFinishLoading();
        }
        public override void StartScene(Base scene)
        {
            base.StartScene(scene);
            // Controllers are initialized before any state is entered, because their OnInitailize
            // adds button listeners and reads the counts loaded in LoadResource.
            dialog.Initialize();
            friendTopController.Initialize();
            friendFollowController.Initialize();
            friendSearchController.Initialize();
            friendBlockController.Initialize();
            // In each state the lambda taking prev starts that tab and sets where the return
            // button leads, and the lambda taking next ends the tab's controller. Top's return
            // leads to Exit, and every other tab's return leads back to Top.
            stateMachine.Register((int)State.Top, null, (prev,cano) => {
                bottomReturnBtnController.SetCloseAction(() => {
                   stateMachine.SetNext((int)State.Exit);
                });
                // The three actions move to the Follow, Search and Block tabs.
                friendTopController.StartController(() => {
                   stateMachine.SetNext((int)State.Follow);
                }, () => {
                   stateMachine.SetNext((int)State.Search);
                }, () => {
                   stateMachine.SetNext((int)State.Block);
                });
            },(cano,next) => {
                friendTopController.EndController();
            });
            stateMachine.Register((int)State.Follow, null, (prev,cano) => {
                bottomReturnBtnController.SetCloseAction(() => {
                    stateMachine.SetNext((int)State.Top);
                });
                friendFollowController.StartController();
            },(cano,next) => {
                friendFollowController.EndController();
            });
            stateMachine.Register((int)State.Search, null, (prev,cano) => {
                bottomReturnBtnController.SetCloseAction(() => {
                    stateMachine.SetNext((int)State.Top);
                });
                friendSearchController.StartController();
            },(cano,next) => {
                friendSearchController.EndController();
            });
            stateMachine.Register((int)State.Block, null, (prev,cano) => {
                bottomReturnBtnController.SetCloseAction(() => {
                    stateMachine.SetNext((int)State.Top);
                });
                friendBlockController.StartController();
            },(cano,next) => {
                friendBlockController.EndController();
            });
            stateMachine.Register((int)State.Exit, null, (prev,cano) => {
                // EndScene has no yield, so its releases and the IsDone assignment run as soon as
                // it is called here.
                EndScene();
            }, null);
            bottomReturnBtnController.Enable(true);
            stateMachine.SetNext((int)State.Top);
        }
        public override IEnumerator EndScene()
        {
            // リソース解放
            MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResourceAll();
            // TexMaker comes from InitializeScene, and the thumbnail textures it used are released
            // on the line above.
            TexMaker.Release();
            // IsDoneはEndSceneのトランジションで行う.
            IsDone = true;

            return base.EndScene();
        }
    }
}
