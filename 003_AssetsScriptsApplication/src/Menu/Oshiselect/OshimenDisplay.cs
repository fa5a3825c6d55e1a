/*
 * Shows the current partner member's current-season dear point, picture and comment. SetOshimen is
 * the only way in. Each call drops the dear-point subscription of the previous member, passes the
 * member and picture ids to the picture display, and fills the comment display once it reports
 * ready. Any serialized display left unassigned is skipped.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    ///     現在設定中のパートナーを表示するクラス。
    /// </summary>
    public class OshimenDisplay : MonoBehaviour, IOshimenDisplay
    {
        // 季節に紐づいた推し度
        [SerializeField] private DearPointDisplay currentSeasonDearPointUi;

        [SerializeField] private OshimenPictureDisplay pictureUi;

        /// <summary>
        ///     コメント表示
        /// </summary>
        [SerializeField] private CommentDisplay commentDisplay;

        /// <summary>
        /// Subscriptions for the member now shown; null until the first SetOshimen call.
        /// </summary>
        private CompositeDisposable currentTasks;

        public void SetOshimen(IMember oshimen)
        {
            if (oshimen == null)
            {
                throw new ArgumentNullException("oshimen");
            }

            // Disposing first stops dear-point updates from an earlier member from overwriting the
            // new member's value.
            if (currentTasks != null)
            {
                currentTasks.Dispose();
            }
            // Also tied to the component, so the last set of subscriptions ends when it is
            // destroyed.
            currentTasks = new CompositeDisposable().AddTo(this);

            oshimen.ObserveDearPointOfCurrentSeason().Subscribe(SetCurrentSeasonDearPoint).AddTo(currentTasks);
            SetupPicture(oshimen);

            if (commentDisplay != null)
            {
                // コメントを表示する
                commentDisplay.ReadyAsync().Subscribe(
                    _ =>
                    {
                        commentDisplay.SetMemberId(oshimen.MemberId);
                        commentDisplay.Display();
                    }).AddTo(this);
            }
        }

        private void SetCurrentSeasonDearPoint(long value)
        {
            if (currentSeasonDearPointUi != null)
            {
                currentSeasonDearPointUi.SetValue(value);
            }
        }

        private void SetupPicture(IMember oshimen)
        {
            if (pictureUi != null)
            {
                pictureUi.Setup(oshimen.MemberId, oshimen.PictureId);
            }
        }
    }
}
