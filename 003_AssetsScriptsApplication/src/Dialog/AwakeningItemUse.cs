/*
 * Confirmation dialog for spending items to raise a card's awakening value. It shows the item
 * icon, which loads asynchronously under LOAD_ID, the item count before and after, and the
 * awakening value before and after, capped by a constant limit. One of the kirameki or tokimeki
 * marks is shown. Each button runs the caller's action first and then closes. ReqEndDialog
 * destroys the icon, cancels the load and releases the loaded data under the same ID.
 */
namespace Assets.Scripts.Application.Dialog
{
    using Assets.Scripts.Application.AsyncLoading;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Interactions;
    using Assets.Scripts.Application.Menu;
    using Assets.Scripts.Application.Menu.Common;
    using Assets.Scripts.Application.UI;

    using I2.Loc;

    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    /// <summary>カード覚醒-アイテム使用ダイアログ</summary>
    public class AwakeningItemUse : DialogBase
    {

        // =====================================================================
        // 定数・定義

        // データロードリストID、あまり衝突しないように極力重複しない数字を渡す
        private const int LOAD_ID = 90000;

        // =====================================================================
        // プロパティ・インスタンス変数

        /// <summary>ベースオブジェクト</summary>
        [SerializeField]
        private GameObject objectBase;

        /// <summary>覚醒使用確認文</summary>
        [SerializeField]
        private Text textUseConfirm;

        /// <summary>アイテムアイコン読み込み中</summary>
        [SerializeField]
        private GameObject objectLoadingItemIcon;

        /// <summary>アイテムアイコン親</summary>
        [SerializeField]
        private Transform transformItemIcon;

        /// <summary>個数（変更前）</summary>
        [SerializeField]
        private Text textBeforeItemNum;

        /// <summary>個数（変更後）</summary>
        [SerializeField]
        private Text textAfterItemNum;

        /// <summary>きらめきマーク</summary>
        [SerializeField]
        private GameObject objectKiramekiIcon;

        /// <summary>ときめきマーク</summary>
        [SerializeField]
        private GameObject objectTokimekiIcon;

        /// <summary>きらめき・ときめき（変更前）</summary>
        [SerializeField]
        private Text textBeforeAwakeningValue;

        /// <summary>きらめき・ときめき（変更後）</summary>
        [SerializeField]
        private Text textAfterAwakeningValue;

        [SerializeField] private UIButton buttonYes;

        /// <summary>確認ダイアログ -> いいえ</summary>
        [SerializeField]
        private UIButton buttonCancel;

        /// <summary>アイテムアイコンプレハブ</summary>
        [SerializeField]
        private GameObject prefabItemIcon;

        /// <summary>アイテムアイコン読み込み中表示</summary>
        private GameObject objectLoadIcon = null;

        /// <summary>アイテムアイコンインスタンス</summary>
        private GameObject instanceItemIcon = null;

        /// <summary>アイテムアイコン情報</summary>
        private ItemIconNodeController controllerItemIcon = null;

        // =====================================================================
        // 実装

