/*
 * Shows the helper guest's leader card during a puzzle and runs the guest's active skill.
 * InitializeGuestRoutine waits for the puzzle start data, then either hides the object or builds
 * the card thumbnail and skill icon. ActivateSkill marks the guest as ready, and a click on the
 * thumbnail then raises "OnUseGuestSkill" on the root state, unless Used is already set. PopSkill
 * sends a trail from the guest to a random default cell and turns that cell into a skill cell
 * holding the guest's skill. UnloadGuestCard releases the thumbnail built under root.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Service;
using DG.Tweening;
using Brarevel.SE;
using Quanonia;
using Dorvatro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
	public class GuestUIController : MonoBehaviour
	{
		public int GuestLevel { get; private set; }

		public Dorvatro.Card GuestCard { get; private set; }

		public string GuestName { get; private set; }

		public bool IsActive
		{
			get
			{
				return this.isActive;
			}
		}

		/// <summary>
		/// Set by other code; while true, OnClickGuest does nothing.
		/// </summary>
		public bool Used
		{
			get
			{
				return this.used;
			}
			set
			{
				this.used = value;
			}
		}

		public void ActivateSkill()
		{
			// Guests without a card or with skill level 0 never become active, so their clicks are
			// always ignored.
			if (this.GuestCard == null || this.GuestCard.active_skill_level == 0L)
			{
				return;
			}
			this.isActive = true;
			this.effect.SetActive(true);
			this.activeBaloon.SetActive(true);
			Singleton<Sound>.Instance.PlaySE(SE.SE2038);
		}

		public void DeactivateBaloon()
		{
			this.activeBaloon.SetActive(false);
		}

		public IEnumerator InitializeGuestRoutine()
		{
			yield return new WaitUntil(() => PuzzleService.PuzzleStart != null);
			// No helper, or a helper who is the current user, hides the whole guest UI, and the
			// guest properties stay unset.
			if (PuzzleService.PuzzleStart.helper == null || PuzzleService.PuzzleStart.helper.uid == UserService.User.uid)
			{
				base.gameObject.SetActive(false);
			}
			else
			{
				this.GuestLevel = (int)PuzzleService.PuzzleStart.helper.level;
				this.GuestCard = PuzzleService.PuzzleStart.helper.leader;
				this.GuestName = PuzzleService.PuzzleStart.helper.name;
				this.cardThumbnailBaseController = CardThumbnailUtil.Create(this.GuestCard, CardThumbnailBaseController.ThumbnailType.CharacterPuzzle, GameMainManager.GetInstance().UnitUIManager.TextureMaker, this.root);
				this.cardThumbnailBaseController.AddOnClickAction(delegate(CardThumbnailBaseController obj)
				{
					this.OnClickGuest();
				});
				RawImage raw = this.cardThumbnailBaseController.GetComponentInChildren<RawImage>();
				// The parent Image has to be reached before the RawImage is moved, because after
				// SetParent its parent is rawImageRoot.
				raw.transform.parent.GetComponent<Image>().material = GameMainManager.GetInstance().UI_FastMaterial;
				raw.transform.SetParent(this.rawImageRoot);
				raw.material = GameMainManager.GetInstance().UI_FastMaterial;
				// The skill icon is filled only for cards that have an active skill.
				if (this.GuestCard.active_skill_level != 0L)
				{
					this.icon.sprite = GameMainManager.GetInstance().ResourceManager.GetSkillSprite(MasterUtil.GetSkillFromCard(this.GuestCard));
				}
				yield return 0;
			}
			yield break;
		}

		public void UnloadGuestCard()
		{
			// Does nothing if InitializeGuestRoutine never built a thumbnail.
			if (this.cardThumbnailBaseController != null)
			{
				CardThumbnailUtil.Release(this.root);
			}
		}

		public void OnClickGuest()
		{
			if (!this.isActive || this.used)
			{
				return;
			}
			GameMainManager.GetInstance().RootState.CallEvent("OnUseGuestSkill", null);
		}

		public IEnumerator PopSkill()
		{
			Singleton<Sound>.Instance.PlaySE(SE.SE2037);
			ActiveSkill guestSkill = MasterUtil.GetSkillFromCard(this.GuestCard);
			CellController[] list = (from arg in GameMainManager.GetInstance().DiscController.cellList
			where arg.behaviourType == CellController.CellType.Default
			select arg).ToArray<CellController>();
			// Random.Range with ints excludes the upper bound, so every default cell can be
			// picked. With no default cells, Range(0, 0) returns 0 and indexing the empty array
			// throws.
			CellController target = list[UnityEngine.Random.Range(0, list.Length)];
			Vector3 startPos = base.transform.position;
			Vector3 endPos = target.transform.position;
			HermiteParam param = new HermiteParam
			{
				targetObject = target.gameObject,
				start = startPos,
				duration = 0.4f
			};
			// The callback runs when the trail reaches the target. It changes the cell into a
			// skill cell before casting its behaviour to SkillCellBehaviour.
			param.GenerateRandomVec(2f);
			GameMainManager.GetInstance().GuestUIController.DeactivateBaloon();
			yield return base.StartCoroutine(GameMainManager.GetInstance().TrailRunner.StartRunTrail(param, delegate
			{
				target.ChangeBehaviour(CellController.CellType.Skill, 0, 0, 0);
				(target.Behaviour as SkillCellBehaviour).InitializeGuestSkill(guestSkill);
			}, 2.5f, 0f, 0f));
			// The 0.4 second wait after the trail matches the trail's duration setting.
			yield return YieldCache.WaitForSeconds(0.4f);
			yield break;
		}

		[SerializeField]
		private RectTransform rawImageRoot;

		[SerializeField]
		private RectTransform root;

		[SerializeField]
		private Image icon;

		private CardThumbnailBaseController cardThumbnailBaseController;

		[SerializeField]
		private GameObject activeBaloon;

		private bool isActive;

		private bool used;

		[SerializeField]
		private GameObject effect;
	}
}
