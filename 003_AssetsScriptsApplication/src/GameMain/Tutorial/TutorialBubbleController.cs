/*
 * Shows tutorial text in a speech bubble one character at a time, sizing the bubble background to
 * fit the text.
 */
using DG.Tweening;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class TutorialBubbleController : MonoBehaviour
    {
        [SerializeField]
        private RectTransform dialogTransform;
        [SerializeField]
        private RectTransform dialogBG;
        [SerializeField]
        private Text dialogText;

        [SerializeField]
        private Vector2 dialogDefaultHeight = new Vector2(53,60);

        [SerializeField]
        private float dialogDefaultStepHeight = 23;

        [SerializeField]
        private float dialogDefaultStepWidth = 25;

        [SerializeField]
        private float textWait = 0.03f;

        public void StartShowTextRoutine(string text, System.Action onComplete)
        {
            string[] partText = text.Split(new string[] { "\n" }, System.StringSplitOptions.None);
            
            // Width is 53 plus the longest line times the step width, so 4 characters with step 25
            // gives 153; the y component keeps its serialized height.
            dialogDefaultHeight.x = 53f + partText.Max(arg => arg.Length) * dialogDefaultStepWidth;

            dialogBG.DOSizeDelta(dialogDefaultHeight, 0);
            StartCoroutine(ShowTextRoutine(text, onComplete));
        }

        IEnumerator ShowTextRoutine(string text, System.Action onComplete)
        {
            dialogText.text = string.Empty;
            var index = 0;
            dialogBG.DOSizeDelta(dialogDefaultHeight, 0);
            // Each character waits textWait seconds. An empty string skips the loop and calls
            // onComplete at once.
            while (dialogText.text.Length != text.Length)
            {
                var chara = text[index];
                if (chara == '\n')
                {
                    var size = dialogBG.sizeDelta;
                    // Each newline adds one step, so two newlines with step 23 raise a height of
                    // 60 to 106.
                    size.y += dialogDefaultStepHeight; 
                    dialogBG.DOSizeDelta(size, 0.05f);
                }
                dialogText.text += text[index];
                index++;
                yield return YieldCache.WaitForSeconds(textWait);
            }
            if (onComplete != null)
            {
                onComplete();
            }
        }

        public void HideText(System.Action onComplete)
        {
            // Deactivating the object also stops a running text reveal, and that reveal's
            // onComplete then never runs.
            this.gameObject.SetActive(false);
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
