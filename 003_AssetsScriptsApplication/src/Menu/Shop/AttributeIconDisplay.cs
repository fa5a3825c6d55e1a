/*
 * Shows the icon sprite for a card attribute, and does nothing when no Image is assigned.
 */
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// 属性アイコン表示
	/// </summary>
	public class AttributeIconDisplay : MonoBehaviour
	{
		[SerializeField] private Image icon;

		public void SetAttribute(CardAttributes value)
		{
			if (icon != null)
			{
				icon.sprite = GetSpriteByAttribute(value);
			}
		}

		private static Sprite GetSpriteByAttribute(CardAttributes attribute)
		{
			// The attribute is wrapped in a CardProperty as score_attribute to look up the icon
			// file name, and the sprite is then taken from the common puzzle texture.
			return MenuResourceManager.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillAttributeIconFileName(new Quanonia.CardProperty { score_attribute = (long)attribute }));
		}
	}
}
