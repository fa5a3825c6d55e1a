/*
 * Keeps a ScrollRect's scrollbars and a background image invisible until the content scrolls. It
 * then shows them and hides them again once half a second passes without a further scroll event.
 * Awake collects the images and subscribes to onValueChanged, each scroll restarts the timer, and
 * Update counts it down. Alpha is switched directly between 0 and 1, with no fade.
 */
using UnityEngine;
using UnityEngine.UI;
using UtageExtensions;

namespace Assets.Scripts.Application.UI
{
    public class UIScrollBar : MonoBehaviour
    {
        #region 변수

        [SerializeField]
        private GameObject objectScrollBar;

        private bool isEnableScrollBar;

        private ScrollRect scrollRect;
        private Image imageBarBG;
        private Image imageBarV;
        private Image imageBarH;
        private float hiddenWaitTime;

        #endregion

        #region 상속 함수 

        private void Awake()
        {
            // Needs a ScrollRect on this GameObject, and objectScrollBar must carry an Image.
            scrollRect = GetComponent<ScrollRect>();

            if (scrollRect.verticalScrollbar)
                imageBarV = scrollRect.verticalScrollbar.image;

            if (scrollRect.horizontalScrollbar)
                imageBarH = scrollRect.horizontalScrollbar.image;

            imageBarBG = objectScrollBar.GetComponent<Image>();

            if (imageBarV)
                imageBarV.SetAlpha(0);

            if (imageBarH)
                imageBarH.SetAlpha(0);

            imageBarBG.SetAlpha(0);

            scrollRect.onValueChanged.AddListener(EnableScrollBar);
        }

        private void Update()
        {
            // The timer keeps going below zero while the bars are hidden; each scroll resets it
            // before it is checked again.
            if (isEnableScrollBar && hiddenWaitTime <= 0)
            {
                isEnableScrollBar = false;
                EnableBar(false);
            }
            hiddenWaitTime -= Time.deltaTime;
        }

        #endregion

        #region 외부 함수

        public void EnableScrollBar(Vector2 vec2)
        {
            if (!isEnableScrollBar)
            {
                isEnableScrollBar = true;
                EnableBar(true);
            }

            // Every scroll event, even one while the bars are already visible, moves the hide time
            // 0.5 s ahead, so continuous scrolling keeps them shown.
            hiddenWaitTime = 0.5f;
        }

        #endregion

        #region 내부 함수

        /// <summary>
        /// Either scrollbar may be absent and is skipped; the background is always toggled.
        /// </summary>
        private void EnableBar(bool isEnable)
        {
            if (imageBarV)
                imageBarV.SetAlpha(isEnable ? 1 : 0);

            if (imageBarH)
                imageBarH.SetAlpha(isEnable ? 1 : 0);

            imageBarBG.SetAlpha(isEnable ? 1 : 0);
        }
        #endregion
    }
}
