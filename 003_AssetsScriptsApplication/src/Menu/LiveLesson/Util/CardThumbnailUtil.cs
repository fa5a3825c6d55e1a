/*
 * Places a card thumbnail of a given type under a transform, first releasing a thumbnail already
 * found beneath it, and releases thumbnails either by controller or by the transform that holds
 * them.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.Icon;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.Util
{
    public static class CardThumbnailUtil
    {
        public static CardThumbnailBaseController Create(
            Dorvatro.Card card,
            CardThumbnailBaseController.ThumbnailType thumbnailType,
            TextureMakerController textureMaker,
            Transform place)
        {
            // The old thumbnail is released before creation, so even a failed Create below leaves
            // place without its previous thumbnail.
            Release(place);

           
            var controller = CardThumbnailBaseController.Create(thumbnailType);
            if (controller == null)
            {
                return null;
            }

            controller.SetTextureMaker(textureMaker);
            controller.SetCardData(card);
            // Parenting with false keeps local values, which are then reset so the thumbnail sits
            // at the parent's origin at unit scale and rotation.
            controller.transform.SetParent(place, false);
            controller.transform.localPosition = Vector3.zero;
            controller.transform.localRotation = Quaternion.identity;
            controller.transform.localScale = Vector3.one;

            var rectTransform = controller.GetComponent<RectTransform>();
            if (rectTransform == null)
            {
                return controller;
            }

            // A RectTransform's anchored position is measured from its anchors, so it is zeroed as
            // well as localPosition.
            rectTransform.anchoredPosition = Vector2.zero;

            return controller;
        }

        public static void Release(CardThumbnailBaseController controller)
        {
            if (controller == null)
            {
                return;
            }

            controller.Release();
        }

        public static void Release(Transform place)
        {
            if (place == null)
            {
                return;
            }

            // GetComponentInChildren also checks place itself and returns only the first match, so
            // each call releases at most one thumbnail.
            var controller = place.GetComponentInChildren<CardThumbnailBaseController>();
            Release(controller);
        }
    }
}
