/*
 * Fills one row of the dearpoint log list from a WindowDearPointLogGroup.RankingNode and responds
 * to taps on it. UpdateNodeInner stores the node, then sets the season label, the dearpoint text,
 * the rank or a hidden text, and the this-term plate. Tapping the row opens the ranking for that
 * member and season, then closes the dialog through the node's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// ScrollListNodeを継承した、DearPointLogNode.prefabが持つクラス
	/// </summary>
	class DearPointLogListNodeController : ScrollListNode
	{
		/// <summary>当期以外の獲得恋愛Ptを入れているノードのルートオブジェクト</summary>
		[SerializeField]
		private GameObject objectBase;

		/// <summary>現在期の獲得恋愛Ptの台座</summary>
		[SerializeField]
		private GameObject objectPlateThisTerm;

		/// <summary>期の名称を表示するテキスト</summary>
		[SerializeField]
		private Text textSeason;

		/// <summary>獲得恋愛Ptを表示するテキスト</summary>
		[SerializeField]
		private Text textDearPoint;

		/// <summary>順位を表示するテキスト</summary>
		[SerializeField]
		private Text textRank;

		/// <summary>ノードのボタン</summary>
		[SerializeField]
		private UIButton button;

		/// <summary>ノードのデータ</summary>
		private WindowDearPointLogGroup.RankingNode nodeData;

		/// <summary>
		/// 最初の起動時の処理
		/// </summary>
		void Awake()
		{
			button.onClick.AddListener(OnSelectNode);
		}

		/// <summary>
		/// ノードの情報を更新する処理
		/// </summary>
		/// <param name="data"></param>
		protected override void UpdateNodeInner(object data)
		{
			this.nodeData = data as WindowDearPointLogGroup.RankingNode;

			Quanonia.Season dateSeason = MasterUtil.GetSeason(this.nodeData.masterSeasonID);

			this.textSeason.text = dateSeason.label;
			this.textDearPoint.text = ParameterTextUtil.DearpointThisTerm(nodeData.dearpoint);
			// The rank is shown with separators only when isDispRank is set; otherwise the text
			// from HiddenSecret takes its place.
			this.textRank.text = (nodeData.isDispRank) ? ParameterTextUtil.SeparatorValue(nodeData.rank) : ParameterTextUtil.HiddenSecret();

			this.objectPlateThisTerm.SetActive(nodeData.isThisTerm);
		}

		/// <summary>
		/// ノードにフォーカスを当てた時の処理
		/// </summary>
		private void OnSelectNode()
		{
			// A tap that arrives before the first update finds nodeData null and does nothing.
			if (nodeData != null)
			{
				AlbumSceneManager.Instance.GotoRanking(nodeData.masterMemberID,
					MasterUtil.GetSeason(nodeData.masterSeasonID), null);
				nodeData.actionDialogClose();
			}
		}
	}
}
