/*
 * Shows floating score numbers from a pool of ScoreCountContentController objects that is reused.
 * GetContent hands out an inactive pooled label or creates a new one. Each Show method positions
 * the label and tweens it with DOTween, and the tween's final callback deactivates the label,
 * which returns it to the pool. ShowScoreCount pops a total at the wall pivot, ShowCount floats
 * and fades a number after a half-second delay, and ShowAdditionalCount moves a "+N" label without
 * fading it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain
{
    public class ScoreCountController : MonoBehaviour
    {
        [SerializeField]
        ScoreCountContentController countObjectPrefab;
        [SerializeField]
        Vector3 fadeOffset;
        [SerializeField]
        Vector3 popOffset;
        [SerializeField]
        AnimationCurve tweenCurve;
        [SerializeField]
        AnimationCurve fadeCurve;
        [SerializeField]
        AnimationCurve popCurve;
        [SerializeField]
        float fadeDuration = 0.3f;
        /// <summary>
        /// The label pool, where an inactive entry counts as free. Entries set in the inspector are
        /// reused too; Capacity only presizes the list.
        /// </summary>
        [SerializeField]
        List<ScoreCountContentController> objectList = new List<ScoreCountContentController>() { Capacity = 10 };

        ScoreCountContentController GetContent()
        {
            // Finds the first free label by linear search; the pool grows only when every entry is
            // active.
            var value = objectList.FirstOrDefault(arg => !arg.gameObject.activeSelf);
            if (value == null)
            {
                value = GameObject.Instantiate(countObjectPrefab);
                value.transform.SetParent(this.transform);
                // SetParent keeps the world transform, which can change the local scale, so the
                // scale is reset to one.
                value.transform.localScale = Vector3.one;
                objectList.Add(value);
            }
            value.gameObject.SetActive(true);
            return value;
        }

        public void ShowCount(int count, Vector3 position)
        {
            StartCoroutine(ShowCountRoutine(count, position));
        }

        public void ShowScoreCount(int count)
        {
            var value = GetContent();
            // The "#,0" format adds group separators, e.g. 12345 becomes 12,345 with the current
            // culture's separator.
            value.InitializeCount(count.ToString("#,0"));
            value.transform.position = GameMainManager.GetInstance().DiscGridController.WallPivot.transform.position;
            value.transform.localScale = Vector3.one * 1.2f;
            value.gameObject.SetActive(true);
            value.CanvasGroup.alpha = 1;

            // Timeline: 0.1 s scale from 1.2 down to 1, a 0.5 s hold, a fade over fadeDuration,
            // then deactivation. With the default 0.3, the label is freed after 0.9 s.
            var seq = DOTween.Sequence();
            seq.Append(value.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack));
            seq.AppendInterval(0.5f);
            seq.Append(value.CanvasGroup.DOFade(0f, fadeDuration).SetEase(fadeCurve));
            seq.AppendCallback(() =>
            {
                value.gameObject.SetActive(false);
            }
            );
        }

        IEnumerator ShowCountRoutine(int count, Vector3 position)
        {
            // The delay comes before a label is taken, so nothing is shown for the first half
            // second.
            yield return YieldCache.WaitForSeconds(.5f);

            var value = GetContent();
            value.InitializeCount(count.ToString("#,0"));
            value.transform.position = position;
            value.gameObject.SetActive(true);

            Vector3 targetPosition = position + fadeOffset;

            // Move and fade start together and each lasts fadeDuration; the fade's completion
            // frees the label.
            value.transform.DOMove(targetPosition, fadeDuration).SetEase(tweenCurve);
            value.CanvasGroup.alpha = 1;
            value.CanvasGroup.DOFade(0, fadeDuration).SetEase(fadeCurve).OnComplete(() =>
            {
                value.gameObject.SetActive(false);
            });

        }

        public void ShowAdditionalCount(int count, Vector3 position)
        {
            var value = GetContent();
            // Uses plain ToString, so there are no group separators: 1500 shows as +1500.
            value.InitializeCount("+" + count.ToString());
            value.transform.position = position;
            value.gameObject.SetActive(true);

            Vector3 targetPosition = position + popOffset;

            // Alpha stays at 1 for the whole move, and only the move's completion hides the label.
            value.CanvasGroup.alpha = 1;
            value.transform.DOMove(targetPosition, fadeDuration).SetEase(popCurve).OnComplete(() =>
            {
                value.gameObject.SetActive(false);
            }
            );
        }
    }
}
