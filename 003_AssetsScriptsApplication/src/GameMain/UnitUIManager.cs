/*
 * Runs the unit member panel on the puzzle screen. It builds one thumbnail per active unit member,
 * binds each slot's SkillGaugeUIController, and turns matched colors into gauge charge, skill
 * cells and skill descriptions. Slot i of membericonList, gaugeUIController and descriptionArrows
 * refers to the same member, and several methods map a gauge back to its slot with IndexOf.
 * Charging takes two steps: AddSkillGaugeFromColor marks a pending charge at once and adds the
 * value when the TrailRunner trail lands. GenerateSkill then spends the tap history to place skill
 * cells, which PopSkillTrail animates in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG;

using DG.Tweening;

using UnityEngine.UI;
namespace Assets.Scripts.Application.GameMain {
	public class UnitUIManager : MonoBehaviour {

		[SerializeField]
		private RectTransform rawImageRoot;
		[SerializeField]
		private RectTransform[] membericonList;
        [SerializeField]
        private int texuteMakerTexNum;

		[SerializeField]
        private SkillGaugeUIController[] gaugeUIController;
		[SerializeField]
		private ColorObjectSet[] skillChargeEffectSet;
		[SerializeField]
		private GameObject skillChargedEffect;
        [SerializeField]
		private GameObject skillDescriptionObject;
        [SerializeField]
        private GameObject[] descriptionArrows;
        [SerializeField]
		private Image skillIcon;
		[SerializeField]
		private Text skillName;
		[SerializeField]
		private Text skillDescription;
		[SerializeField]
		private Text skillCharge;


		/// <summary>
		/// One counter per color, indexed by (int)ColorType, so ColorType values must stay below
		/// five.
		/// </summary>
		private int[] skillIndexArray = new int[5];

		/// <summary>
		/// Spawned effect instances per prefab; an instance becomes reusable once it is
		/// deactivated.
		/// </summary>
		private Dictionary<GameObject, List<GameObject>> effectCache = new Dictionary<GameObject, List<GameObject>>();

		public Assets.Scripts.Application.Menu.Common.TextureMakerController TextureMaker { get; private set; }

		public void InitializeUnitCards() {
			if (Assets.Scripts.Application.Service.CardService.CardList.Count == 0) {
				return;
			}
			int listIndex = 0;
			// キャラクターアイコンの生成。
			// TextureMakerを生成し、活用します。
			Assets.Scripts.Application.Menu.MenuResourceManager.InitializeThumbnail();
			// TextureMaker is set only past the empty check above, and UnloadUnitCard relies on
			// it.
			this.TextureMaker = Assets.Scripts.Application.Menu.MenuResourceManager.Instance.CreateTextureMakerController("thumbnailicon", this.texuteMakerTexNum);
			//ユーザーデータベースに保管しているキャラクターカードのデータを取得し、サムネイルを作成
			TextureMaker.Initialize();

			// listIndex advances for empty members too, so slots stay aligned with unit order. An
			// empty member's icon is hidden and its gauge is left uninitialized.
			foreach (long cardId in Assets.Scripts.Application.Service.UnitService.GetUnitCardIdList(Assets.Scripts.Application.Service.UnitService.GetActiveUnit())) {
                card = Assets.Scripts.Application.Service.CardService.GetCardFromId(cardId);
				if (card == null) {
                    membericonList[listIndex].gameObject.SetActive(false);
					listIndex++;
					continue;
				}
				gaugeUIController[listIndex].Initialize(card);
				// listIndex is incremented inside this call, after the gauge for the same slot was
				// initialized.
				var cardThumbnail = Menu.LiveLesson.Util.CardThumbnailUtil.Create(card, Menu.Icon.CardThumbnailBaseController.ThumbnailType.CharacterPuzzle, TextureMaker, this.membericonList[listIndex++]);
				if (MasterUtil.GetSkillFromCard(card) != null) {
                    cardThumbnail.AddOnLongPressAction(OnLongPressIcon);
				}
				var image = cardThumbnail.GetComponentInChildren<RawImage>();
				image.transform.parent.GetComponent<Image>().material = GameMainManager.GetInstance().UI_FastMaterial;
				// The RawImage is moved under rawImageRoot, and both it and its parent Image
				// switch to the shared fast material.
				image.transform.SetParent(this.rawImageRoot);
				image.material = GameMainManager.GetInstance().UI_FastMaterial;
			}
		}

		private HermiteParam GenerateHermiteParam(Vector3 from, Vector3 to) {
			HermiteParam param = new HermiteParam();
			param.start = from;
			param.end = to;
			// 0.5 s divided by the speed ratio: a ratio of 2 gives 0.25 s.
			param.duration = 0.5f / GameMainManager.GetInstance().animationDurationList.speedRatio;
			return param;
		}

		public void InitializeGaugeToCharge() {
			foreach (var controller in this.gaugeUIController) {
				controller.ResetTempCount();
			}
		}

		public void AddSkillGaugeFromColor(ColorType col, CellController effectFromObject) {
			foreach (var gaugeController in this.gaugeUIController) {
				if (gaugeController.card == null) {
					continue;
				}
				if (MasterUtil.GetColorTypeFromCard(gaugeController.card) != col) {
					continue;
				}
				// The pending charge is recorded now; AddValue in the callback applies it when the
				// trail arrives after its 1 s start delay.
				gaugeController.WillCharged(1);
				HermiteParam param = this.GenerateHermiteParam(effectFromObject.transform.position, gaugeController.transform.position);
				param.GenerateRandomVec(4f);
				StartCoroutine(
					GameMainManager.GetInstance().TrailRunner.StartRunTrail(
						param,
						() => {
							gaugeController.AddValue(1);
							// Recovers this gauge's slot to place the charge effect on its icon.
							int col_index = this.gaugeUIController.ToList().IndexOf(gaugeController);
							PopEffectToTransform(this.membericonList[col_index], this.skillChargeEffectSet.First(arg => arg.colorType == col).obj);
						},
						col: col,
						scale: 0.8f,
						startDelay: 1f,
						endDelay: 0f
					)
					);
				
			}
		}
		private Dorvatro.Card card;
		public void GenerateSkill(List<TapHistory> history) {
			for (int i = 0; i < 5; i++) {
				// Each color starts at 1, meaning its most recent tap.
				skillIndexArray[i] = 1;
			}
			foreach (var controller in this.gaugeUIController) {
				if (!controller.WillGenerateSkill) {
					continue;
				}
				var col = MasterUtil.GetColorTypeFromCard(controller.card);
				var index = skillIndexArray[(int)col];
				var list = history.Where(arg => arg.colorType == col).ToList();
				// Counts back from the newest tap of this color. With four taps of that color, the
				// first gauge gets list[3] and the second gets list[2].
				var target = list.Count - index;
				// When a color runs out of taps, break ends the loop for every later gauge as
				// well, not only for this color.
				if (target < 0 || target >= list.Count) {
					break;
				}
				var targetHisotry = list[target];
				// A skill cell is placed only if that grid position is now empty. The counter
				// below advances either way.
				if (GameMainManager.GetInstance().DiscGridController.CellGrid[targetHisotry.x, targetHisotry.y] == null) {
                    var cell = GameMainManager.GetInstance().DiscController.PopSkillCell(targetHisotry.x, targetHisotry.y, controller.card);
                    StartCoroutine(this.PopSkillTrail(controller, cell));
                }
				skillIndexArray[(int)col]++;
			}
		}

		private IEnumerator PopSkillTrail(SkillGaugeUIController gaugeUI, CellController target) {
            var param = this.GenerateHermiteParam(gaugeUI.transform.position, target.transform.position);
            var wait = 0.5f / GameMainManager.GetInstance().animationDurationList.speedRatio;
            // The cell stays invisible at scale zero until PopAnimation runs when the trail
            // arrives.
            target.transform.localScale = Vector3.zero;
            yield return YieldCache.WaitForSeconds(wait);
			// The wait before it is speed-scaled, but the flight itself is a fixed 0.3 s.
			param.duration = 0.3f;
			gaugeUI.PopSkill();
			StartCoroutine(GameMainManager.GetInstance().TrailRunner.StartRunTrail(param, () => {
				(target.Behaviour as SkillCellBehaviour).PopAnimation();
			}, col: MasterUtil.GetColorTypeFromCard(gaugeUI.card), scale: 2.5f, startDelay: 0f, endDelay: 0f));

		}

		/// <summary>
		/// Returns the first charged card in slot order, or null when none is charged.
		/// </summary>
		public Dorvatro.Card GetChargedCard() {
			foreach (var controller in this.gaugeUIController) {
				if (controller.Charged()) {
					return controller.card;
				}
			}
			return null;
		}
		public void InitializeSkipFlag(Dorvatro.Card card) {
			// First throws if no gauge holds this card.
			this.gaugeUIController.First(arg => arg.card != null && arg.card == card).SkipFlag = true;
		}

		public void ClearSkipFlag() {
			foreach (var controller in this.gaugeUIController) {
				controller.SkipFlag = false;
			}
		}

		public void PopSkillFromCard(Dorvatro.Card card) {
			var gaugeUIcontroller = this.gaugeUIController.First(arg => arg.card != null && arg.card == card);
			gaugeUIcontroller.PopSkill();
			int col_index = this.gaugeUIController.ToList().IndexOf(gaugeUIcontroller);
			PopEffectToTransform(this.membericonList[col_index], this.skillChargedEffect);
		}

		private void PopEffectToTransform(RectTransform transform, GameObject prefab) {
			if (!this.effectCache.ContainsKey(prefab)) {
				this.effectCache.Add(prefab, new List<GameObject>());
			}
			var target = this.effectCache[prefab].FirstOrDefault(arg => !arg.activeSelf);
			if (target == null) {
				target = GameObject.Instantiate(prefab);
				this.effectCache[prefab].Add(target);
			}
			target.transform.SetParent(transform);
			target.transform.localPosition = Vector3.zero;
			target.transform.localScale = Vector3.one;
			target.gameObject.SetActive(true);

			// Each effect stays visible for 1 s, then is deactivated and becomes reusable.
			var seq = DOTween.Sequence();
			seq.AppendInterval(1f);
			seq.AppendCallback(() => {
				target.gameObject.SetActive(false);
			});
			seq.Play();
		}

		/// <summary>
		/// Needs InitializeUnitCards to have created TextureMaker first.
		/// </summary>
		public void UnloadUnitCard() {

			foreach(var rect in this.membericonList) {

                Menu.LiveLesson.Util.CardThumbnailUtil.Release(rect.transform);
			}
			this.TextureMaker.Release();
		}

		public void OnLongPressIcon(Menu.Icon.CardThumbnailBaseController thumb) {
			// Finds the slot by comparing cards and sends its index, not the card, with the
			// OnPressUnitIcon event.
			var target = this.gaugeUIController.First(arg => arg.card == thumb.UserCard);
			int col_index = this.gaugeUIController.ToList().IndexOf(target);
			GameMainManager.GetInstance().RootState.CallEvent("OnPressUnitIcon", new StateEventContext(){
				obj = col_index
			});
		}

        public void ShowDescription(int index) {
            // index picks a slot in gaugeUIController and descriptionArrows, so that slot must
            // hold a card that has a skill.
            var master = MasterUtil.GetSkillFromCard(this.gaugeUIController[index].card);
            this.skillDescriptionObject.SetActive(true);
            foreach(var obj in this.descriptionArrows) {
                obj.gameObject.SetActive(false);
            }
            this.descriptionArrows[index].SetActive(true);
			this.skillIcon.sprite = GameMainManager.GetInstance().ResourceManager.GetSkillSprite(master);
			this.skillName.text = string.Format("[{0}]", master.name);
			this.skillDescription.text = master.description;
			string formatter;
			I2.Loc.LocalizationManager.TryGetTermTranslation("LiveLesson/LabelSkillCharge", out formatter);
			// Shows the translated label followed by current count and invoke_count, for example
			// "label 3/10".
			this.skillCharge.text = string.Format(formatter + " {0}/{1}", this.gaugeUIController[index].CurrentCount, master.invoke_count);
        }

        public void HideDescription() {
            skillDescriptionObject.gameObject.SetActive(false);
        }
	}
}
