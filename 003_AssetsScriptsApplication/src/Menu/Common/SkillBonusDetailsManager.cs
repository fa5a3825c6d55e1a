/*
 * Builds and shows a popup that lists a card's passive skill bonuses. Create instantiates the
 * window prefab from MenuResourceManager as a hidden static clone and takes this component from it
 * as Instance, so Create must run before Instance.Open is usable. Open shows the clone, spawns a
 * blind screen and a list view group under it, adds one node per shown passive skill and starts
 * the dialog animation. Close starts the closing animation and lifts the input mask; when that
 * animation ends, its callback destroys the spawned objects and the clone and clears the static
 * reference.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.UI;
using Dorvatro;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// スキルボーナス詳細ウィンドウの管理
	/// </summary>
	internal class SkillBonusDetailsManager : MonoBehaviour
	{
		/// <summary>
		/// スキルボーナス詳細クラスのインスタンス格納用変数
		/// </summary>
		private static SkillBonusDetailsManager instance;

		/// <summary>
		/// 外部からのSkillBonusDetailsManagerクラスの取得に使用
		/// </summary>
		public static SkillBonusDetailsManager Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// カードスキル詳細クローンの参照用
		/// </summary>
		private static GameObject clone;

		[SerializeField]
		private GameObject prefabBlindScreen;

		[SerializeField]
		private GameObject prefabBonusUtilityListViewGroup;

		[SerializeField]
		private GameObject prefabBonusUtilityListNode;

		private GameObject instantBlindScreen;

		private GameObject instantBonusUtilityListViewGroup;

		private WindowBonusUtilityListViewGroupController controllerListView;

		/// <summary>
		/// パッシブスキルリストをノードとしてまとめたクラス
		/// </summary>
		private class PassiveSkillNode
		{
			public GameObject instance;

			public BonusUtilityListNodeController controller;
		}

		/// <summary>
		/// パッシブスキルリストをノードとしてまとめたリストクラスのリスト
		/// </summary>
		private List<PassiveSkillNode> nodeList = new List<PassiveSkillNode>();

		/// <summary>
		/// スキルボーナス詳細ウィンドウを生成する
		/// </summary>
		public static void Create()
		{
			// If either resource check fails, only an error is logged; nothing is instantiated and
			// the static clone and instance keep their previous values.
			if (null == MenuResourceManager.Instance)
			{
				Debug.LogError("MenuResourceManager.Instance null...");
				return;
			}
			if (null == MenuResourceManager.Instance.cardDetailsOrg)
			{
				Debug.LogError("MenuResouceManager.Instance.cardDetailsOrg null...");
				return;
			}

			//スキルボーナス詳細ウィンドウを生成する
			clone = UnityEngine.Object.Instantiate(MenuResourceManager.Instance.skillBonusDetailsOrg) as GameObject;
			clone.SetActive(false);
			// Instance is read from the new clone, so it is null if the prefab carries no
			// SkillBonusDetailsManager.
			instance = clone.GetComponent<SkillBonusDetailsManager>();
		}

		/// <summary>
		/// スキルボーナス詳細ウィンドウを破棄する
		/// </summary>
		public static void Destroy()
		{
			// Only clears the static reference; the GameObjects are removed by DestroyInstance,
			// which the end-animation callback runs just before this.
			instance = null;
		}

		/// <summary>
		/// スキルボーナス詳細ウィンドウを開く
		/// </summary>
		public void Open(Card userCard)
		{
			// This mask is pushed here and popped in Close, so each Open should be followed by
			// exactly one Close.
			SharedInteractableMask.MaskOn(InteractableMask.DialogOver);

			clone.SetActive(true);
			clone.transform.localScale = new Vector3(1f, 1f, 1f);

			this.instantBlindScreen = UnityEngine.Object.Instantiate(prefabBlindScreen) as GameObject;
			instantBlindScreen.transform.SetParent(clone.transform);
			instantBlindScreen.SetActive(true);

			this.instantBonusUtilityListViewGroup = UnityEngine.Object.Instantiate(prefabBonusUtilityListViewGroup) as GameObject;
			instantBonusUtilityListViewGroup.SetActive(true);
			instantBonusUtilityListViewGroup.transform.SetParent(clone.transform);
			controllerListView = instantBonusUtilityListViewGroup.GetComponent<WindowBonusUtilityListViewGroupController>();
			controllerListView.Initialize();
			controllerListView.SetMask(InteractableMask.DialogOverDialog);

			// Clicking the list view button runs Close first, which starts the closing animation,
			// then plays a system sound effect.
			controllerListView.SetOnClickButtonAction(delegate
			{
				Close();
				Singleton<Cri.Sound>.Instance.Play(new Cri.Sound.PlayInfoSystemSe(4, false), false);
			});
			// Teardown waits for the closing animation to finish, so the window stays visible
			// while it animates out.
			controllerListView.SetEndAnimationAction(delegate
			{
				DestroyInstance();
				Destroy();
			});

			List<CardPassiveSkillDetails> skillDetailsList = MasterUtil.GetCardAllPassiveSkill(userCard);
			foreach (var data in skillDetailsList)
			{
				// Index 1 is shown only when it has no awakening condition, and index 2 only when
				// it has one. For example, an entry with index 2 and CardAwakening.None is
				// skipped. Entries with any other index are always shown.
				if (1 == data.index && CardAwakening.None != data.conditionAwakening)
				{
					continue;
				}
				else if (2 == data.index && CardAwakening.None == data.conditionAwakening)
				{
					continue;
				}

				PassiveSkillNode node = new PassiveSkillNode();
				node.instance = UnityEngine.Object.Instantiate(prefabBonusUtilityListNode) as GameObject;
				node.controller = node.instance.GetComponent<BonusUtilityListNodeController>();
				node.instance.SetActive(true);
				node.controller.Setup(data.index, data.conditionAwakening, GetNodeTitle(data), data.description, data.isGet);
				// Each node is parented to the list view's content so that it appears inside the
				// scrolling list.
				node.instance.transform.SetParent(controllerListView.GetListViewContent().transform);
				nodeList.Add(node);
			}

			// The open animation starts only after every node has been added.
			DialogManager.Instance.StartDialogAnimation(controllerListView);
		}

		/// <summary>
		/// スキルボーナス詳細ウィンドウを閉じる
		/// </summary>
		public void Close()
		{
			DialogManager.Instance.EndDialogAnimation(controllerListView);
	        SharedInteractableMask.MaskOff(InteractableMask.DialogOver);
	    }

		/// <summary>
		/// スキルボーナス詳細ウィンドウで生成したオブジェクトを全て削除する
		/// </summary>
		private void DestroyInstance()
		{
			// The clone is detached from its parent before it is destroyed.
			clone.transform.SetParent(null, false);

			foreach (var node in nodeList)
			{
				UnityEngine.Object.Destroy(node.instance);
				node.controller = null;
			}
			UnityEngine.Object.Destroy(instantBlindScreen);

			controllerListView = null;
			UnityEngine.Object.Destroy(instantBlindScreen);

			UnityEngine.Object.Destroy(clone);
		}

		/// <summary>
		/// パッシブスキルリストのノードのタイトルを返す
		/// </summary>
		private string GetNodeTitle(CardPassiveSkillDetails data)
		{
			// Picks a localized term from the awakening condition and, where needed, formats it
			// with the level. For example, None with conditionLevel 5 formats the
			// "UICommon/LabelLv" text with 5. Kirameki or Tokimeki at level 1 gives the plain
			// label, and at higher levels gives the "WithLv" label formatted with the level. Any
			// other awakening value returns the empty string.
			string conditionText = string.Empty;

			LocalizedString loc = new LocalizedString();

			switch (data.conditionAwakening)
			{
				case CardAwakening.None:
					loc = "UICommon/LabelLv";

					conditionText = string.Format(loc, data.conditionLevel);
					break;

				case CardAwakening.Kirameki:
					if (1 == data.conditionLevel)
					{
						loc = "UICommon/LabelSkillBonusDetailsKiramekiAwakening";
						conditionText = loc;
					}
					else
					{
						loc = "UICommon/LabelSkillBonusDetailsKiramekiAwakeningWithLv";
						conditionText = string.Format(loc, data.conditionLevel);
					}
					break;

				case CardAwakening.Tokimeki:
					if (1 == data.conditionLevel)
					{
						loc = "UICommon/LabelSkillBonusDetailsTokimekiAwakening";
						conditionText = loc;
					}
					else
					{
						loc = "UICommon/LabelSkillBonusDetailsTokimekiAwakeningWithLv";
						conditionText = string.Format(loc, data.conditionLevel);
					}
					break;
			}

			return conditionText;
		}
	}
}
