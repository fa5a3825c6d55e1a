/*
 * Styles one Utage choice button from the adventure model. Start reads the positive scenario
 * choice index from the row's ExArg1 column and, if a SceneController exists, passes its model to
 * Initialize. Initialize picks the enabled or disabled sprite and button state, and if the choice
 * is opened it activates the matching Tokimeki or Kirameki badge with its value.
 */
namespace Assets.Scripts.Application.Adventure.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    using Utage;

    /// <summary>
    /// 選択肢コントローラ
    /// </summary>
    [RequireComponent(typeof(AdvUguiSelection))]
    public class SelectionController : MonoBehaviour
    {
        /// <summary>
        /// 対象画像
        /// </summary>
        [SerializeField]
        private Image targetImage;

        /// <summary>
        /// 開放済み画像
        /// </summary>
        [SerializeField]
        private Sprite enableSprite;

        /// <summary>
        /// 未開放済み画像
        /// </summary>
        [SerializeField]
        private Sprite disableSprite;

        /// <summary>
        /// 選択ボタン
        /// </summary>
        [SerializeField]
        private Button button;

        /// <summary>
        /// 上昇パラメータ:時めき
        /// </summary>
        [SerializeField]
        private SelectionUpParameter tokimekiParameter;

        /// <summary>
        /// 上昇パラメータ:煌めき
        /// </summary>
        [SerializeField]
        private SelectionUpParameter kiramekiParameter;

        /// <summary>
        /// Cache for the UguiSelection property.
        /// </summary>
        private AdvUguiSelection _uguiSelection;

        /// <summary>
        /// Cache for the SceneController property. It stays null while no controller is found, so
        /// the search repeats on the next access.
        /// </summary>
        private SceneController _sceneController;

        #region プロパティ

        /// <summary>
        /// 対象画像
        /// </summary>
        public Image TargetImage
        {
            get
            {
                return this.targetImage;
            }
        }

        /// <summary>
        /// 開放済み画像
        /// </summary>
        public Sprite EnableSprite
        {
            get
            {
                return this.enableSprite;
            }
        }

        /// <summary>
        /// 未開放済み画像
        /// </summary>
        public Sprite DisableSprite
        {
            get
            {
                return this.disableSprite;
            }
        }

        /// <summary>
        /// 選択ボタン
        /// </summary>
        public Button Button
        {
            get
            {
                return this.button;
            }
        }

        /// <summary>
        /// 上昇パラメータ:時めき
        /// </summary>
        public SelectionUpParameter TokimekiParameter
        {
            get
            {
                return this.tokimekiParameter;
            }
        }

        /// <summary>
        /// 上昇パラメータ:煌めき
        /// </summary>
        public SelectionUpParameter KiramekiParameter
        {
            get
            {
                return this.kiramekiParameter;
            }
        }

        /// <summary>
        /// 選択肢コンポーネント
        /// </summary>
        private AdvUguiSelection UguiSelection
        {
            get
            {
                // RequireComponent ensures an AdvUguiSelection sits on the same GameObject.
                return this._uguiSelection ?? (this._uguiSelection = this.GetComponent<AdvUguiSelection>());
            }
        }

        /// <summary>
        /// シーンコントローラ
        /// </summary>
        private SceneController SceneController
        {
            get
            {
                // Searches the whole scene, but only until a controller is found and cached.
                return this._sceneController ?? (this._sceneController = FindObjectOfType<SceneController>());
            }
        }

        #endregion

        #region Unityイベント

        private void Start()
        {
            AdvSelection data = this.UguiSelection.Data;

            // ExArg1を参照
            if (data.RowData.IsEmptyCell("ExArg1"))
            {
                return;
            }

            // A missing or unparsable value falls back to 0. For example, "3" gives index 3.
            int scenarioChoiceIndex = data.RowData.ParseCellOptional("ExArg1", 0);
            // Zero and negative values are rejected, so valid indices start at 1.
            if (scenarioChoiceIndex <= 0)
            {
                return;
            }

            if (this.SceneController == null)
            {
                return;
            }

            this.Initialize(this.SceneController.Model, scenarioChoiceIndex);
        }

        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="model">アドベンチャーモデル</param>
        /// <param name="index">選択肢インデックス</param>
        private void Initialize(AdventureModel model, int index)
        {
            // With no model, the button keeps its default look.
            if (model == null)
            {
                return;
            }

            var enable = true;
            // In album mode, only opened choices are enabled. Otherwise a ChoicedIndex of 0
            // enables every choice, and any other value enables only the matching one. For
            // example, ChoicedIndex 2 enables index 2 and disables index 3.
            if (model.IsAlbumMode)
            {
                enable = model.IsScenarioChoicesOpened(index);
            }
            else if (model.ChoicedIndex == 0)
            {
                enable = true;
            }
            else
            {
                enable = model.ChoicedIndex == index;
            }

            // The sprite and the button's interactability always follow the same flag.
            this.TargetImage.sprite = enable ? this.EnableSprite : this.DisableSprite;
            this.Button.interactable = enable;

            // The badge depends only on whether the choice is opened, not on the enable flag, so a
            // disabled choice can still show its value.
            if (model.IsScenarioChoicesOpened(index))
            {
                SelectionUpParameter parameter = null;

                // Choice types other than these two leave parameter null, and no badge is shown.
                switch (model.GetScenarioChoiceType(index))
                {
                    case AdventureModel.ChoiceType.Tokimeki:
                        parameter = this.TokimekiParameter;
                        break;
                    case AdventureModel.ChoiceType.Kirameki:
                        parameter = this.KiramekiParameter;
                        break;
                }

                if (parameter == null)
                {
                    return;
                }

                // The badge is only activated here. Nothing in this class hides it again.
                parameter.gameObject.SetActive(true);
                parameter.SetParameter(model.GetScenarioChoiceValue(index));
            }
        }
    }
}
