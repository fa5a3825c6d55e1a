/*
 * Shows the character picture for the member given by the user's oshimen_id, falling back to a
 * fixed resource when that member is not found. If no texture is ready yet, the image is hidden
 * and a coroutine checks every frame until the home character texture is available.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Quanonia;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
	public class HomeAppointmentCharacter : HomeAppointmentBase {
		
		[SerializeField] RawImage Character;

		public override void UpdateDialog()
		{
			base.UpdateDialog();
			
			var user  = UserService.GetMember(UserService.User.oshimen_id);
			if (user == null)
			{
				Character.texture = MenuResourceManager.Instance.RequestLoadCommonTextureResource(MenuResourceManager.ResourceCategory.Character, 1L, 100101L);
			}
			else
			{
				HomeMemberPicture original = MasterUtil.GetHomeMemberPicture(user.member_picture_id);
				Character.texture = MenuResourceManager.Instance.RequestLoadCommonTextureResource(MenuResourceManager.ResourceCategory.Character, user.member_id, original.resource_id);
            }
            if (Character.texture == null)
            {
				Character.enabled = false;
				StartCoroutine(InitializeCharacter());
            }
            else
            {
				Character.enabled = true;
            }
		}
		public void Clear()
		{
			Character.enabled = false;
			Character.texture = null;
		}

		/// <summary>
		/// Unlike the base, this override leaves the object active after the end animation.
		/// </summary>
		public override void EndAnimationCallBack()
		{
			IsAnimated = false;
		}

		public void ResetPosition()
		{
			RectTransform t = GetComponent<RectTransform>();
			// Zero offsets put the rect's edges exactly on its anchors.
			t.offsetMin = Vector2.zero;
			t.offsetMax = Vector2.zero;
		}

		/// <summary>
		/// The loop ends only on success; otherwise it runs until the coroutine is stopped, for
		/// example when the object is deactivated.
		/// </summary>
		IEnumerator InitializeCharacter()
        {
            while (true)
            {
				yield return null;
				Texture2D outputTexture = null;
				if (MenuResourceManager.Instance.GetCurrentHomeCharacterTexture(out outputTexture))
				{
					Character.texture = outputTexture;
					Character.enabled = true;
					break;
				}
            }
        }
	}
}
