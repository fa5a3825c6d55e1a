/*
 * Shows the selected guest in the briefing: the leader card thumbnail, the level and the name.
 * SetLoading puts a loading icon in the icon area and blanks the texts. Set cleans up first and
 * then fills in the data for a ListUser. Cleanup removes the loading icon, releases the thumbnail
 * and detaches anything left under IconSpace.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Menu.Icon;
using Proto;
using Assets.Scripts.Application.Menu.LiveLesson.Util;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    public class GuestInfoController : MonoBehaviour
    {
        #region Field

        [SerializeField]
        private RectTransform iconSpace;
        [SerializeField]
        private Text levelText;
        [SerializeField]
        private Text nameText;

        [SerializeField]
        private CardThumbnailBaseController.ThumbnailType thumbnailType;

        #endregion Field


        #region Property

        public RectTransform IconSpace { get { return this.iconSpace; } }

        /// <summary>
        /// The loading icon created by SetLoading. It is kept so repeated calls reuse one icon and
        /// so Cleanup can destroy it.
        /// </summary>
        private GameObject LoadingIconInstance { get; set; }

        public Text LevelText { get { return this.levelText; } }

        public Text NameText { get { return this.nameText; } }

        public CardThumbnailBaseController.ThumbnailType ThumbnailType { get { return this.thumbnailType; } }

        #endregion Property


        #region Method

        public void SetLoading()
        {
            // ロード中リソースを適応する.
            if (this.LoadingIconInstance == null)
            {
                // This is the offset from the pivot to the rect center. For example, a pivot of
                // (0,1) and a 200x100 rect give a pivotDistance of (0.5,-0.5) and a position of
                // (100,-50), which puts the icon in the center of iconSpace.
                Vector2 pivotDistance = new Vector2(0.5f, 0.5f) - this.iconSpace.pivot;
                Vector2 loadingPosition =
                    new Vector2
                    (
                        this.iconSpace.rect.width * pivotDistance.x,
                        this.iconSpace.rect.height * pivotDistance.y
                    );

                // A new loading icon is created only while none exists, so repeated SetLoading
                // calls keep a single one.
                this.LoadingIconInstance = LoadingIcon.CreateLoadingIcon
                                           (
                                               this.iconSpace,
                                               loadingPosition
                                           );
            }

            this.levelText.text = string.Empty;
            this.nameText.text = string.Empty;
        }

        public void Set(ListUser listUser)
        {
            // クリーンアップ.
            this.Cleanup();

            // For a null user the area stays empty after cleanup, and the texts keep their
            // previous values.
            if (listUser == null)
            {
                return;
            }

            CardThumbnailUtil.Create
            (
                listUser.leader,
                this.ThumbnailType,
                LiveLessonSceneManager.TextureMaker,
                this.IconSpace
            );

            string labelLevel;
            if (!I2.Loc.LocalizationManager.TryGetTermTranslation("LabelLv", out labelLevel))
            {
                // The fallback template is used when the "LabelLv" term is missing, so a level of
                // 12 shows as "Lv.12".
                labelLevel = "Lv.{0}";
            }

            this.levelText.text = string.Format(labelLevel, listUser.level);
            this.nameText.text = listUser.name;
        }

        public void Cleanup()
        {
            this.CleanupLoadingIcon();
            CardThumbnailUtil.Release(this.IconSpace);
            // DetachChildren unparents the remaining children without destroying them.
            this.IconSpace.DetachChildren();
        }

        private void CleanupLoadingIcon()
        {
            if (this.LoadingIconInstance == null)
            {
                return;
            }
            GameObject.Destroy(this.LoadingIconInstance);
            this.LoadingIconInstance = null;
        }

        #endregion Method
    }
}
