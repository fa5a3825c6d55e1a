/*
 * Builds the album screen's pop-up windows from serialized prefabs and hands each one back to the
 * caller. Every Create method runs the same sequence: instantiate a prefab, activate the copy,
 * fetch its window component, initialize it with the caller's values and callbacks, register the
 * object with DialogManager, switch on its blind screen and start the dialog animation. The
 * point-log window has its own prefab. The unlock, purchase and result windows share
 * prefabWindowUseStoryKey and differ only in which initializer runs. Callers receive the window
 * component so they can keep working with the open dialog.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Tutorial;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Album
{
    /// <summary>
    /// アルバム画面のダイアログ（ウィンドウ）管理クラス
    /// </summary>
    class AlbumDialogManager : MonoBehaviour
    {
        /// <summary>ウィンドウ：獲得恋愛Pt(推し以外)のPrefab</summary>
        [SerializeField]
        private GameObject prefabWindowDearPointLogGroup;

        /// <summary>獲得恋愛Pt(推し以外):リストノードのPrefab</summary>
        [SerializeField]
        private GameObject prefabDearPointLogListNode;

        /// <summary>ウィンドウ：ウィンドウストーリーポイント使用画面のPrefab</summary>
        [SerializeField]
        private GameObject prefabWindowUseStoryKey;

        /// <summary>
        /// 獲得恋愛Pt詳細のダイアログを表示する
        /// </summary>
        /// <param name="parentController"></param>
        /// <param name="masterMemberID"></param>
        /// <param name="actionGotoRanking"></param>
        /// <param name="actionClose"></param>
        /// <returns></returns>
        public WindowDearPointLogGroup CreateDearpointDetails(MemberStoryController parentController, 
            long masterMemberID, UnityAction actionGotoRanking = null, UnityAction actionClose = null)
        {
            // Each call creates a new instance, and nothing here reuses or closes an earlier
            // window, so repeated calls stack separate dialogs.
            GameObject thisPlate = Instantiate(prefabWindowDearPointLogGroup);
            thisPlate.SetActive(true);

            WindowDearPointLogGroup thisWindow = thisPlate.GetComponent<WindowDearPointLogGroup>();
            // The window is initialized with the member ID and both callbacks before DialogManager
            // registers it and before the animation starts, so its content is already set when the
            // animation begins.
            thisWindow.Initialize(parentController, masterMemberID, actionGotoRanking, actionClose);

            DialogManager.AddDialogObj<WindowDearPointLogGroup>(thisPlate);
            thisWindow.BlindScreen.SetActive(true);

            // 拡張処理
            DialogManager.Instance.StartDialogAnimation(thisWindow);

            return thisWindow;
        }

        /// <summary>
        /// ストーリーポイントを消費してアイテムを解放するためのダイアログを表示する
        /// </summary>
        /// <param name="itemQuantity"></param>
        /// <param name="actionUnlock"></param>
        /// <param name="actionClose"></param>
        /// <returns></returns>
        public WindowUseStoryKey CreateConfirmUseItem(long itemQuantity, UnityAction actionUnlock = null, UnityAction actionClose = null)
        {
            GameObject thisPlate = Instantiate(prefabWindowUseStoryKey);
            thisPlate.SetActive(true);

            WindowUseStoryKey thisWindow = thisPlate.GetComponent<WindowUseStoryKey>();
            // This uses the same prefab as CreateConfirmBuy and CreateResult; the unlock variant
            // is chosen by calling InitializeWindowBase with the item quantity and the unlock
            // callback.
            thisWindow.InitializeWindowBase(itemQuantity, actionUnlock, actionClose);

            DialogManager.AddDialogObj<WindowUseStoryKey>(thisPlate);
            thisWindow.BlindScreen.SetActive(true);

            // 拡張処理
            DialogManager.Instance.StartDialogAnimation(thisWindow);

            return thisWindow;
        }

        /// <summary>
        /// ストーリーポイント交換画面を作る
        /// </summary>
        /// <param name="itemQuantity"></param>
        /// <param name="haveDiamond"></param>
        /// <param name="useDiamond"></param>
        /// <param name="actionBuy"></param>
        /// <param name="actionClose"></param>
        /// <returns></returns>
        public WindowUseStoryKey CreateConfirmBuy(long itemQuantity, long haveDiamond, long useDiamond, UnityAction actionBuy = null, UnityAction actionClose = null)
        {
            GameObject thisPlate = Instantiate(prefabWindowUseStoryKey);
            thisPlate.SetActive(true);

            WindowUseStoryKey thisWindow = thisPlate.GetComponent<WindowUseStoryKey>();
            // This is the purchase variant of the shared prefab: InitializePurchaseWindowBase
            // receives the item quantity together with the diamonds held and the diamonds to
            // spend.
            thisWindow.InitializePurchaseWindowBase(itemQuantity, haveDiamond, useDiamond, actionBuy, actionClose);

            DialogManager.AddDialogObj<WindowUseStoryKey>(thisPlate);
            thisWindow.BlindScreen.SetActive(true);

            // 拡張処理
            DialogManager.Instance.StartDialogAnimation(thisWindow);

            return thisWindow;
        }

        /// <summary>
        /// ストーリーポイント交換結果画面を作る
        /// </summary>
        /// <param name="actionOK"></param>
        /// <returns></returns>
        public WindowUseStoryKey CreateResult(UnityAction actionOK = null)
        {
            GameObject thisPlate = Instantiate(prefabWindowUseStoryKey);
            thisPlate.SetActive(true);

            WindowUseStoryKey thisWindow = thisPlate.GetComponent<WindowUseStoryKey>();
            // This is the result variant: only the OK callback is passed, so this window receives
            // no quantity or diamond values.
            thisWindow.InitializeResultWindowBase(actionOK);

            DialogManager.AddDialogObj<WindowUseStoryKey>(thisPlate);
            thisWindow.BlindScreen.SetActive(true);

            // 拡張処理
            DialogManager.Instance.StartDialogAnimation(thisWindow);

            return thisWindow;
        }
    }
}
