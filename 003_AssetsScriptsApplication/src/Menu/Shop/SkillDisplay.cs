/*
 * Shows a skill's name, description, level label and icon. Awake fixes the level at 1 and hides
 * the icon's parts while keeping the icon node enabled. It also subscribes to the icon sprite
 * name. Each non-default name loads a sprite from MenuResourceManager and turns on the icon image.
 * Any serialized reference that is unassigned is skipped.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.DesignPattern;
using I2.Loc;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class SkillDisplay : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private Text skillName;

		[SerializeField]
		private Text skillDescription;

		[SerializeField]
		private Text level;

		[SerializeField]
		private SkillIconNodeController icon;

		private readonly ReactiveProperty<SpriteName> iconSpriteName = new ReactiveProperty<SpriteName>();

		private void Awake()
		{
			SetLevel(1);
			if (icon != null)
			{
				icon.EnableSkillExpBase(false);
				icon.EnableSkillExpGauge(false);
				icon.EnableSkillExpGaugeMax(false);
				icon.EnableSkillIcon(false);
				icon.EnableImageSkillIcon(false);
				icon.Enable(true);
			}

			// Default names are filtered out here, so an empty name leaves whatever icon is
			// already shown.
			iconSpriteName.Where(x => x != default(SpriteName))
				.SubscribeWithState(this, (x, self) => { self.SetIconSpriteNameInternal(x); })
				.AddTo(this);
		}

		public void Show()
		{
			if (root != null)
			{
				root.SetActive(true);
			}
		}

		public void Hide()
		{
			if (root != null)
			{
				root.SetActive(false);
			}
		}

		public void SetName(string value)
		{
			if (skillName != null)
			{
				skillName.text = value ?? string.Empty;
			}
		}

		public void SetDescription(string value)
		{
			if (skillDescription != null)
			{
				skillDescription.text = value ?? string.Empty;
			}
		}

		private void SetLevel(long value)
		{
			if (level != null)
			{
				level.text = MakeLevelText(value);
			}
		}

		public void SetIconSpriteName(SpriteName value)
		{
			// The empty name is still stored after the warning. The subscription in Awake then
			// ignores it.
			if (value == default(SpriteName))
			{
				Debug.LogWarning("Sprite name is empty.");
			}

			iconSpriteName.Value = value;
		}

		private void SetIconSpriteNameInternal(SpriteName value)
		{
			// If no sprite is found, an error is logged and the icon keeps its earlier look.
			Sprite sprite = MenuResourceManager.Instance.GetSpriteFromCommonPuzzleTexture(value.Value);
			if (sprite == null)
			{
				Debug.LogError(string.Format("Sprite \"{0}\" is not found.", value));
				return;
			}

			SetIconSprite(sprite);
		}

		private void SetIconSprite(Sprite sprite)
		{
			if (sprite == null)
			{
				throw new ArgumentNullException("sprite");
			}

			// The icon and its base are switched on only once a real sprite has been assigned.
			if (icon != null)
			{
				icon.SetImageSkillIcon(sprite);
				icon.EnableSkillIcon(true);
				icon.EnableImageSkillIcon(true);
				icon.EnableSkillExpBase(true);
			}
		}

		private static string MakeLevelText(long level)
		{
			string value;
			// The translated term is used as a format string whose {0} receives the level. If the
			// term is missing, the level text is empty.
			if (LocalizationManager.TryGetTermTranslation("UICommon/LabelLv", out value))
			{
				return string.Format(value, level);
			}

			return string.Empty;
		}
	}
}
