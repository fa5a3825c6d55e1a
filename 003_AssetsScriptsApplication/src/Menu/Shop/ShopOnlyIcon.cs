/*
 * Shows or hides the shop-only badge by switching the Image component's enabled flag, leaving its
 * GameObject active; with no image assigned, Show and Hide do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary> ショップオンリーアイコンの値を保持するクラス </summary>
    public class ShopOnlyIcon : MonoBehaviour
    {
        #region SerializeField

        /// <summary> ショップオンリーアイコン </summary>
        [SerializeField]
        private UnityEngine.UI.Image image = null;

        #endregion


        #region public メソッド

        /// <summary> 表示する </summary>
        public void Show()
        {
            if (image != null)
            {
                image.enabled = true;
            }
        }
        /// <summary> 表示しない </summary>
        public void Hide()
        {
            if (image != null)
            {
                image.enabled = false;
            }
        }

        #endregion
    }
}
