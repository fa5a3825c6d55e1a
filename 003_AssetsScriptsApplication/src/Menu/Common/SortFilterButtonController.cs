/*
 * Drives a sort button and an ascending/descending button and saves their settings locally. Load
 * must run first: it builds the save key and either restores the settings from LocalSaveData or
 * applies the option's defaults. OnInitailize then wires both buttons with that data. The sort
 * button opens the sort/filter dialog; when the dialog is confirmed, the label is updated, the new
 * setting is stored and saved, and the caller's action runs. The order button toggles the order,
 * saves it and runs the same action. Save and OpenSortFilter read savedata and savekey, so both
 * depend on Load having run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// ソート/フィルタボタン
    /// </summary>
    public class SortFilterButtonController : MonoBehaviour
    {
        /// <summary>ソートラベルタグ</summary>
        [SerializeField] public SortButton Sort;
        /// <summary>ガイドビューボタンタグ</summary>
        [SerializeField] public GuideViewButton DownOrder;

        /// <summary>ボタン管理データ</summary>
        private SortFilterData settingData = new SortFilterData();

        /// <summary>
        /// ボタン管理データ取得
        /// </summary>
        public SortFilterData SettingData { get { return this.settingData; } }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sortAction"></param>
        public virtual void OnInitailize(SortFilterData.SaveData data, Action<SortFilterData.SaveData> sortAction)
        {
            // The label starts from the saved sort type, and a click opens the dialog with
            // sortAction as its completion callback.
            this.Sort.Initialize(data.setting.sortType, () =>
            {
                // ソートボタン押下
                this.OpenSortFilter(sortAction);
            });

            // The callback receives the new order. It is ignored until Load has created savedata;
            // after that it is stored, saved and passed to sortAction with the whole savedata.
            this.DownOrder.Initialize(data.order, (order) =>
            {
                // オーダー変更ボタン
                if (this.settingData == null || this.settingData.savedata == null) return;

                this.settingData.savedata.order = order;
                this.Save();
                if (sortAction != null) sortAction(this.settingData.savedata);
            });
        }

        /// <summary>
        /// 管理データのセーブ処理
        /// </summary>
        public void Save()
        {
            // The order here must match the indices Load reads: 0 attribute, 1 rarity, 2 type, 3
            // sort type, 4 order.
            var addInfo = new string[]
	        {
                this.settingData.savedata.setting.filterAttribute.ToString(),
                this.settingData.savedata.setting.filterRarity.ToString(),
                this.settingData.savedata.setting.filterType.ToString(),
                this.settingData.savedata.setting.sortType.ToString(),
                this.settingData.savedata.order.ToString()
	        };

            // The array is stored as one JSON string under savekey, replacing any earlier value
            // for that key.
            var saveData = JsonFx.JsonWriter.Serialize(addInfo);
            Singleton<LocalSaveData>.Instance.SetSaveData(this.settingData.savekey, saveData);
        }

        /// <summary>
        /// 管理データのロード処理
        /// </summary>
        /// <returns>管理データ</returns>
        public SortFilterData Load(string sceneName, string name, SortFilterDialog.SettingOption option)
        {
            // The key combines both names. For example, sceneName "Home" and name "Deck" give
            // "sortfilterHomeDeck", so each scene and list pair keeps its own settings.
            string filename = "sortfilter" + sceneName + name;

            this.settingData.savekey = filename;
            // Fresh objects are created on every Load, so settings from an earlier Load are
            // discarded.
            this.settingData.savedata = new SortFilterData.SaveData();
            this.settingData.savedata.setting = new SortFilterDialog.SettingData();
            this.settingData.option = option;
            if (Singleton<LocalSaveData>.Instance.IsExistSaveData(filename))
            {
                // データがセーブされている
                var info = Singleton<LocalSaveData>.Instance.GetSaveData(filename);
                // A stored value that is malformed or has fewer than five entries makes the
                // parsing below throw, and nothing catches it here.
                var saveData = JsonFx.JsonReader.Deserialize<string[]>(info);

                // 各データセット
                this.settingData.savedata.setting.filterAttribute = Int64.Parse(saveData[0]);
                this.settingData.savedata.setting.filterRarity = Int64.Parse(saveData[1]);
                this.settingData.savedata.setting.filterType = Int64.Parse(saveData[2]);
                // The sort type is saved by its enum name and parsed back by name, so renaming an
                // enum member makes existing saves fail to load.
                this.settingData.savedata.setting.sortType = (SortFilterDialog.SortType)Enum.Parse(typeof(SortFilterDialog.SortType), saveData[3]);
                this.settingData.savedata.order = Boolean.Parse(saveData[4]);
            }
            else
            {
                // データないので初期値を設定
                this.settingData.savedata.setting.filterRarity = long.MinValue;
                // With no save, all three filters start at long.MinValue and the sort type and
                // order come from the option.
                this.settingData.savedata.setting.filterAttribute = long.MinValue;
                this.settingData.savedata.setting.filterType = long.MinValue;
                this.settingData.savedata.setting.sortType = option.defaultSortType;
                this.settingData.savedata.order = option.defaultSortOder;
            }

            // The same object is returned that SettingData exposes.
            return this.settingData;
        }

        /// <summary>
        /// ソートフィルタダイアログ生成
        /// </summary>
        public void OpenSortFilter(Action<SortFilterData.SaveData> callback)
        {
            // Does nothing until Load has run.
            if (this.settingData == null || this.settingData.savedata == null) return;

            // The dialog starts from the current setting. On confirm, its result replaces the
            // stored setting as a whole before it is saved.
            DialogManager.CreateSortFilterDialog(this.settingData.savedata.setting, settingData.option, (SortFilterDialog.SettingData data) =>
            {
                this.Sort.UpdateSortType(data.sortType);
                this.settingData.savedata.setting = data;
                this.Save();
                if (callback != null) callback(settingData.savedata);
            });
        }

        /// <summary>
        /// ソートフィルタ管理データ
        /// </summary>
        public class SortFilterData
        {
            /// <summary>セーブデータ</summary>
            public SaveData savedata;

            /// <summary>セーブデータのキーとなる情報</summary>
            public string savekey = null;

            /// <summary>ソートフィルタオプション</summary>
            public SortFilterDialog.SettingOption option;

            /// <summary>
            /// セーブデータ
            /// </summary>
            public class SaveData
            {
                /// <summary>設定情報</summary>
                public SortFilterDialog.SettingData setting;

                /// <summary>並び順</summary>
                public bool order;
            }
        }

        /// <summary>
        /// ソートボタン管理
        /// </summary>
        [Serializable]
        public class SortButton
        {
            /// <summary>ソートボタン</summary>
            [SerializeField] public UIButton ButtonSort;
            /// <summary>ソートラベル</summary>
            [SerializeField] public Text TextSortLabel;

            /// <summary>ボタン押下コールバック</summary>
            private Action OnClickCallback = null;

            /// <summary>テキス変換処置対応</summary>
            I2.Loc.LocalizedString localizeText = default(I2.Loc.LocalizedString);

            /// <summary>
            /// ボタンのイベント追加
            /// </summary>
            /// <param name="type">ソートタイプ</param>
            /// <param name="onClickCallback">クリックコールバック</param>
            public void Initialize(SortFilterDialog.SortType type, Action onClickCallback)
            {
                // Each Initialize call adds another listener, so calling it twice makes one click
                // run the callback twice.
                this.OnClickCallback = onClickCallback;

                // 押下後の処理を追加
                this.ButtonSort.onClick.AddListener(this.OnClickButton);
                // The label is resolved from the enum name of the sort type.
                this.UpdateSortType(type);
            }

            /// <summary>
            /// ソートタイプ変換してテキストに設定
            /// </summary>
            /// <param name="type">ソートタイプ</param>
            public void UpdateSortType(SortFilterDialog.SortType type)
            {
                // テキス変化
                this.TextSortLabel.text = Localization.ResolveLabel(ref this.localizeText, type.ToString());
            }

            /// <summary>
            /// ボタンクリック時の処理
            /// </summary>
            public void OnClickButton()
            {
                // With no callback set, a click does nothing.
                if (this.OnClickCallback != null)
                {
                    this.OnClickCallback();
                }
            }
        }

        /// <summary>
        /// ガイドビューボタン
        /// </summary>
        [Serializable]
        public class GuideViewButton
        {
            /// <summary>押下ボタン管理</summary>
            [SerializeField] public UIButton ButtonGuide;

            /// <summary>アイコン上</summary>
            [SerializeField] public GameObject UpOrder;

            /// <summary>アイコン下</summary>
            [SerializeField] public GameObject DownOrder;

            /// <summary>昇順降順</summary>
            private bool orderUp = false;

            /// <summary>オーダー変更時コールバック</summary>
            private Action<bool> OnClickCallback;

            /// <summary>初期化処理</summary>
            public void Initialize(bool order, Action<bool> onClickCallback)
            {
                this.OnClickCallback = onClickCallback;
                // As with the sort button, repeated Initialize calls stack listeners.
                this.ButtonGuide.onClick.AddListener(this.OnClickButton);
                UpdateOrder(order);
            }

            /// <summary>表示昇順降順変更</summary>
            public void UpdateOrder(bool order)
            {
                // True shows the UpOrder icon and false shows the DownOrder icon; exactly one of
                // the two is active.
                this.orderUp = order;
                this.UpOrder.SetActive(this.orderUp);
                this.DownOrder.SetActive(!this.orderUp);
            }

            /// <summary>ガイドビューボタン押下</summary>
            public void OnClickButton()
            {
                // The order is toggled before the callback runs, so the callback receives the new
                // value. For example, false becomes true and true is passed on.
                this.UpdateOrder(!this.orderUp);
                if (this.OnClickCallback != null)
                {
                    this.OnClickCallback(this.orderUp);
                }
            }
        }
    }
}
