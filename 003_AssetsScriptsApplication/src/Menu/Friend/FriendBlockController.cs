/*
 * Runs the blocked-user screen. It stays hidden until StartController, then fetches the block list
 * from BlockService in a coroutine that ignores back-key input while the request runs. Each
 * blocked user becomes a Block-mode row whose follow button queues a follow or unfollow through
 * the base class's request queue. On success, that queued request changes the shared followCount.
 * EndController releases the component of each row that has one, empties the list and hides the
 * object again.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Service;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using UniRx;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Friend
{
	public class FriendBlockController : FriendControllerBase
	{
		[SerializeField] GameObject blockNobodyObj = null;
		[SerializeField] FriendListController scrollListController = null;

		/// <summary>
		/// Hiding the object here keeps the screen invisible until StartController shows it and
		/// loads the rows.
		/// </summary>
		protected override void OnInitailize()
		{
			base.OnInitailize();

			// 消しておく
			gameObject.SetActive(false);

			// リスト初期化
			scrollListController.Initialize(null);
		}

		public override void StartController()
		{
			base.StartController();

			// 表示
			gameObject.SetActive(true);

			// リスト更新
			StartCoroutine(GetBlockList());
		}

		/// <summary>
		/// The base call runs FriendRequestBreak first, so no queued follow callback can touch rows
		/// after they are released and removed below.
		/// </summary>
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

		IEnumerator GetBlockList()
		{
			// 取得
			yield return BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(BlockService.RequestBlocks).AddTo(this);

			// blockCount is written before branching, so a null result from the service counts as
			// zero and takes the empty-placeholder branch.
			List<ListUser> datas = BlockService.Blocks;

			// フレンドシーンに最終渡す用内部取得
			FriendSceneManager.Instance.blockCount = (datas != null) ? datas.Count : 0;

			// リストに落とし込む
			if (FriendSceneManager.Instance.blockCount > 0)
			{
				// ブロック中がいなければ非表示
				blockNobodyObj.SetActive(false);

				// ユーザーリザルトに落とし込む
				var nodedatas = datas.Select(data =>
					new FriendListNode.NodeData()
					{
						basedata = data,
						mode = FriendListNode.ListMode.Block,
						followCallback = nodedata => {
							// アンフォローリクエスト
							if (nodedata.status.isFollow)
							{
								// The row is looked up again by uid when the response arrives, so
								// if no row with that uid is in the list by then, only followCount
								// changes and nothing is refreshed.
								FriendRequestUnfollow(nodedata.basedata.uid, uid => {
									FriendSceneManager.Instance.followCount--;
									var Refdata = scrollListController.GetDataFromUid(uid);
									if (Refdata != null)
									{
										Refdata.status.isFollow = false;
										scrollListController.Refresh();
									}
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
								});
							}
						},
						profilePreRequestCallback = () => FriendRequestClear()
					}.ConvertUserStatus());

				// リスト追加
				scrollListController.UpdateList(nodedatas.ToList());
			}
			else
			{
				// ブロック中がいないので表示
				blockNobodyObj.SetActive(true);
				// Removing rows here keeps an empty result from leaving rows of an earlier load on
				// screen under the placeholder.
				scrollListController.RemoveAll();
			}
		}
	}
}
