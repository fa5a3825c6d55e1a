/*
 * Shifts this RectTransform vertically in step with a ScrollRect, producing a parallax background.
 * Awake records the starting anchored position and enlarges the rect by scrollHeight. While the
 * component is enabled, each scroll change moves the rect down by scrollHeight times the
 * coefficient times the clamped vertical scroll position. OnEnable resets the position and
 * subscribes to the scroll event; OnDisable unsubscribes.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 背景スクロール制御
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class BGScroll : MonoBehaviour
    {
        /// <summary>
        /// ScrollRect
        /// </summary>
        [SerializeField]
        private ScrollRect scrollRect;

        /// <summary>
        /// RectTransform
        /// </summary>
        private RectTransform rectTransform;

        /// <summary>
        /// 初期アンカーポジション
        /// </summary>
        /// <value>The initial anchored position.</value>
        private Vector2 InitialAnchoredPosition { get; set; }

        /// <summary>
        /// ScrollHeight
        /// </summary>
        [SerializeField]
        [Range(0, 1280)]
        private float scrollHeight = 6;

        /// <summary>
        /// ScrollCoefficient
        /// </summary>
        [SerializeField]
        [Range(0, 1)]
        private float scrollCoefficient = 1f;

        /// <summary>
        /// ScrollHeight
        /// </summary>
        /// <value>The height of the scroll.</value>
        public float ScrollHeight
        {
            get
            {
                return this.scrollHeight;
            }
        }

        /// <summary>
        /// ScrollCoefficient
        /// </summary>
        public float ScrollCoefficient
        {
            get
            {
                return this.scrollCoefficient;
            }

            set
            {
                this.scrollCoefficient = value;
            }
        }

        /// <summary>
        /// ScrollRect
        /// </summary>
        public ScrollRect ScrollRect
        {
            get { return this.scrollRect; }
        }

        /// <summary>
        /// RectTransform
        /// </summary>
        private RectTransform RectTransform
        {
            get
            {
                // The component is fetched on first use and cached for later calls.
                return this.rectTransform ?? (this.rectTransform = this.GetComponent<RectTransform>());
            }
        }

        /// <summary>
        /// インスペクタに焼き付いた値を利用する
        /// Awake時に一度だけ実行される
        /// </summary>
        private void Awake()
        {
            // The starting position is captured before the resize and only once, so every later
            // enable returns to this same point.
            this.InitialAnchoredPosition = this.RectTransform.anchoredPosition;
            // Width and height each grow by scrollHeight. With the default of 6, the rect becomes
            // 6 units larger both ways, matching the full range it can be moved.
            this.RectTransform.sizeDelta += new Vector2(this.scrollHeight, this.scrollHeight);
        }

        /// <summary>
        /// スクロールバーのイベント開始
        /// </summary>
        private void OnEnable()
        {
            // Resetting on enable discards any offset left from the previous scroll session.
            this.RectTransform.anchoredPosition = this.InitialAnchoredPosition;
            // The listener is added here and removed in OnDisable, so enable and disable must stay
            // paired to avoid duplicate callbacks.
            this.ScrollRect.onValueChanged.AddListener(this.OnScrollRectValueChanged);
        }

        /// <summary>
        /// スクロールバーのイベント終了
        /// </summary>
        private void OnDisable()
        {
            this.ScrollRect.onValueChanged.RemoveListener(this.OnScrollRectValueChanged);
        }

        /// <summary>
        /// スクロールを移動した時の処理
        /// </summary>
        /// <param name="position">ポジション</param>
        public void OnScrollRectValueChanged(Vector2 position)
        {
            // スクロール可能な場合だけ実行する
            if (this.ScrollRect.content.rect.height <= this.ScrollRect.viewport.rect.height)
            {
                // When the content fits in the viewport there is nothing to scroll, and the
                // background keeps its current position.
                return;
            }

            // For example, with scrollHeight 6 and coefficient 1, position.y 1 moves the rect 6
            // units down and 0.5 moves it 3 units. Overscroll outside 0..1 is clamped, and a
            // coefficient of 0 keeps it fixed.
            this.RectTransform.anchoredPosition = this.InitialAnchoredPosition
                + new Vector2(0f, this.ScrollHeight * this.ScrollCoefficient * -Mathf.Clamp01(position.y));
        }
    }
}
