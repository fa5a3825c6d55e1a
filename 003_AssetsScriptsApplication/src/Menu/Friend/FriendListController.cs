/*
 * Adds uid lookups for friend rows to the generic scroll list: data lookups search the row data,
 * node lookups search the view nodes, and both return null when no uid matches.
 */
using Assets.Scripts.Application.UI;
using System.Linq;
using System.Collections.Generic;
using Proto;

namespace Assets.Scripts.Application.Menu.Friend
{
	public class FriendListController : ScrollListController
	{
		/// <summary>
		/// Where the list's rows sit.
		/// </summary>
		public UnityEngine.GameObject ContentObj
		{
			// Uses the first node's parent when any nodes exist, otherwise the scroll list's own
			// object.
			get { return scrollList.NodeList.Count > 0 ? scrollList.NodeList[0].parent.gameObject : scrollList.gameObject; }
		}

		public List<FriendListNode.NodeData> GetDataList()
		{
			return GetList<FriendListNode.NodeData>();
		}

		public FriendListNode.NodeData GetDataFromUid(long uid)
		{
			var list = GetDataList();
			return list.FirstOrDefault(d => d.basedata.uid == uid);
		}

		public List<FriendListNode> GetNodeList()
		{
			return GetNodeList<FriendListNode>();
		}

		public FriendListNode GetNodeFromUid(long uid)
		{
			var list = GetNodeList();
			return list.FirstOrDefault(n => n.Node.basedata.uid == uid);
		}
	}
}
