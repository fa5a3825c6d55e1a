using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The card part of the item details: attribute, level, potential, skill and bonus effects, the
	/// effects shown at the card's level. Unassigned parts are skipped.
	/// </summary>
	public class CardDetailsDisplay : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private AttributeIconDisplay attributeIconDisplay;

		[SerializeField]
		private LevelDisplay levelDisplay;

		[SerializeField]
		private LevelDisplay potentialDisplay;

		[SerializeField]
		private SkillPane skillPane;

		[SerializeField]
		private BonusEffectList bonusEffectList;

		private long level;

		public void Show() { (root != null ? root : gameObject).SetActive(true); }

		public void Hide() { (root != null ? root : gameObject).SetActive(false); }

		public void SetAttribute(CardAttributes value)
		{
			if (attributeIconDisplay != null) { attributeIconDisplay.SetAttribute(value); }
		}

		public void SetLevel(long value)
		{
			level = value;
			if (levelDisplay != null) { levelDisplay.SetValue(value); }
		}

		public void SetPotential(long value)
		{
			if (potentialDisplay != null) { potentialDisplay.SetValue(value); }
		}

		public void SetSkill(MasterSkill value)
		{
			if (skillPane != null) { skillPane.SetSkill(value); }
		}

		/// <summary>
		/// Shows the steps reached at the level set last.
		/// </summary>
		public void SetBonusEffect(MasterBonusEffect effect1, MasterBonusEffect effect2)
		{
			if (bonusEffectList != null) { bonusEffectList.SetBonusEffect(effect1, effect2, level); }
		}

		public IObservable<Unit> ObserveOpenBonusEffectDetails()
		{
			return bonusEffectList != null ? bonusEffectList.ObserveOpenDetails() : Observable.Never<Unit>();
		}
	}
}
