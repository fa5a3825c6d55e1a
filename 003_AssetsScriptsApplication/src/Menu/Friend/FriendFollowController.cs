/*
 * Runs the follow/follower screen, where two tabs choose which list is fetched and shown, with
 * counts held in FriendSceneManager. OnInitailize wires both tabs to one callback. That callback
 * highlights the chosen tab, sets the empty placeholders, clears queued friend requests, empties
 * the list and starts GetFollowList or GetFollowerList. Each row gets callbacks that queue follow,
 * unfollow or greeting requests through the base class. On success those callbacks update the row
 * data, the shared counts, tab numbers and the unread-greeting badge. StartController opens on the
 * Follow tab; EndController releases rows and hides the screen.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;
using Proto;
using System.Linq;
using System;

namespace Assets.Scripts.Application.Menu.Friend
{
	public class FriendFollowController : FriendControllerBase
	{
		public enum TabMode
		{
			Follow,
			Follower,
		}

		[Serializable]
		public class TabButton
		{
			[SerializeField] GameObject baseTabObj = null;
			[SerializeField] UIButton baseButton = null;
			[SerializeField] Text baseNumText = null;
			[SerializeField] Text baseMaxText = null;
			[SerializeField] GameObject activeTabObj = null;
			[SerializeField] Text activeNumText = null;
			[SerializeField] Text activeMaxText = null;
			KeyValuePair<TabMode, TabButton> thisTab;
			UnityAction<KeyValuePair<TabMode, TabButton>> selectCallback = null;

			public void InitTab(KeyValuePair<TabMode, TabButton> tab, UnityAction<KeyValuePair<TabMode, TabButton>> callback)
			{
				// The tab keeps its own key/value pair so the shared select callback can tell
				// which tab was clicked.
				thisTab = tab;
				selectCallback = callback;

				baseButton.onClick.AddListener(() => SelectCall());
			}

			public void UpdateTab(bool isEnable)
			{
				baseTabObj.SetActive(!isEnable);
				activeTabObj.SetActive(isEnable);
			}

			public void UpdateNumText(long num, long max)
			{
				activeNumText.text = baseNumText.text = num.ToString();
				activeMaxText.text = baseMaxText.text = max.ToString();
			}

			/// <summary>
			/// Overload that leaves the max text as it was; the follow callbacks and profile-close
			/// callbacks use it when only a count has changed.
			/// </summary>
			public void UpdateNumText(long num)
			{
				activeNumText.text = baseNumText.text = num.ToString();
			}

			public void SelectCall()
			{
				if (selectCallback != null)
				{
					selectCallback(thisTab);
				}
			}
		}

		/// <summary>
		/// Read by the tab callback to choose the placeholder and the fetch coroutine; set only
		/// when a tab is selected.
		/// </summary>
		private TabMode tabMode = TabMode.Follow;
		private Dictionary<TabMode, TabButton> tabs = new Dictionary<TabMode, TabButton>();
		[SerializeField] TabButton tabButtonFollow = null;
		[SerializeField] TabButton tabButtonFollower = null;
		[SerializeField] BadgeController greetingBadge = null;
		[SerializeField] FriendListController scrollListController = null;
		[SerializeField] GameObject nobodyObjFollow = null;
		[SerializeField] GameObject nobodyObjFollower = null;

		protected override void OnInitailize()
		{
			base.OnInitailize();

			// 消しておく
			gameObject.SetActive(false);

			// リスト初期化
			scrollListController.Initialize(null);

			// nobody非表示
			nobodyObjFollow.SetActive(false);
			nobodyObjFollower.SetActive(false);

			// フォロータブ
			tabs.Clear();
			tabs.Add(TabMode.Follow, tabButtonFollow);
			tabs.Add(TabMode.Follower, tabButtonFollower);
			foreach (var tab in tabs)
			{
				// The same lambda serves both tabs; selectTab.Key says which one fired, and every
				// tab is passed true or false so exactly one is highlighted.
				tab.Value.InitTab(tab, selectTab => {
					tabMode = selectTab.Key;

					foreach (var updateTab in tabs)
					{
						updateTab.Value.UpdateTab((updateTab.Key == selectTab.Key));
					}

					// 空いてたら表示
					nobodyObjFollow.SetActive(tabMode == TabMode.Follow && !(FriendSceneManager.Instance.followCount > 0));
					nobodyObjFollower.SetActive(tabMode == TabMode.Follower && !(FriendSceneManager.Instance.followerCount > 0));

					// 予約リクエストクリアしておく
					FriendRequestClear();

					// リストを削除しておく
					scrollListController.RemoveAll();

					switch (tabMode)
					{
						case TabMode.Follow:
							// フォローのリストを落とし込む
							StartCoroutine(GetFollowList());
							break;
						case TabMode.Follower:
							// フォロワーのリストを落とし込む
							StartCoroutine(GetFollowerList());
							break;
					}
				});
			}

			// 未読バッジ表示
			greetingBadge.Initialize((int)UserService.StoredData.received_greeting_count, false);
		}

		public override void StartController()
		{
			base.StartController();

			// 表示
			gameObject.SetActive(true);

			// フォローリスト
			InitList(TabMode.Follow);
		}

		public override void EndController()
		{
			base.EndController();

			// 釈放
			var list = scrollListController.GetList<FriendListNode.NodeData>();
			if (list != null)
			{
				foreach (var data in list)
				{
					if (data.nodeComponent != null)
					{
						data.nodeComponent.Release();
					}
				}
			}

			// リスト初期化
			scrollListController.RemoveAll();

			// 消しておく
			gameObject.SetActive(false);
		}

		public void InitList(TabMode mode)
		{
			TabButton tab;
			// An unknown mode logs a warning and leaves the tabs and list untouched.
			if (!tabs.TryGetValue(mode, out tab))
			{
				Debug.LogWarning("mode is disabled");
				return;
			}

			// リストを選択させる
			tab.SelectCall();

			// 数値更新
			tabButtonFollow.UpdateNumText(FriendSceneManager.Instance.followCount, FriendSceneManager.Instance.followLimit);
			tabButtonFollower.UpdateNumText(FriendSceneManager.Instance.followerCount, FriendSceneManager.Instance.followLimit);
		}

		/// <summary>
		/// OrderBy on a bool puts false before true, so rows whose greeting check is false come
		/// first. Within each group the latest last_login_ts comes first. Example: ungreeted ts
		/// 200, ungreeted ts 100, then greeted ts 300.
		/// </summary>
		private void UpdateScrollList(List<FriendListNode.NodeData> list)
		{
			scrollListController.UpdateList(
				// 挨拶ずみのユーザーを下に配置し、新しくログインしたユーザーでソート
				list.OrderBy(x => x.mode == FriendListNode.ListMode.Follow ? FriendListNode.IsGreetingFollow(x.basedata) : FriendListNode.IsGreetingFollower(x.basedata))
					.ThenByDescending(x => x.basedata.last_login_ts)
					.ToList());
		}

		/// <summary>
		/// Re-sorts the current rows, then moves back to the saved content position with zero
		/// duration so the view stays where it was; it does nothing when the list is null.
		/// </summary>
		private void RefreshUpdateScrollList()
		{
			var list = scrollListController.GetList<FriendListNode.NodeData>();
			if (list != null)
			{
				var beforePos = scrollListController.GetContentPosition();
				UpdateScrollList(list);
				scrollListController.MoveToTargetPosition(beforePos, 0f);
			}
		}

		IEnumerator GetFollowList()
		{
			// フォロー情報リストを生成してくれ
			yield return BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(() => FriendService.RequestFollows()).AddTo(this);

			List<ListUser> datas = FriendService.Follows;

			// フレンドシーンに最終渡す用内部取得
			FriendSceneManager.Instance.followCount = (datas != null) ? datas.Count : 0;

			// リストに落とし込む
			if (FriendSceneManager.Instance.followCount > 0)
			{
				nobodyObjFollow.SetActive(false);

				// ユーザーリザルトに落とし込む
				var nodedatas = datas.Select(data =>
					new FriendListNode.NodeData() {
						basedata = data,
						mode = FriendListNode.ListMode.Follow,
						followCallback = nodedata => FuncRequestFollow(nodedata),
						greetingCallback = nodedata => FuncRequestGreeting(nodedata),
						profilePreRequestCallback = () => FriendRequestClear(),
						profileCloseCallback = nodeComponent => {
							// ブロックしていたらリストから削除
							if (nodeComponent.Node.status.isBlock)
							{
								scrollListController.Remove(nodeComponent.Node);
							}

							// なくなっていたら非表示
							if (scrollListController.GetListCount() <= 0)
							{
								nobodyObjFollow.SetActive(true);
							}

							// フォロー一覧で未読バッジ更新（フォロワー一覧のraw dataの配列が更新されるため）
							greetingBadge.Initialize((int)UserService.StoredData.received_greeting_count, false);

							// 数値更新
							tabButtonFollow.UpdateNumText(FriendSceneManager.Instance.followCount);
							tabButtonFollower.UpdateNumText(FriendSceneManager.Instance.followerCount);
						}
					}.ConvertUserStatus());

				// リスト追加
				UpdateScrollList(nodedatas.ToList());
			}
			else
			{
				// nobodyを表示したい
				nobodyObjFollow.SetActive(true);
			}
		}

		IEnumerator GetFollowerList()
		{
			// フォロー情報リストを生成してくれ
			yield return BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(() => FriendService.RequestFollowers()).AddTo(this);

			List<ListUser> datas = FriendService.Followers;

			// フレンドシーンに最終渡す用内部取得
			FriendSceneManager.Instance.followerCount = (datas != null) ? datas.Count : 0;

			// リストに落とし込む
			if (FriendSceneManager.Instance.followerCount > 0)
			{
				nobodyObjFollower.SetActive(false);

				// ユーザーリザルトに落とし込む
				var nodedatas = datas.Select(data =>
					new FriendListNode.NodeData()
					{
						basedata = data,
						mode = FriendListNode.ListMode.Follower,
						followCallback = nodedata => FuncRequestFollow(nodedata),
						greetingCallback = nodedata => FuncRequestReceivegreeting(nodedata),
						profilePreRequestCallback = () => FriendRequestClear(),
						profileCloseCallback = nodeComponent => {

							// 解除していたらリストから削除
							if (!nodeComponent.Node.status.isFollower)
							{
								scrollListController.Remove(nodeComponent.Node);
							}

							// なくなっていたら非表示
							if (scrollListController.GetListCount() <= 0)
							{
								nobodyObjFollower.SetActive(true);
							}

							// フォロワー一覧で未読バッジ更新（フォロワー一覧のraw dataの配列が更新されるため）
							greetingBadge.Initialize((int)UserService.StoredData.received_greeting_count, false);

							// 数値更新
							tabButtonFollow.UpdateNumText(FriendSceneManager.Instance.followCount);
							tabButtonFollower.UpdateNumText(FriendSceneManager.Instance.followerCount);
						}
					}.ConvertUserStatus());

				// リスト追加
				UpdateScrollList(nodedatas.ToList());
			}
			else
			{
				// nobodyを表示したい
				nobodyObjFollower.SetActive(true);
			}
		}

		/// <summary>
		/// The request is chosen from the row's current isFollow, so a followed user is unfollowed
		/// and vice versa. Both branches change only followCount and the Follow tab number, even
		/// when called from the Follower tab.
		/// </summary>
		private void FuncRequestFollow(FriendListNode.NodeData nodedata)
		{
			// アンフォローリクエスト
			if (nodedata.status.isFollow)
			{
				FriendRequestUnfollow(nodedata.basedata.uid, uid => {
					FriendSceneManager.Instance.followCount--;
					var Refdata = scrollListController.GetDataFromUid(uid);
					if (Refdata != null)
					{
						Refdata.status.isFollow = false;
						scrollListController.Refresh();
					}

					// 数値更新
					tabButtonFollow.UpdateNumText(FriendSceneManager.Instance.followCount);
				});
			}
			// フォローリクエスト
			else
			{
				FriendRequestFollow(nodedata.basedata.uid, uid => {
					FriendSceneManager.Instance.followCount++;
					var Refdata = scrollListController.GetDataFromUid(uid);
					if (Refdata != null)
					{
						Refdata.status.isFollow = true;
						scrollListController.Refresh();
					}

					// 数値更新
					tabButtonFollow.UpdateNumText(FriendSceneManager.Instance.followCount);
				});
			}
		}

		private void FuncRequestGreeting(FriendListNode.NodeData nodedata)
		{
			// 挨拶リクエスト
			FriendRequestGreeting(nodedata.basedata.uid, uid => {
				// The row is looked up by uid when the response arrives; if it is gone, nothing is
				// updated and no effect is shown.
				var Refdata = scrollListController.GetDataFromUid(uid);
				if (Refdata != null)
				{
					// 指定した位置を割り出し
					var refNode = scrollListController.GetNodeFromUid(uid);

					// データ更新
					Refdata.basedata.follow.last_greeting_date = AppTimeUtil.Now.ToString();
					Refdata.status.isGreeting = true;

					// リストを更新
					RefreshUpdateScrollList();

					// エフェクトを出してくれ
					if (refNode != null)
					{
						// The point text comes from a master constant, with 0 used when the key
						// gives no value.
						refNode.SetAddGreetingText(MasterUtil.GetConstantValue<int>(ConstantKeyString.greeting_friend_point, 0));
					}
				}
			});
		}

		private void FuncRequestReceivegreeting(FriendListNode.NodeData nodedata)
		{
			// 挨拶リクエスト
			FriendRequestReceivegreeting(nodedata.basedata.uid, uid => {
				var Refdata = scrollListController.GetDataFromUid(uid);
				if (Refdata != null)
				{
					// 指定した位置を割り出し
					var refNode = scrollListController.GetNodeFromUid(uid);

					// データ更新
					Refdata.basedata.follow.is_greeting = 0;
					Refdata.status.isGreeting = true;

					// リストを更新
					RefreshUpdateScrollList();

					// エフェクトを出してくれ
					if (refNode != null)
					{
						refNode.SetAddGreetingText(MasterUtil.GetConstantValue<int>(ConstantKeyString.greeting_receive_friend_point, 0));
					}
				}

				// フォロワー一覧で未読バッジ更新（フォロワー一覧のraw dataの配列が更新されるため）
				greetingBadge.Initialize((int)UserService.StoredData.received_greeting_count, false);
			});
		}
	}
}
