/*
 * Shows one help article under its parent and child titles. Inquiry-type articles also get a
 * button that sends mail built from the child's title and mail body. Long bodies are split at line
 * breaks into several Text objects of roughly MaxChars each, and the clones of the body Text are
 * reused across calls. Hide drops the button subscription that Show adds.
 */
using Quanonia;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using System.Text;
using System.Linq;
using Assets.Scripts.Application.Mails;
using Assets.Scripts.Application.Inquiries;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Profile;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Help
{
    public class HelpDetailController : ControllerBase
    {
        // UnityはText Meshの最大頂点数65535を超えると描画しないので余裕を見て15000で行を分けるようにする
        private const int MaxChars = 15000;

        [SerializeField]
        private Text title;

        [SerializeField]
        private Text subTitle;

        [SerializeField]
        private Text body;

        [SerializeField]
        private ScrollRect scrollRect;

        [SerializeField]
        private GameObject inquiryRoot;

        [SerializeField]
        private UIButton inquiryButton;

        private IInquirySender inquirySender;

        private CompositeDisposable compositeDisposable = new CompositeDisposable();

        private void OnDestroy()
        {
            this.compositeDisposable.Dispose();
        }

        protected override void OnInitailize()
        {
            // The sender is built once from the current user's details and the inquiry address in
            // master data, which is empty if that constant is missing.
            this.inquirySender = new InquirySender(
                     new Mailer(),
                     MasterUtil.GetConstantValue<string>("inquiry_mail_address", string.Empty),
                     UserService.User.uid.ToString(),
                     UserService.User.muid,
                     new Fullname(
                         UserService.User.firstname,
                         UserService.User.lastname),
                     UserService.User.nickname,
                     MasterUtil.GenerateVersion());

            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Extra clones of the body Text, kept between calls and reused by index; body itself
        /// always holds the first chunk.
        /// </summary>
        private List<Text> texts = new List<Text>();

        public void Show(Quanonia.Help parent, Quanonia.Help child)
        {
            // The scroll position resets to the top for each new article.
            this.scrollRect.verticalNormalizedPosition = 1f;

            this.title.text = parent.title;
            this.subTitle.text = child.title;

            // Clones left on by a longer earlier article are hidden first; AddText turns on only
            // the ones this article needs.
            this.texts.ForEach(txt => txt.gameObject.SetActive(false));
            if (child.body.Length <= MaxChars)
            {
                this.body.text = child.body;
            }
            else
            {
                // An index of −1 stands for the body Text itself, so the first chunk goes to body
                // and later chunks go to clones 0, 1 and so on.
                var textIndex = -1;
                var sb = new StringBuilder();
                var lines = child.body.Split('\n');
                foreach (var line in lines)
                {
                    // A chunk is cut before any line that would push it past MaxChars. The
                    // sb.Length > 0 check stops a line longer than MaxChars from producing an
                    // empty chunk; that line gets a chunk of its own instead. For example, three
                    // 8000-character lines give one line per chunk, shown in body, clone 0 and
                    // clone 1.
                    if (sb.Length > 0 && sb.Length + line.Length > MaxChars)
                    {
                        this.AddText(textIndex, sb.ToString());
                        sb.Length = 0;
                        textIndex++;
                    }
                    sb.AppendLine(line);
                }

                this.AddText(textIndex, sb.ToString());
            }

            var type = (MasterUtil.HelpType)(int)child.type;
            this.inquiryRoot.SetActive(type == MasterUtil.HelpType.Inquiry);
            if (type == MasterUtil.HelpType.Inquiry)
            {
                this.inquiryButton.OnClickAsObservable()
                    .Subscribe(_ =>
                    {
                        this.inquirySender.Execute(child.title, child.mail_body);
                    })
                    .AddTo(this.compositeDisposable);
            }
        }

        public void Hide()
        {
            // Clear disposes the subscriptions but keeps the composite usable for the next Show,
            // unlike Dispose in OnDestroy.
            this.compositeDisposable.Clear();
        }

        /// <summary>
        /// Show passes indices in order from −1 upward, so an index at or past the end creates one
        /// new clone. The clone goes under body's parent with an identity transform.
        /// </summary>
        private void AddText(int index, string str)
        {
            Text text = null;
            if (index == -1)
            {
                text = this.body;
            }
            else if (index >= this.texts.Count)
            {
                text = UnityEngine.Object.Instantiate(this.body);
                text.transform.SetParent(this.body.transform.parent, false);
                text.transform.localPosition = Vector3.zero;
                text.transform.localScale = Vector3.one;
                text.transform.localRotation = Quaternion.identity;
                this.texts.Add(text);
            }
            else
            {
                text = this.texts[index];
            }

            // Drops the trailing '\n' that AppendLine put after the chunk's last line.
            text.text = str.Last() == '\n' ? str.Substring(0, str.Length - 1) : str;
            text.gameObject.SetActive(true);
        }
    }
}
