/*
 * Animates one tutorial speech dialog with DOTween: showing scales it up from zero, a new talk
 * fades the old text out, swaps it and resizes the background, and hiding fades the text and
 * shrinks the dialog before deactivating it. The background height grows with the number of lines
 * in the text. Each call builds its own sequence and calls onComplete at its end when one is
 * given.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial
{
    using DG.Tweening;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class TutorialDialogController : MonoBehaviour
    {
        [SerializeField]
        private RectTransform dialogTransform;
        [SerializeField]
        private RectTransform dialogBG;
        [SerializeField]
        private Text dialogText;
        [SerializeField]
        private Vector2 defaultSize;
        [SerializeField]
        private float heightStep;

        /// <summary>
        /// Height is defaultSize.y plus heightStep per line, counted by splitting on newlines; with
        /// y 100 and step 30, a two-line text gives 160, and an empty text still counts as one
        /// line, giving 130.
        /// </summary>
        private Vector2 GetDialogSize(string text) => 
            new Vector2(this.defaultSize.x, this.defaultSize.y + (this.heightStep * text.Split(new string[] { "\n" }, StringSplitOptions.None).Length));

        public void HideDialog(Action onComplete)
        {
            Tween t1 = this.dialogText.DOFade(0f, 0.1f);
            Tween t2 = this.dialogTransform.DOScale(0f, 0.3f).SetEase<Tweener>(Ease.OutExpo);
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            sequence.Append(t1);
            sequence.Append(t2);
            // Deactivation comes after onComplete and only once the shrink has finished.
            sequence.AppendCallback(delegate {
                if (onComplete != null)
                {
                    onComplete();
                }
                base.gameObject.SetActive(false);
            });
        }

        public void NextTalk(string text, Action onComplete)
        {
            Tween t1 = this.dialogText.DOFade(0f, 0.1f);
            Tween t2 = this.dialogBG.DOSizeDelta(this.GetDialogSize(text), 0.3f, false).SetEase<Tweener>(Ease.OutExpo);
            Tween t3 = this.dialogText.DOFade(1f, 0.1f);
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            sequence.Append(t1);
            // The text is swapped only after the old text has faded out, so the change never shows
            // at full opacity.
            sequence.AppendCallback(delegate {
                this.dialogText.text = text;
            });
            sequence.Append(t2);
            sequence.Append(t3);
            sequence.AppendCallback(delegate {
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }

        public void ShowDialog(string text, Action onComplete)
        {
            // The background is sized at once, without a tween, since the dialog is about to grow
            // from zero scale.
            this.dialogBG.sizeDelta = this.GetDialogSize(text);
            // This fade is not part of the sequence and starts at once, so the text is already
            // transparent when the sequence later fades it in.
            this.dialogText.DOFade(0f, 0.1f);
            Tween t2 = this.dialogTransform.DOScale(Vector3.one, 0.3f).SetEase<Tweener>(Ease.OutExpo);
            Tween t3 = this.dialogText.DOFade(1f, 0.3f);
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            // The first callback activates the object and zeroes its scale, so the scale-up that
            // follows starts from nothing.
            sequence.AppendCallback(delegate {
                base.gameObject.SetActive(true);
                this.dialogTransform.localScale = Vector3.zero;
                this.dialogText.text = text;
            });
            sequence.Append(t2);
            sequence.Append(t3);
            sequence.AppendCallback(delegate {
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }
    }
}
