/*
 * Shows a title and subtitle and hides itself when both are empty. Each setter writes its text and
 * then calls CheckTextEmpty, which also runs in Awake. CheckTextEmpty toggles the whole object and
 * the subtitle background. All three references must be assigned, because the check reads them
 * without null tests.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Adventure.UI
{
    /// <summary>
    /// キャプション表示管理クラス。
    /// </summary>
    public class CaptionController : MonoBehaviour
    {
        /// <summary>
        /// タイトルテキスト。
        /// </summary>
        [SerializeField]
        private Text titleText;

        /// <summary>
        /// サブタイトルテキスト。
        /// </summary>
        [SerializeField]
        private Text subTitleText;

        /// <summary>
        /// サブタイトル背景。
        /// </summary>
        [SerializeField]
        private GameObject subTitleBase;

        /// <summary>
        /// タイトルテキスト。
        /// </summary>
        public Text TitleText
        {
            get { return this.titleText; }
        }

        /// <summary>
        /// サブタイトルテキスト。
        /// </summary>
        public Text SubTitleText
        {
            get { return this.subTitleText; }
        }

        /// <summary>
        /// サブタイトル背景。
        /// </summary>
        public GameObject SubTitleBase
        {
            get { return this.subTitleBase; }
        }

        /// <summary>
        /// タイトル。
        /// </summary>
        public string Title
        {
            get
            {
                return this.TitleText.text;
            }
            set
            {
                // Writes the field while the getter reads the property; both point to the same
                // Text.
                this.titleText.text = value;
                // アクティブフラグの設定
                this.CheckTextEmpty();
            }
        }

        /// <summary>
        /// サブタイトル。
        /// </summary>
        public string SubTitle
        {
            get
            {
                return this.SubTitleText.text;
            }
            set
            {
                this.SubTitleText.text = value;
                // アクティブフラグの設定
                this.CheckTextEmpty();
            }
        }

        /// <summary>
        /// 起動処理。
        /// </summary>
        private void Awake()
        {
            // アクティブフラグの設定
            this.CheckTextEmpty();
        }

        /// <summary>
        /// テキスト入力状況を判断し、表示非表示を切り替える。
        /// </summary>
        private void CheckTextEmpty()
        {
            // The object stays active if either text is non-empty. A title of "A" with an empty
            // subtitle is shown, with the subtitle background hidden.
            if (string.IsNullOrEmpty(this.TitleText.text)
                && string.IsNullOrEmpty(this.SubTitleText.text))
            {
                // Setting Title or SubTitle later on the inactive object runs this check again and
                // can show it.
                this.gameObject.SetActive(false);
            }
            else
            {
                this.gameObject.SetActive(true);
            }

            // The subtitle background follows only the subtitle text, whatever the title holds.
            if (string.IsNullOrEmpty(this.SubTitleText.text))
            {
                this.SubTitleBase.SetActive(false);
            }
            else
            {
                this.SubTitleBase.SetActive(true);
            }
        }
    }
}
