/*
 * Drives a full-screen card viewer. OnInitailize clones a blind-screen prefab and moves the card
 * panel under it, so the whole view can be shown, hidden and destroyed as one object. Enable opens
 * or closes the view and picks the Close or ZoomOut button. While open, it sends the device back
 * key to that button and hides the menu footer, and closing undoes both. SetRarity chooses the
 * star sprites and stores the rarity, and EnableRarity then shows that many small and large stars.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Assertions;

using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.Common
{

    class PhotoCardLargeNodeController : ControllerBase
    {
        public enum ButtonType
        {
            Close,
            ZoomOut,
        }

        [SerializeField] GameObject prefabBlindScreen;
        [SerializeField] GameObject objectBase;

        [SerializeField] Text textCardName;
        [SerializeField] GameObject objectCardLarge;
        [SerializeField] RawImage rawImageCardLarge;

        [SerializeField] GameObject objectSRarity1;
        [SerializeField] Image imageSRarity1;

        [SerializeField] GameObject objectSRarity2;
        [SerializeField] Image imageSRarity2;

        [SerializeField] GameObject objectSRarity3;
        [SerializeField] Image imageSRarity3;

        [SerializeField] GameObject objectSRarity4;
        [SerializeField] Image imageSRarity4;

        [SerializeField] GameObject objectSRarity5;
        [SerializeField] Image imageSRarity5;

        [SerializeField] GameObject objectLRarity1;
        [SerializeField] Image imageLRarity1;

        [SerializeField] GameObject objectLRarity2;
        [SerializeField] Image imageLRarity2;

        [SerializeField] GameObject objectLRarity3;
        [SerializeField] Image imageLRarity3;

        [SerializeField] GameObject objectLRarity4;
        [SerializeField] Image imageLRarity4;

        [SerializeField] GameObject objectLRarity5;
        [SerializeField] Image imageLRarity5;

        [SerializeField] GameObject objectClose;
        [SerializeField] UIButton buttonClose;

        [SerializeField] GameObject objectZoomOut;
        [SerializeField] UIButton buttonZoomOut;

        /// <summary>
        /// The clone made in OnInitailize. Every other method that touches it needs OnInitailize to
        /// have run first.
        /// </summary>
        GameObject instanceBlindScreen;
        /// <summary>
        /// Written by SetRarity and read by EnableRarity to decide how many stars to show.
        /// </summary>
        long cardRarity;
        /// <summary>
        /// Records whether the footer was visible when the view opened, so closing shows it again
        /// only in that case. It is false until the first Enable(true).
        /// </summary>
        bool isDispFooter;

        /// <summary>
        /// Back-key redirect made on open. It is disposed and set to null on close.
        /// </summary>
        IDisposable deviceReturnbutton;


        /// <summary>
        /// The clone starts hidden with no stars, so nothing appears until Enable(true) is called.
        /// </summary>
        protected override void OnInitailize()
        {
            instanceBlindScreen = UnityEngine.Object.Instantiate( prefabBlindScreen );

            // Passing false keeps the panel's local layout rather than its world position when it
            // is reparented.
            objectBase.transform.SetParent( instanceBlindScreen.transform, false );

            instanceBlindScreen.SetActive( false );

            objectSRarity1.SetActive( false );
            objectSRarity2.SetActive( false );
            objectSRarity3.SetActive( false );
            objectSRarity4.SetActive( false );
            objectSRarity5.SetActive( false );
            objectLRarity1.SetActive( false );
            objectLRarity2.SetActive( false );
            objectLRarity3.SetActive( false );
            objectLRarity4.SetActive( false );
            objectLRarity5.SetActive( false );
        }


        /// <summary>
        /// Destroys the clone, and with it the reparented objectBase.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.Object.Destroy( instanceBlindScreen );
        }


        public void SetParent( Transform parent )
        {
            instanceBlindScreen.transform.SetParent( parent, false );
        }


        public void SetCardName( string name )
        {
            textCardName.text = name;
        }


        /// <summary>
        /// Both buttons get the same callback, so either one closes the view. Each call adds to the
        /// listeners already there.
        /// </summary>
        public void SetCloseAction( UnityAction close )
        {
            buttonClose.onClick.AddListener( close );
            buttonZoomOut.onClick.AddListener( close );
        }


        /// <summary>
        /// Only the button that matches buttonType is shown. When isEnable is false, both buttons
        /// are hidden whatever buttonType is.
        /// </summary>
        public void Enable( bool isEnable, ButtonType buttonType = ButtonType.Close )
        {
            instanceBlindScreen.SetActive( isEnable );

            objectBase.SetActive( isEnable );

            rawImageCardLarge.enabled = isEnable;

            objectClose.SetActive( isEnable && (buttonType == ButtonType.Close) );
            objectZoomOut.SetActive( isEnable && (buttonType == ButtonType.ZoomOut) );

            if (isEnable)
            {
                // activeSelf was just set from buttonType, so exactly one of these two branches
                // takes the back key.
                if (objectClose.activeSelf)
                    deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo( buttonClose );

                if (objectZoomOut.activeSelf)
                    deviceReturnbutton = BackKeyEvent.AsInterface().RedirectTo( buttonZoomOut );

                // The footer state is read before it is hidden, so the close path knows whether to
                // restore it.
                isDispFooter = SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.GetEnableFooter();

                if( isDispFooter )
                {
                    // フッターを非表示にする
                    SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.SetEnableFooter( false );
                }
            }
            else
            {
                // Uses the value saved on open. If the footer was already hidden then, it stays
                // hidden after closing.
                if( isDispFooter )
                {
                    // フッターを表示する
                    SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.SetEnableFooter( true );
                }                

                // The null check lets Enable(false) run safely before any open, or twice in a row.
                if (deviceReturnbutton != null)
                {
                    deviceReturnbutton.Dispose();
                    deviceReturnbutton = null;
                }
            }
        }


        public void EnableCardLarge( bool isEnable )
        {
            objectCardLarge.SetActive( isEnable );
        }


        /// <summary>
        /// Star i is shown only when cardRarity is at least i. For rarity 3, stars 1 to 3 of each
        /// size show and 4 and 5 stay hidden. A rarity of 0 or less shows none, and anything above
        /// 5 shows all five.
        /// </summary>
        public void EnableRarity( bool isEnable )
        {
            objectSRarity1.SetActive( isEnable && (1 <= cardRarity) );
            objectSRarity2.SetActive( isEnable && (2 <= cardRarity) );
            objectSRarity3.SetActive( isEnable && (3 <= cardRarity) );
            objectSRarity4.SetActive( isEnable && (4 <= cardRarity) );
            objectSRarity5.SetActive( isEnable && (5 <= cardRarity) );

            objectLRarity1.SetActive( isEnable && (1 <= cardRarity) );
            objectLRarity2.SetActive( isEnable && (2 <= cardRarity) );
            objectLRarity3.SetActive( isEnable && (3 <= cardRarity) );
            objectLRarity4.SetActive( isEnable && (4 <= cardRarity) );
            objectLRarity5.SetActive( isEnable && (5 <= cardRarity) );
        }


        /// <summary>
        /// Call this before EnableRarity. It sets the sprites and rarity but leaves every star
        /// hidden.
        /// </summary>
        public void SetRarity( long rarity, CardAwakening cardAwakening )
        {
            Sprite spriteL = null;
            Sprite spriteS = null;

            // An awakening value not listed here leaves both sprites null, so the star images get
            // no sprite.
            switch( cardAwakening )
            {
                case CardAwakening.None:
                    spriteL = MenuResourceManager.Instance.GetSpriteFromCommonTexture( "Star01" );
                    spriteS = MenuResourceManager.Instance.GetSpriteFromCommonTexture( "StarMini01" );
                    break;

                case CardAwakening.Kirameki:
                    spriteL = MenuResourceManager.Instance.GetSpriteFromCommonTexture( "Star03" );
                    spriteS = MenuResourceManager.Instance.GetSpriteFromCommonTexture( "StarMini03" );
                    break;

                case CardAwakening.Tokimeki:
                    spriteL = MenuResourceManager.Instance.GetSpriteFromCommonTexture( "Star02" );
                    spriteS = MenuResourceManager.Instance.GetSpriteFromCommonTexture( "StarMini02" );
                    break;
            }

            cardRarity = rarity;

            imageSRarity1.sprite = spriteS;
            imageSRarity2.sprite = spriteS;
            imageSRarity3.sprite = spriteS;
            imageSRarity4.sprite = spriteS;
            imageSRarity5.sprite = spriteS;

            imageLRarity1.sprite = spriteL;
            imageLRarity2.sprite = spriteL;
            imageLRarity3.sprite = spriteL;
            imageLRarity4.sprite = spriteL;
            imageLRarity5.sprite = spriteL;

            // Hides stars left over from an earlier card. The new count appears only after
            // EnableRarity(true).
            objectSRarity1.SetActive( false );
            objectSRarity2.SetActive( false );
            objectSRarity3.SetActive( false );
            objectSRarity4.SetActive( false );
            objectSRarity5.SetActive( false );
            objectLRarity1.SetActive( false );
            objectLRarity2.SetActive( false );
            objectLRarity3.SetActive( false );
            objectLRarity4.SetActive( false );
            objectLRarity5.SetActive( false );
        }


        /// <summary>
        /// Toggles only the RawImage component and leaves objectCardLarge active. Enable also sets
        /// this same flag.
        /// </summary>
        public void EnableCardLargeRawImage( bool isEnable )
        {
            rawImageCardLarge.enabled = isEnable;
        }


        public Transform GetTransformImageLoadingPicture()
        {
            return rawImageCardLarge.transform;
        }


        public void SetImageLoadingPicture( Texture2D texture )
        {
            rawImageCardLarge.texture = texture;
        }


        public GameObject GetOjectLoadingImage()
        {
            return objectCardLarge;
        }


        public RawImage GetRawImageLoadingImage()
        {
            return rawImageCardLarge;
        }

    }

}
