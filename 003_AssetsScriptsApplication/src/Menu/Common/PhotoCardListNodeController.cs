/*
 * Controls one node in the photo card list: its picture, equip badge, inverted overlay, click
 * button and awakening/limit condition marks. Callers load the texture through the picture
 * accessors and toggle each part on its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Common
{

    class PhotoCardListNodeController : ControllerBase
    {
        [SerializeField] GameObject objectBase;

        [SerializeField] UIButton buttonPhotoCardListNode;

        [SerializeField] GameObject objectImagePicture;
        [SerializeField] RawImage rawImagePicture;

        [SerializeField] GameObject objectEquipBadge;

        [SerializeField] GameObject objectInverse;

        [SerializeField] GameObject objectPhotoConditionGroup;
        [SerializeField] GameObject objectConditionKirameki;
        [SerializeField] GameObject objectConditionTokimeki;
        [SerializeField] GameObject objectConditionLimit01;
        [SerializeField] GameObject objectConditionLimit03;



        public void Enable( bool isEnable )
        {
            objectBase.SetActive( isEnable );
        }


        public void EnableInvert( bool isEnable )
        {
            objectInverse.SetActive( isEnable );
        }


        /// <summary>
        /// Disables the button component only, and the node stays visible.
        /// </summary>
        public void EnableButton( bool isEnable )
        {
            buttonPhotoCardListNode.enabled = isEnable;
        }


        /// <summary>
        /// Listeners add up over repeated calls and are never removed here.
        /// </summary>
        public void SetOnClickButtonAction( UnityAction action )
        {
            buttonPhotoCardListNode.onClick.AddListener( action );
        }


        public void EnableEquipBadge( bool isEnable )
        {
            objectEquipBadge.SetActive( isEnable );
        }


        public void EnableImageLoadingPicture( bool isEnable )
        {
            objectImagePicture.SetActive( isEnable );
        }


        public Transform GetTransformImageLoadingPicture()
        {
            return rawImagePicture.transform;
        }


        public GameObject GetObjectImage()
        {
            return objectImagePicture;
        }


        public RawImage GetRawImage()
        {
            return rawImagePicture;
        }


        public void SetImageLoadingPicture( Texture2D texture )
        {
            rawImagePicture.texture = texture;
        }


        /// <summary>
        /// Always shows the condition group and turns on at most one of the four marks. An index
        /// matching none of them leaves the group visible with every mark hidden.
        /// </summary>
        public void SetCondition( CardResourceIndex resourceIndex )
        {
            objectPhotoConditionGroup.SetActive( true );

            objectConditionKirameki.SetActive( CardResourceIndex.Kirameki == resourceIndex );
            objectConditionTokimeki.SetActive( CardResourceIndex.Tokimeki == resourceIndex );
            objectConditionLimit01.SetActive( CardResourceIndex.Thumbnail1 == resourceIndex );
            objectConditionLimit03.SetActive( CardResourceIndex.Thumbnail2 == resourceIndex );
        }

    }

}
