/*
 * Resolves which member and picture to show for the user's oshimen, then sets a localized name
 * term and a texture on the given UI elements. Load is meant to be yielded from a coroutine. If
 * the texture is ready at once, Load enables the image and returns null, so the caller waits one
 * frame. Otherwise it returns a routine that polls every frame until the current home character
 * texture exists, then assigns and enables it.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using I2.Loc;
using Quanonia;
using Dorvatro;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/***************************************************************
 *Summary:推しメンのテクスチャ読み込みクラス
 ****************************************************************/

namespace Assets.Scripts.Application.Menu.Notify
{
    public class OshimenLoader
    {
        private Localize name;
        private RawImage image;

        public OshimenLoader(Localize name, RawImage image)
        {
            this.name = name;
            this.image = image;
        }

        public IEnumerator Load()
        {
            // Fallback IDs, used unless both the member and its home picture are found; the pair
            // is always replaced together, so they never mix.
            long memberID = 1;
            long resourceID = 100101;

            Dorvatro.Member oshimen = UserService.GetMember(UserService.User.oshimen_id);
            if (oshimen != null)
            {
                HomeMemberPicture oshimenPicture = MasterUtil.GetHomeMemberPicture(oshimen.member_picture_id);
                if (oshimenPicture != null)
                {
                    memberID = oshimen.member_id;
                    resourceID = oshimenPicture.resource_id;
                }
            }

            // D3 zero-pads to three digits, so memberID 7 gives the term
            // "Label_CharacterName_007".
            name.Term = string.Format("Label_CharacterName_{0:D3}", memberID);

            image.texture = MenuResourceManager.Instance.RequestLoadCommonTextureResource(MenuResourceManager.ResourceCategory.Character, memberID, resourceID);
            // A null texture means the resource is not loaded yet, so the image is left untouched
            // until the wait routine finishes.
            if (image.texture == null)
            {
                return WaitForLoadingCharacter();
            }

            image.enabled = true;

            return null;
        }

        /// <summary>
        /// WaitUntil checks the predicate once per frame, and the image is set inside it on the
        /// first frame the texture exists.
        /// </summary>
        private IEnumerator WaitForLoadingCharacter()
        {
            Texture2D texture;
            var wait = new WaitUntil(() =>
            {
                if (MenuResourceManager.Instance.GetCurrentHomeCharacterTexture(out texture))
                {
                    image.texture = texture;
                    image.enabled = true;
                    return true;
                }

                return false;
            });

            yield return wait;
           
        }

    }
}
