/*
 * Shows the result of a cleared appointment: a two-part message, the dearpoint value and the
 * reward icons, and then tells the home scene that the appointment was cleared. Icons are
 * instantiated into fixed reward slots and kept in nodeList, so ReqEndDialog can unload and
 * destroy them before the base ends the dialog.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Home.Dialog {
	public class HomeAppointmentClear : HomeAppointmentBase {
		[SerializeField] Text Message;

		[SerializeField] Text dearpointText;

		[SerializeField] GameObject rewardBG;
		[SerializeField] List<Transform> multipleRewardList;

		[SerializeField] GameObject rewardItemPrefab;

		List<HomeAppointmentRewardNode> nodeList = new List<HomeAppointmentRewardNode>();
		private void Awake() {
			backKeyButton = cancelButton;
		}

		public override void ReqEndDialog()
		{
			foreach(var node in nodeList)
            {
				// Destroyed Unity objects compare equal to null, so such entries are skipped.
				if (node != null)
				{
					node.UnloadIcon();
					Destroy(node.gameObject);
				}
			}
			nodeList.Clear();
			base.ReqEndDialog();
        }

		public override void UpdateDialog() {
			base.UpdateDialog();
			Message.text = $"{AppointmentService.GetAppointmentMessage(MasterUtil.AppointmentMessageType.ClearPrefix, homeAppointmentDialog.tutorialAppointment)}\n{AppointmentService.GetAppointmentMessage(MasterUtil.AppointmentMessageType.ClearPostfix, homeAppointmentDialog.tutorialAppointment)}";

			//報酬アイテムの設定
			Dorvatro.Appointment appointment = UserService.Appointment;
			Proto.AppointmentResult response = AppointmentService.Response;
			dearpointText.text = response.dearpoint.ToString();
			// The count is hidden when it is zero or less.
			dearpointText.gameObject.SetActive(response.dearpoint > 0);

			//レアガチャ券ぽっぷ等のマルチ報酬
			foreach (Transform multiple in multipleRewardList) {
				multiple.gameObject.SetActive(false);
			}
			rewardBG.SetActive(response.rewards.Count >= 1);
			if (response.rewards.Count > 0) {
				// Only as many rewards as there are slots get shown: 5 rewards with 3 slots fill
				// slots 0 to 2 and drop the rest.
				int count = Mathf.Min(response.rewards.Count, multipleRewardList.Count);
				for (int i = 0; i < count; i++) {
					// isHideQuantity is passed as false for these icons.
					SetIcon(response.rewards[i], multipleRewardList[i],false);
				}
			}

			HomeSceneManager.Instance.GetScene<Assets.Scripts.Application.Scene.GameHome>().OnClearAppointment();
		}
		
		/// <summary>
		/// 報酬のアイコン設定
		/// </summary>
		/// <param name="good">報酬情報</param>
		/// <param name="content">生成先親オブジェクト</param>
		private void SetIcon(Proto.Goods good, Transform content,bool isHideQuantity = true) {

			content.gameObject.SetActive(true);

			Quanonia.Reward masterReward = new Quanonia.Reward();
			masterReward.reward_id = good.target_id;
			masterReward.type = good.catetory;
			masterReward.quantity = good.quantity;

			RectTransform iconNode = GameObject.Instantiate(rewardItemPrefab).GetComponent<RectTransform>();
			// The icon stays inactive while it is parented and filled in, and becomes active only
			// after UpdateNode. SetParent with false keeps its local layout relative to the slot.
			iconNode.gameObject.SetActive(false);
			iconNode.SetParent(content, false);
			iconNode.name = "RewardItemNode";


			HomeAppointmentRewardNode x_reward = iconNode.GetComponent<HomeAppointmentRewardNode>();

			if (x_reward == null) {
				Debug.LogFormat("Shorten List Node is null");
				return;
			}

			x_reward.UpdateNode(good, isHideQuantity);

			iconNode.gameObject.SetActive(true);

			nodeList.Add(x_reward);
		}
	}
}
