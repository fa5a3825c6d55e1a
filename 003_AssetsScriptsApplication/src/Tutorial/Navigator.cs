/*
 * Initialize is meant to run first, hiding the balloon and parking the character at its hidden
 * spot; SetChibiChara must supply a character before any animation request has effect. The walk
 * routines tween the character root between the two spots while switching animations, and the
 * message routines type into the balloon's text until a skip signal cuts to the full text, with
 * the term variants translating first.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.ChibiCharacter;
using DG.Tweening;
using I2.Loc;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Tutorial
{
    /// <summary>
    /// The tutorial's guide: a chibi character that walks in and out, and a message balloon whose
    /// text is typed out one character at a time.
    /// </summary>
    public class Navigator : MonoBehaviour
    {
        /// <summary>
        /// Where the guide stands; Keep leaves it where it is.
        /// </summary>
        public enum PresetPosition
        {
            Keep,
            Top,
            Middle,
            Bottom,
        }

        /// <summary>
        /// Moved by SetNavigatorPos; when unset, the navigator's own transform is moved and must
        /// then be a RectTransform for the cast to succeed.
        /// </summary>
        [SerializeField] private RectTransform root;
        [SerializeField] private Vector2 topPosition;
        [SerializeField] private Vector2 middlePosition;
        [SerializeField] private Vector2 bottomPosition;
        [SerializeField] private GameObject messageBalloon;
        [SerializeField] private Text messageText;
        [SerializeField] private Transform chibiCharaRoot;
        [SerializeField] private Vector3 chibiCharaShowPosition;
        [SerializeField] private Vector3 chibiCharaHidePosition;
        [SerializeField] private float chibiCharaMoveTime = 0.5f;
        /// <summary>
        /// Seconds between typed characters; at the default 0.03, a ten-character message takes
        /// about 0.3 seconds.
        /// </summary>
        [SerializeField] private float textWait = 0.03f;

        /// <summary>
        /// Set by SetChibiChara; while null, animation requests are ignored.
        /// </summary>
        private ChibiCharacterController chibiChara;

        public void Initialize()
        {
            ActiveMessageBalloon(false);
            if (chibiCharaRoot != null)
            {
                chibiCharaRoot.localPosition = chibiCharaHidePosition;
            }
        }

        /// <summary>
        /// Puts the guide's character under this navigator.
        /// </summary>
        public void SetChibiChara(ChibiCharacterController controller)
        {
            chibiChara = controller;
            // Without a chibiCharaRoot the character goes directly under the navigator; passing
            // false keeps its local position values rather than its world position.
            controller.transform.SetParent(chibiCharaRoot != null ? chibiCharaRoot : transform, false);
        }

        public void SetChibiCharaAnime(string name)
        {
            if (chibiChara != null)
            {
                chibiChara.StartSequence(name);
            }
        }

        public void SetNavigatorPos(PresetPosition preset)
        {
            var t = root != null ? root : (RectTransform)transform;
            // Keep matches no case, so the position is left unchanged.
            switch (preset)
            {
                case PresetPosition.Top:
                    t.anchoredPosition = topPosition;
                    break;
                case PresetPosition.Middle:
                    t.anchoredPosition = middlePosition;
                    break;
                case PresetPosition.Bottom:
                    t.anchoredPosition = bottomPosition;
                    break;
            }
        }

        public IEnumerator InChibiCharaRoutine()
        {
            yield return MoveChibiChara(chibiCharaHidePosition, chibiCharaShowPosition);
        }

        public IEnumerator OutChibiCharaRoutine()
        {
            yield return MoveChibiChara(chibiCharaShowPosition, chibiCharaHidePosition);
        }

        /// <summary>
        /// Walks the character from one spot to the other, then lets it stand idle.
        /// </summary>
        private IEnumerator MoveChibiChara(Vector3 from, Vector3 to)
        {
            // With no root there is nothing to move, so the walk ends at once and no animation
            // changes.
            if (chibiCharaRoot == null)
            {
                yield break;
            }
            SetChibiCharaAnime("Move");
            chibiCharaRoot.localPosition = from;
            var moving = true;
            // The tween's completion callback clears the flag and WaitWhile holds the coroutine
            // until then, so a caller yielding this routine resumes only after the walk ends.
            chibiCharaRoot.DOLocalMove(to, chibiCharaMoveTime).OnComplete(() => moving = false);
            yield return new WaitWhile(() => moving);
            SetChibiCharaAnime("Idle");
        }

        public void ActiveMessageBalloon(bool active)
        {
            if (messageBalloon != null)
            {
                messageBalloon.SetActive(active);
            }
        }

        /// <summary>
        /// Types message out; once skip completes or fires, the rest is shown at once. Ends when the
        /// whole message stands.
        /// </summary>
        public IEnumerator UpdateMessage(IObservable<Unit> skip, string message)
        {
            // A null message becomes empty, so the loop never runs and the text is simply cleared.
            message = message ?? string.Empty;
            var skipped = false;
            // Both a value and completion set the flag, so an observable that signals on subscribe
            // skips typing entirely; disposing the subscription stops later signals once typing
            // ends.
            using (skip.Subscribe(_ => skipped = true, () => skipped = true))
            {
                // For "Hi!" the text becomes "H", "Hi", "Hi!" with a wait after each; a skip
                // during the first wait stops the loop with "H" shown.
                for (var length = 1; length <= message.Length && !skipped; length++)
                {
                    messageText.text = message.Substring(0, length);
                    yield return YieldCache.WaitForSeconds(textWait);
                }
            }
            // Written whether typing finished or was skipped, so the routine always ends with the
            // whole message shown.
            messageText.text = message;
        }

        public IEnumerator UpdateMessageWithTerm(IObservable<Unit> skip, string term)
        {
            return UpdateMessage(skip, LocalizationManager.GetTermTranslation(term));
        }

        public IEnumerator UpdateMessageWithTermFormat(IObservable<Unit> skip, string term, params object[] args)
        {
            var format = LocalizationManager.GetTermTranslation(term);
            // A null format is passed on as null rather than formatted, since string.Format would
            // throw on it; for example "{0} left" with 3 gives "3 left".
            return UpdateMessage(skip, format == null ? null : string.Format(format, args));
        }
    }
}