        public void InitializeDialog(
            Dorvatro.Card card,
            Quanonia.Item item,
            long itemQuantity,
            long useNum,
            UnityAction actionOK = null,
            UnityAction actionCancel = null)
        {
            Initialize();
            MenuResourceManager.SetLayer(this.gameObject, DialogManager.DefaultLayer, true);

            // ======================
            // アイテムアイコン作成（アイテムを使用するのためタッチ領域が表示されないようにアイコン表示のみ）
            instanceItemIcon = Instantiate(prefabItemIcon);
            controllerItemIcon = instanceItemIcon.GetComponent<ItemIconNodeController>();
            instanceItemIcon.transform.SetParent(transformItemIcon, false);

            // ======================
            // OK ボタンをクリックした時の処理を登録

            if (actionOK != null)
            {
                // Caller actions are added before ReqEndDialog, so they run before the close
                // starts.
                buttonYes.onClick.AddListener(actionOK);
            }

            if (actionCancel != null)
            {
                buttonCancel.onClick.AddListener(actionCancel);
            }


            buttonYes.onClick.AddListener(ReqEndDialog);
            buttonCancel.onClick.AddListener(ReqEndDialog);
            // The back key acts as the cancel button, so it runs actionCancel and then closes.
            BackKeyEvent.AsInterface().RedirectTo(this.buttonCancel);

            // ======================
            // データ取得

            // アイコン名取得
            var filename = MasterUtil.GetItemIconFileName(item);

            // ローディング中のオブジェクト
            objectLoadIcon =
                LoadingIcon.CreateLoadingIcon(
                    controllerItemIcon.GetTransformItemIcon(),
                    Vector3.zero);
            objectLoadingItemIcon.SetActive(true);

            // アイコン表示を切る
            controllerItemIcon.EnableItemIconRawImage(false);

            controllerItemIcon.EnableItemIcon(true);

            // When the texture arrives, it replaces the loading indicator. ReqEndDialog clears
            // requests and data registered under the same LOAD_ID.
            SingletonBehaviour<AsyncLoadingManager>.Instance.Request(
                LOAD_ID,
                AsyncLoadingManager.Category.AssetBundle,
                filename,
                filename,
                AsyncLoadingManager.Option.None,
                (AsyncLoadingManager.Slot req) =>
                {
                    // アイテムアイコン設定
                    controllerItemIcon.SetTextureItemIcon( SingletonBehaviour<AsyncLoadingManager>.Instance.GetData<Texture2D>(
                        req.dataPath, req.inDataName));

                    // アイコン表示
                    controllerItemIcon.EnableItemIconRawImage(true);

                    // ローディングキャンセル
                    Destroy(objectLoadIcon);
                    objectLoadIcon = null;
                },
                null,
                false);

            // テキストを非アクティブに
            controllerItemIcon.SetItemNum(-1);


            // ======================
            // 覚醒使用確認文

            // カードマスター取得
            var cardMaster = MasterUtil.GetCardMaster(card);

            LocalizedString message;
            // The term key is used as the format string, with the card name as {0} and the item
            // name as {1}.
            message = "Dialog/LabelAwakeningUseItemDescription";

            // 覚醒使用確認文作成
            var awakeningUseConfirm = string.Format(message, cardMaster.name, item.name);

            // テキスト登録
            textUseConfirm.text = awakeningUseConfirm;

            // ======================
            // アイテム

            // 個数・覚醒レベル設定
            var beforeItemNum = itemQuantity;
            // Not clamped. Example: owning 5 and using 1 shows 5 then 4, and a useNum above the
            // quantity shows a negative count.
            var afterItemNum = itemQuantity - useNum;

            textBeforeItemNum.text = beforeItemNum.ToString();
            textAfterItemNum.text = afterItemNum.ToString();

            // きらめき・ときめき・覚醒レベル設定
            var beforeAwakeningValue = item.target_id == 2 ? card.kirameki : card.tokimeki;
            var afterAwakeningValue = beforeAwakeningValue + item.value;

            // Falls back to 0 if the constant is missing, and then the after value always displays
            // as 0.
            var limit = MasterUtil.GetConstantValue<long>(ConstantKeyString.card_awakening_value_limit, 0);

            textBeforeAwakeningValue.text = beforeAwakeningValue.ToString();
            // Only the displayed after value is capped. Example: before 80, item value 30 and
            // limit 100 give 110, shown as 100.
            textAfterAwakeningValue.text = Mathf.Min(limit, afterAwakeningValue).ToString();

            //-----------------------------------------

            // アイテムから、きらめきときめきを読み取る
            objectKiramekiIcon.SetActive(item.target_id == 2);
            // The two marks always have opposite states, so exactly one is visible.
            objectTokimekiIcon.SetActive(item.target_id != 2);
        }

        /// <summary>ダイアログ終了</summary>
        public override void ReqEndDialog()
        {
            // Destroys the icon, clears the pending request and loaded texture for LOAD_ID,
            // removes the loading indicator if the load never finished, and then runs the base
            // close.
            Destroy(instanceItemIcon);

            // ロードキャンセル
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(LOAD_ID);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(LOAD_ID);

            // The load callback sets this to null once the texture arrives, so only an unfinished
            // load still has an indicator to destroy.
            if (objectLoadIcon != null)
            {
                Destroy(objectLoadIcon);
                objectLoadIcon = null;
            }

            base.ReqEndDialog();
        }
    }
}
