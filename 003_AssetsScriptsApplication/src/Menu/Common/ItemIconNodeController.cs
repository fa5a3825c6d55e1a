/*
 * An item icon cell whose base, icon image, count label and extra label are each shown or hidden
 * separately. The three Initialize methods each set the count, build an asset-bundle path from
 * master data, request the texture through AsyncLoadingManager at the given cache level, and show
 * the cell at once. The icon image and its object become visible only in the load callback, so the
 * cell can appear before its picture does.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;
using Proto;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// アイテムアイコンノードコントローラー
    /// ガチャ、回復など、デフォのレアリティ枠の上に、別アイコンを重ねる判定がある場合使用
    /// </summary>
    public class ItemIconNodeController : ControllerBase
    {
        [SerializeField]
        private GameObject objectBase;
        [SerializeField]
        private GameObject objectItemIcon;
        [SerializeField]
        private RawImage rawImageItemIcon;
        [SerializeField]
        private Text textItemNum;
        [SerializeField]
        private Text textLabelExtra;
        [SerializeField]
        private UIButton buttonBase;

        /// <summary>
        /// 描画させる
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        public void Enable(bool isEnable)
        {
            this.objectBase.SetActive(isEnable);
        }

        public void EnableButton(bool isEnable)
        {
            // Turns off only the button component, so the cell stays visible but no longer takes
            // clicks.
            this.buttonBase.enabled = isEnable;
        }

        public Transform GetTransformItemIcon()
        {
            return this.objectItemIcon.transform;
        }

        public void EnableItemIcon(bool isEnable)
        {
            this.objectItemIcon.SetActive(isEnable);
        }

        public RawImage GeteItemIconRawImage()
        {
            return this.rawImageItemIcon;
        }

        /// <summary>
        /// ItemIconのRawImageを描画させる
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        public void EnableItemIconRawImage(bool isEnable)
        {
            // Only the RawImage component is toggled; its GameObject stays as it is.
            this.rawImageItemIcon.enabled = isEnable;
        }

        /// <summary>
        /// アイテムアイコンを非同期でロードする場合に使用
        /// ロード後にこの関数にデータを渡せば、テクスチャーが表示されます
        /// </summary>
        /// <param name="texture">Texture.</param>
        public void SetTextureItemIcon(Texture2D texture)
        {
            // The load callbacks below also set their loaded textures through this method.
            this.rawImageItemIcon.texture = texture;
        }

        /// <summary>
        /// アイテムの個数部分を描画させる
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        public void EnableItemNum(bool isEnable)
        {
            this.textItemNum.gameObject.SetActive(isEnable);
        }

        /// <summary>
        /// アイテムの個数を更新させる
        /// </summary>
        /// <param name="itemNum">Item number.</param>
        public void SetItemNum(long itemNum)
        {
            // The number is formatted through ParameterTextUtil.ItemNum rather than shown raw.
            this.textItemNum.text = ParameterTextUtil.ItemNum(itemNum);
        }

        /// <summary>
        /// 特異枠ラベルを描画させる
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        public void EnableLabelExtra(bool isEnable)
        {
            this.textLabelExtra.gameObject.SetActive(isEnable);
        }

        /// <summary>
        /// 特異枠ラベルのテキストを決定させる
        /// </summary>
        /// <param name="text">Text.</param>
        public void SetLabelExtra(string text)
        {
            this.textLabelExtra.text = text;
        }

        /// <summary>
        /// アイテムアイコンのtextureを非同期でロードします。
        /// </summary>
        /// <param name="goods">Goods.</param>
        /// <param name="cacheLevel">Cache level.</param>
        public void InitialzeByGoods(Goods goods, CacheLevel cacheLevel)
        {
            var reward = MasterUtil.GetRewardFromGoods(goods);
            // The count comes straight from goods.quantity.
            this.SetItemNum(goods.quantity);

            string dataPath = string.Empty;
            // The icon path is the item icon file name of the item found by goods.target_id.
            dataPath = MasterUtil.GetItemIconFileName(MasterUtil.GetItemFromId(goods.target_id));
            // The same path serves as both bundle path and asset name; the callback reads the
            // texture back by the slot's dataPath and inDataName.
            AsyncLoadingManager.Instance.Request((int)cacheLevel,
                AsyncLoadingManager.Category.AssetBundle,
                dataPath, dataPath, AsyncLoadingManager.Option.None,
                (AsyncLoadingManager.Slot req) =>
                {
                    this.SetTextureItemIcon(AsyncLoadingManager.Instance.GetData<Texture2D>(
                        req.dataPath, req.inDataName));

                    // Both the RawImage component and its GameObject are enabled, since either may
                    // have been switched off earlier.
                    this.EnableItemIconRawImage(true);
                    this.rawImageItemIcon.gameObject.SetActive(true);
                },
                null);

            // Shown right away, before the request completes, so the count can appear before the
            // icon.
            this.Enable(true);
        }

        /// <summary>
        /// アイテムアイコンのtextureを非同期でロードします。
        /// </summary>
        /// <param name="goods">Goods.</param>
        /// <param name="cacheLevel">Cache level.</param>
        public void InitializeHomePicture(Goods goods, CacheLevel cacheLevel)
        {
            var reward = MasterUtil.GetRewardFromGoods(goods);
            // Unlike the other two methods, the count comes from the reward built from goods
            // rather than from goods.quantity.
            this.SetItemNum(reward.quantity);

            string dataPath = string.Empty;
            // The path joins the IconBG prefix with the thumbnail resource id of the home
            // background found by goods.target_id.
            dataPath = MasterUtil.GetIconFileNameByPrefix(ResourceIDPrefix.IconBG,
                MasterUtil.GetHomeBackground(goods.target_id).thumbnail_resource_id);
            AsyncLoadingManager.Instance.Request((int)cacheLevel,
                AsyncLoadingManager.Category.AssetBundle,
                dataPath, dataPath, AsyncLoadingManager.Option.None,
                (AsyncLoadingManager.Slot req) =>
                {
                    this.SetTextureItemIcon(AsyncLoadingManager.Instance.GetData<Texture2D>(
                        req.dataPath, req.inDataName));

                    this.EnableItemIconRawImage(true);
                    this.rawImageItemIcon.gameObject.SetActive(true);
                },
                null);

            this.Enable(true);
        }

        /// <summary>
        /// POINTを表示させる
        /// </summary>
        /// <param name="goods">Goods.</param>
        /// <param name="cacheLevel">Cache level.</param>
        public void InitializeToCurrency(Goods goods, CacheLevel cacheLevel)
        {
            this.SetItemNum(goods.quantity);
            
            string dataPath = string.Empty;
            // The icon is always the item named by the diamondItemId constant, regardless of
            // goods.target_id; only the count comes from goods.
            var itemId = MasterUtil.GetConstantValue<long>(ConstantKeyString.diamondItemId, 0);
            dataPath = MasterUtil.GetItemIconFileName(itemId);
            AsyncLoadingManager.Instance.Request((int)cacheLevel,
                AsyncLoadingManager.Category.AssetBundle,
                dataPath, dataPath, AsyncLoadingManager.Option.None,
                (AsyncLoadingManager.Slot req) =>
                {
                    this.SetTextureItemIcon(AsyncLoadingManager.Instance.GetData<Texture2D>(
                        req.dataPath, req.inDataName));
                    
                    this.EnableItemIconRawImage(true);
                    this.rawImageItemIcon.gameObject.SetActive(true);
                },
                null);

            this.Enable(true);
        }
    }
}
