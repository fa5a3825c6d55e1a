/*
 * Bobs a RectTransform vertically in a loop: an animated rise over animeTime, then a pause of
 * endWaitTime, then a restart. It snaps back to its starting position when disabled.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
    public class PointingAnime : MonoBehaviour
    {
        [SerializeField]
        private RectTransform obj;
        [SerializeField]
        private AnimationCurve curve = AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField]
        private float moveY = 10.0f;
        [SerializeField]
        private float animeTime = 0.4f;
        [SerializeField]
        private float endWaitTime = 0.8f;

        private Vector2 startPos;
        private float time;

        private void Awake()
        {
            if (obj == null)
            {
                this.obj = GetComponent<RectTransform>();
            }

            this.startPos = this.obj.anchoredPosition;
        }

        private void Update()
        {
            time += Time.deltaTime;
            if (time <= animeTime)
            {
                var anchoredPosition = this.startPos;
                anchoredPosition.y += this.curve.Evaluate(time / animeTime) * moveY;
                this.obj.anchoredPosition = anchoredPosition;
            }
            else if (time >= animeTime + endWaitTime)
            {
                this.time = 0;
            }
        }

        private void OnDisable()
        {
            this.obj.anchoredPosition = this.startPos;
            this.time = 0;
        }
    }
}
