/*
 * Drives one of three story-key dialog states on the same prefab: a use confirmation with the key
 * count before and after use, a purchase prompt with diamonds held and needed, and a result
 * window. Each Initialize method calls the base Initialize and activates only its own window root.
 * It then adds the caller's callbacks ahead of ReqEndDialog on that window's buttons and redirects
 * the device back key. The two item windows instantiate an icon node under their own anchor and
 * load its texture through AsyncLoadingManager slot 90001, showing a loading icon until the
 * callback swaps the texture in. ReqEndDialog disposes the redirect, destroys the loading icon and
 * node, clears slot 90001 and closes through the base class.
 */
using Quanonia;
using Proto;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.Album
{
    class WindowUseStoryKey : DialogBase
    {
        #region 使うウィンドウ
        /// <summary>
        /// 使用確認ウィンドウベース
        /// </summary>
        [SerializeField]
        private GameObject objectWindowBase;

        /// <summary>
        /// ウィンドウ用のキャンセルボタン
        /// </summary>
        [SerializeField]
        private UIButton buttonWindowBaseClose;

        /// <summary>
        /// ウィンドウ用のOKボタン
        /// </summary>
        [SerializeField]
        private UIButton buttonWindowBaseUnlock;
        /// <summary>
        /// ウィンドウ用の使用前の個数
        /// </summary>
        [SerializeField]
        private Text textBeforeItemNum;
        /// <summary>
        /// ウィンドウ用の使用後の個数
        /// </summary>
        [SerializeField]
        private Text textAfterItemNum;

        /// <summary>
        /// ウィンドウ用のアイテムアイコンノード親子
        /// </summary>
        [SerializeField]
        private GameObject objectWindowBaseItemIconNodeBase;
        #endregion

        #region 購入誘導ウィンドウ
        /// <summary>
        /// 購入誘導ウィンドウベース
        /// </summary>
        [SerializeField]
        private GameObject objectPurchaseWindowBase;

        /// <summary>
        /// 購入誘導用のキャンセルボタン
        /// </summary>
        [SerializeField]
        private UIButton buttonPurchaseClose;
        /// <summary>
        /// 購入誘導用の購入ボタン
        /// </summary>
        [SerializeField]
        private UIButton buttonPurchaseBuy;
        /// <summary>
        /// 購入誘導用の所持石数ノード
        /// </summary>
        [SerializeField]
        private Text textPurchaseHaveDiamond;
        /// <summary>
        /// 購入誘導用の購入に必要な石数ノード
        /// </summary>
        [SerializeField]
        private Text textPurchaseUseDiamond;
        /// <summary>
        /// 購入誘導用のアイテムアイコンノード親子
        /// </summary>
        [SerializeField]
        private GameObject objectsPurchaseItemIconNodeBase;
        #endregion

        #region 結果ウィンドウ
        /// <summary>
        /// 結果ウィンドウベース
        /// </summary>
        [SerializeField]
        private GameObject objectResultWindowBase;

        /// <summary>
        /// 結果ウィンドウ用のOKボタン
        /// </summary>
        [SerializeField]
        private UIButton buttonResultOK;
        #endregion

        #region アイテムアイコン
        /// <summary>
        /// アイテムアイコンノードプレハブ
        /// </summary>
        [SerializeField]
        private GameObject prefabItemIconNode;
        /// <summary>
        /// ロード中アイコン
        /// </summary>
        private GameObject objectLoadIcon;
        /// <summary>
        /// アイテムアイコンノードインスタンス
        /// </summary>
        private GameObject instanceItemIconNode;
        /// <summary>
        /// アイテムアイコンアイコンコントローラ
        /// </summary>
        private ItemIconNodeController controllerItemIcon = null;
        #endregion

        /// <summary>
        /// 端末のBackKeyEventのキャンセル登録
        /// </summary>
        private IDisposable deviceReturnbutton;

        /// <summary>
        /// itemQuantity is the number of keys currently held. The after-use count shown is one
        /// less.
        /// </summary>
        public void InitializeWindowBase(long itemQuantity, UnityAction actionUnlock = null, UnityAction actionClose = null)
        {
            // The icon's item ID comes from AlbumUtil, not from a parameter.
            long itemId = AlbumUtil.GetItemIDGroupStoryOpen();

            this.Initialize();

            // Exactly one of the three window roots is left active; each Initialize method does
            // the same with its own root.
            this.objectWindowBase.SetActive(true);
            this.objectPurchaseWindowBase.SetActive(false);
            this.objectResultWindowBase.SetActive(false);

            // アイテムノードの生成
            this.instanceItemIconNode = GameObject.Instantiate(this.prefabItemIconNode);
            // The controller of the new node drives the icon state here and in the load callback.
            this.controllerItemIcon = this.instanceItemIconNode.GetComponent<ItemIconNodeController>();
            // Passing false keeps the node's local position, rotation and scale relative to the
            // new parent instead of its world placement.
            this.instanceItemIconNode.transform.SetParent(this.objectWindowBaseItemIconNodeBase.transform, false);

            // アクションの登録
            if (actionUnlock != null)
            {
                // Caller actions are added before ReqEndDialog, so they run before the dialog
                // tears down. The back key is redirected only when a close action is given.
                this.buttonWindowBaseUnlock.onClick.AddListener(actionUnlock);
            }
            if (actionClose != null)
            {
                this.buttonWindowBaseClose.onClick.AddListener(actionClose);
                // 端末の戻るボタンを登録
                this.deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo(this.buttonWindowBaseClose);
            }
            // Both buttons close the dialog whether or not the caller passed callbacks.
            this.buttonWindowBaseUnlock.onClick.AddListener(this.ReqEndDialog);
            this.buttonWindowBaseClose.onClick.AddListener(this.ReqEndDialog);

            // パラメータをセットする
            this.textBeforeItemNum.text = ParameterTextUtil.SeparatorValue(itemQuantity);
            // For example, itemQuantity 3 shows 3 before and 2 after, each formatted by
            // SeparatorValue.
            this.textAfterItemNum.text = ParameterTextUtil.SeparatorValue(itemQuantity - 1);

            // アイテムアイコン
            string objName = MasterUtil.GetItemIconFileName(itemId);
            // The loading icon sits on the icon's transform, and the raw image stays hidden until
            // the texture arrives.
            this.objectLoadIcon = LoadingIcon.CreateLoadingIcon(this.controllerItemIcon.GetTransformItemIcon(), Vector3.zero);
            this.objectLoadIcon.SetActive(true);
            this.controllerItemIcon.EnableItemIconRawImage(false);
            this.controllerItemIcon.EnableItemIcon(true);
            this.controllerItemIcon.SetItemNum(-1);

            // Slot 90001 is the one ReqEndDialog clears. The callback reads the texture by the
            // slot's path and name, shows the raw image, and destroys the loading icon.
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                    90001,
                    AsyncLoadingManager.Category.AssetBundle,
                    objName,
                    objName,
                    AsyncLoadingManager.Option.None,
                    (AsyncLoadingManager.Slot req) =>
                    {
                        this.controllerItemIcon.SetTextureItemIcon(SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(req.dataPath, req.inDataName));
                        this.controllerItemIcon.EnableItemIconRawImage(true);

                        GameObject.Destroy(this.objectLoadIcon);
                        // Nulling the field makes ReqEndDialog's check skip an icon that is
                        // already destroyed.
                        this.objectLoadIcon = null;
                    }
            );

        }

        /// <summary>
        /// ストーリーキー購入誘導ウィンドウを初期化する。
        /// </summary>
        public void InitializePurchaseWindowBase(long itemQuantity, long haveDiamond, long useDiamond, UnityAction actionBuy = null, UnityAction actionClose = null)
        {
            // Uses the same key item icon as the confirmation window.
            long itemId = AlbumUtil.GetItemIDGroupStoryOpen();

            this.Initialize();

            this.objectWindowBase.SetActive(false);
            this.objectPurchaseWindowBase.SetActive(true);
            this.objectResultWindowBase.SetActive(false);



            // アイテムノードの生成
            this.instanceItemIconNode = GameObject.Instantiate(this.prefabItemIconNode);
            this.controllerItemIcon = this.instanceItemIconNode.GetComponent<ItemIconNodeController>();
            // The node goes under the purchase window's own anchor, not the confirmation one.
            this.instanceItemIconNode.transform.SetParent(this.objectsPurchaseItemIconNodeBase.transform, false);

            // アクションの登録
            if (actionBuy != null)
            {
                // The buy action runs before ReqEndDialog, so it is called while the dialog's
                // objects still exist.
                this.buttonPurchaseBuy.onClick.AddListener(actionBuy);
            }
            if (actionClose != null)
            {
                this.buttonPurchaseClose.onClick.AddListener(actionClose);
                // 端末の戻るボタンを登録
                this.deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo(this.buttonPurchaseClose);
            }
            // Both purchase buttons close the dialog regardless of the callbacks passed.
            this.buttonPurchaseBuy.onClick.AddListener(this.ReqEndDialog);
            this.buttonPurchaseClose.onClick.AddListener(this.ReqEndDialog);

            // 端末の戻るボタンを登録
            this.deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo(this.buttonPurchaseClose);

            // パラメータをセットする
            this.textPurchaseHaveDiamond.text = ParameterTextUtil.DiamondNum(haveDiamond);
            // The diamond cost is shown exactly as passed and is not computed here.
            this.textPurchaseUseDiamond.text = ParameterTextUtil.DiamondNum(useDiamond);

            // アイテムアイコン
            string objName = MasterUtil.GetItemIconFileName(itemId);
            this.objectLoadIcon = LoadingIcon.CreateLoadingIcon(this.controllerItemIcon.GetTransformItemIcon(), Vector3.zero);
            this.objectLoadIcon.SetActive(true);
            this.controllerItemIcon.EnableItemIconRawImage(false);
            this.controllerItemIcon.EnableItemIcon(true);
            this.controllerItemIcon.SetItemNum(-1);
            // Same load pattern and slot as the confirmation window, so the same ReqEndDialog
            // cleanup applies.
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                    90001,
                    AsyncLoadingManager.Category.AssetBundle,
                    objName,
                    objName,
                    AsyncLoadingManager.Option.None,
                    (AsyncLoadingManager.Slot req) =>
                    {
                        this.controllerItemIcon.SetTextureItemIcon(SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(req.dataPath, req.inDataName));
                        this.controllerItemIcon.EnableItemIconRawImage(true);

                        GameObject.Destroy(this.objectLoadIcon);
                        this.objectLoadIcon = null;
                    }
            );
        }

        /// <summary>
        /// 結果ウィンドウを初期化する
        /// </summary>
        public void InitializeResultWindowBase(UnityAction actionOK = null)
        {
            // This state creates no icon node and starts no load. Only the OK button and the back
            // key are wired.
            this.Initialize();

            this.objectWindowBase.SetActive(false);
            this.objectPurchaseWindowBase.SetActive(false);
            this.objectResultWindowBase.SetActive(true);

            // アクションの登録
            if (actionOK != null)
            {
                this.buttonResultOK.onClick.AddListener(actionOK);
            }
            // actionOK runs first, then the dialog closes. The back key triggers both by clicking
            // this button.
            this.buttonResultOK.onClick.AddListener(this.ReqEndDialog);

            // 端末の戻るボタンを登録
            this.deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo(this.buttonResultOK);
        }

        /// <summary>
        /// ダイアログを閉じる
        /// </summary>
        public override void ReqEndDialog()
        {
            // Disposing the redirect stops the back key from targeting this dialog's buttons.
            if (this.deviceReturnbutton != null)
            {
                this.deviceReturnbutton.Dispose();
                this.deviceReturnbutton = null;
            }

            // ロード中アイコンを消す
            if (this.objectLoadIcon != null)
            {
                // The loading icon still exists when the dialog closes before the load callback
                // has run.
                GameObject.Destroy(this.objectLoadIcon);
            }

            // 生成したオブジェクトを消しておく
            GameObject.Destroy(this.instanceItemIconNode);

            // Drops the pending request and the loaded texture of slot 90001, which both item
            // windows used.
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(90001);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(90001);

            // The node it belonged to was just destroyed, so the reference is cleared.
            this.controllerItemIcon = null;
            base.ReqEndDialog();
        }
    }
}
