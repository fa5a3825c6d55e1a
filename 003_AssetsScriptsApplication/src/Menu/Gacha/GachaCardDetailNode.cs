/*
 * Fills a gacha detail card node from a card master, and evaluates skills and score at the card's
 * highest reachable level. The rarity display stays at 0 until the card image has loaded.
 */
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.GachaResult;
using Assets.Scripts.Application.Util;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public class GachaCardDetailNode : MonoBehaviour
	{
		[SerializeField]
		private Text cardName;
		[SerializeField]
		private RawImage cardImage;
		[SerializeField]
		private CardRarity cardRarity;
		[SerializeField]
		private Text activeSkillName;
		[SerializeField]
		private Text activeSkillDescription;
		[SerializeField]
		private Text passiveSkill;
		[SerializeField]
		private Image scoreImage;
		[SerializeField]
		private Text scoreAttribute;

		private TextureLoader loader = new TextureLoader();

		public void UpdateNode(Quanonia.Card card, MenuResourceManager.TextureResource res)
		{
			this.cardRarity.UpdateUI(0);
			this.loader.Load(this.cardImage, res, this, () =>
			{
				this.cardRarity.UpdateUI(card.rarity);
			});

			var max = MasterUtil.GetCardMaxLevel(card);
			// The highest level is the initial cap plus all four limit-break ranks. For example,
			// 40 + 5 + 5 + 5 + 5 gives 60, which is then used for the passive skill text and the
			// score.
			var maxlevel = max.init_max_lv + max.limitbreak_rank1 + max.limitbreak_rank2 + max.limitbreak_rank3 + max.limitbreak_rank4;

			var prop = MasterUtil.GetCardPropertyFromCardAndAwakeningType(card, CardAwakening.None);
			// There is no active skill when active_skill_id is 0; otherwise the last entry of the
			// skill list is shown.
			var active = prop.active_skill_id == 0 ? null : MasterUtil.GetCardActiveSkillList(prop).LastOrDefault();

			// Each of the two passive slots counts only when both its skill id and growth id are
			// non-zero, and the descriptions are joined by newlines. When no slot is left,
			// DefaultIfEmpty yields a single null and Aggregate returns it, so the not-bonus label
			// is shown.
			string passive = new[]
            {
                new { sid = prop.passive_skill_id_no1, gid = prop.passive_skill_growth_id_no1 },
                new { sid = prop.passive_skill_id_no2, gid = prop.passive_skill_growth_id_no2 },
            }
            .Where(p => p.sid != 0 && p.gid != 0)
            .Select(p => MasterUtil.GetCardPassiveSkill(p.sid, p.gid, maxlevel).description)
            .DefaultIfEmpty()
            .Aggregate((a, b) => string.Format("{0}\n{1}", a, b));

			long score = MasterUtil.GetScoreFromParams(card, maxlevel);

            this.cardName.text = card.name;
			this.activeSkillName.text = active != null ? active.name : I2.Loc.ScriptLocalization.Get("LabelNotSkill");
			this.activeSkillDescription.text = active != null ? active.description : string.Empty;
			this.passiveSkill.text = !string.IsNullOrEmpty(passive) ? passive : I2.Loc.ScriptLocalization.Get("LabelNotBounus");
			this.scoreImage.sprite = SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillAttributeIconFileName(prop));
			this.scoreAttribute.text = ParameterTextUtil.ScoreAttribute(score);
		}
	}
}
