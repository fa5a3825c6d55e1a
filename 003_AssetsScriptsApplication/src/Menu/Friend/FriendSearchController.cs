/*
 * Runs the search tab of the friend scene, which shows a list of recommended users from the server
 * and a single result node for a user searched by numeric id. Both use FriendListNode rows in
 * Search mode. Their follow callbacks send a follow or unfollow, adjust the scene manager's
 * followCount and redraw the row. Because the same user can appear in both places, each change is
 * mirrored into the other by uid: recommend changes reach the search node through nodeLinkSearch,
 * and search node changes reach the matching list entry. The follow count text is refreshed after
 * each such change.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Friend
{
    public class FriendSearchController : FriendControllerBase
    {
        [SerializeField]
        Text searchIdText;
        [SerializeField]
        UIButton searchButton;
        [SerializeField]
        GameObject searchResultNotFound;
        [SerializeField]
        GameObject searchResult;
        [SerializeField]
        GameObject searchResultNodePrefab;
        /// <summary>
        /// Created on the first search that finds a user, under the list's content object, and
        /// reused for later searches.
        /// </summary>
        FriendListNode searchResultNode;

        [SerializeField]
        Text userIdText;
        [SerializeField]
        UIButton userIdCopyButton;
        [SerializeField]
        Text followNumText;
        [SerializeField]
        Text followMaxText;
        [SerializeField]
        UIButton updateButton;
        [SerializeField]
        FriendListController scrollListController;
        /// <summary>
        /// The search result node that recommend list changes are mirrored into; cleared when the
        /// tab starts and set again when the recommend list arrives.
        /// </summary>
        FriendListNode nodeLinkSearch;

        /// <summary>
        /// Adds the button listeners, so it must run once per controller or handlers are added
        /// twice. The follow max shows the follow limit held by the scene manager.
        /// </summary>
        protected override void OnInitailize()
        {
            base.OnInitailize ();
            this.gameObject.SetActive(false);
            scrollListController.Initialize(null);
            // Both result panels start hidden; the result panel appears after a search returns a
            // user.
            searchResultNotFound.SetActive(false);
            searchResult.SetActive(false);
            Quanonia.Player playerInfoCheck = MasterUtil.GetPlayerMasterFromLevel((int)UserService.User.level);
            userIdText.text = UserService.User.uid.ToString();
            followNumText.text = FriendSceneManager.Instance.followCount.ToString();
            followMaxText.text = FriendSceneManager.Instance.followLimit.ToString();
            searchButton.onClick.AddListener(() => {
                int searchUid = 0;
                // An id that is not numeric or is out of int range fails TryParse, and no search
                // is sent.
                if(int.TryParse(searchIdText.text, out searchUid)) {
                    StartCoroutine(PostUserSearch(searchUid));
                }
            });
            userIdCopyButton.onClick.AddListener(() => { 
                ClipBoardPlatform.Instance.SetClipboard(userIdText.text);
            });
            updateButton.onClick.AddListener(() => {
                // StartController is where the button is made interactable again.
                updateButton.interactable = false;
                FriendRequestClear();
                StartCoroutine(PostRecommendList());
            });
        }
        public override void StartController()
        {
            base.StartController();
            this.gameObject.SetActive(true);
            updateButton.interactable = true;
            // StartCoroutine runs the coroutine up to its first yield, so nodeLinkSearch is
            // cleared on the line below before the list arrives, and PostRecommendList sets it
            // again at its end.
            StartCoroutine(PostRecommendList());
            followNumText.text = FriendSceneManager.Instance.followCount.ToString();
            nodeLinkSearch = null;
        }
        void UpdateNodeLink(FriendListNode searchNode) {
            nodeLinkSearch = searchNode;
        }
        void SyncNodeLinkSearch(FriendListNode baseNode) {
            SyncNodeLinkSearch(baseNode.Node);
        }
        void SyncNodeLinkSearch(FriendListNode.NodeData baseNode) {
            // Copies the follow and block flags from a search node to the entry with the same uid
            // in the recommend list; a null lookup leaves the list unchanged, but the count text
            // is still refreshed.
            var nodedata = scrollListController.GetDataFromUid(baseNode.basedata.uid);
            if(nodedata != null) {
                nodedata.status.isFollow = baseNode.status.isFollow;
                nodedata.status.isBlock = baseNode.status.isBlock;
                nodedata.nodeComponent.UpdateFollowStatus();
            }
            followNumText.text = FriendSceneManager.Instance.followCount.ToString();
        }
        /// <summary>
        /// Called after a follow or unfollow on the search node, with the new follow state.
        /// </summary>
        void UpdateNodeLinkSearch(long uid, bool isFollow) {
            var nodedata = scrollListController.GetDataFromUid(uid);
            if(nodedata != null) {
                nodedata.status.isFollow = isFollow;
                nodedata.nodeComponent.UpdateFollowStatus();
            }
            followNumText.text = FriendSceneManager.Instance.followCount.ToString();
        }
        void SyncNodeLinkRecommend(FriendListNode baseNode) {
            SyncNodeLinkRecommend(baseNode.Node);
        }
        void SyncNodeLinkRecommend(FriendListNode.NodeData baseNode) {
            // Applies only when the linked search node shows the same uid as the changed recommend
            // entry.
            if(nodeLinkSearch != null && nodeLinkSearch.Node.basedata.uid == baseNode.basedata.uid) {
                nodeLinkSearch.Node.status.isFollow = baseNode.status.isFollow;
                nodeLinkSearch.Node.status.isBlock = baseNode.status.isBlock;
                nodeLinkSearch.UpdateFollowStatus();
            }
            followNumText.text = FriendSceneManager.Instance.followCount.ToString();
        }
        void UpdateNodeLinkRecommend(long uid, bool isFollow) {
            if(nodeLinkSearch != null && nodeLinkSearch.Node.basedata.uid == uid) {
                nodeLinkSearch.Node.status.isFollow = isFollow;
                nodeLinkSearch.UpdateFollowStatus();
            }
            followNumText.text = FriendSceneManager.Instance.followCount.ToString();
        }
        public override void EndController()
        {
            base.EndController();
            searchResultNotFound.SetActive(false);
            searchResult.SetActive(false);
            // Thumbnails of each node still attached to list data are released before the entries
            // are removed.
            var nadelist = scrollListController.GetList<FriendListNode.NodeData>();
            if(nadelist != null) { 
                foreach(var node in nadelist) {
                    if(node.nodeComponent != null) { 
                        node.nodeComponent.Release();
                    }
                }
            }
            scrollListController.RemoveAll();
            this.gameObject.SetActive(false);
        }

        /**
         * @brief おすすめリスト
         */
        IEnumerator PostRecommendList()
        {
            // Back-key clicks are ignored while the recommend request runs; a null result leaves
            // the current list in place.
            yield return BackKeyEvent.AsInterface().IgnoreClickWithCoroutine(UserService.RequestPostRecommendUserSearch);
            List<ListUser> recContainer = UserService.RecommendUsers;
            if(recContainer != null) {
                scrollListController.UpdateList(new List<FriendListNode.NodeData>(
                    System.Linq.Enumerable.Select(recContainer, data => new FriendListNode.NodeData{
                    basedata = data,
                    mode = FriendListNode.ListMode.Search,
                    followCallback = (nodedata) => {
                        // The current flag picks the request, so a followed user is unfollowed.
                        // The completion callback gets the uid, changes followCount by one, which
                        // IsFollowLimit reads, and then redraws the list row and the linked search
                        // node.
                        if(nodedata.status.isFollow) {
                            FriendRequestUnfollow(nodedata.basedata.uid, (uid) => {
                                FriendSceneManager.Instance.followCount--;
                                FriendListNode.NodeData scNode = scrollListController.GetDataFromUid(uid);
                                if(scNode != null) {
                                    scNode.status.isFollow = false;
                                    scNode.nodeComponent.UpdateFollowStatus();
                                }
                                UpdateNodeLinkRecommend(uid, false);
                            });
                        } else {
                            FriendRequestFollow(nodedata.basedata.uid, (uid) => {
                                FriendSceneManager.Instance.followCount++;
                                FriendListNode.NodeData scNode = scrollListController.GetDataFromUid(uid);
                                if(scNode != null) {
                                    scNode.status.isFollow = true;
                                    scNode.nodeComponent.UpdateFollowStatus();
                                }
                                UpdateNodeLinkRecommend(uid, true);
                            });
                        }
                    },
                    profilePreRequestCallback = FriendRequestClear,
                    profileCloseCallback = SyncNodeLinkRecommend
                    }.ConvertUserStatus()
                )));
            }
            // Runs after the list update, so it relinks the search node that StartController
            // cleared.
            UpdateNodeLink(searchResultNode);
        }

        /**
         * @brief ユーザー検索結果
         */
        IEnumerator PostUserSearch(int searchUid)
        {
            using(BackKeyEvent.AsInterface().IgnoreClick()) {
                yield return UserService.RequestPostUserSearch(searchUid);
            }
            // The not-found panel follows HasSearchUsers; only the first entry of SearchUsers is
            // shown.
            searchResultNotFound.SetActive(!UserService.HasSearchUsers);
            if(UserService.HasSearchUsers) {
                if(searchResultNode == null)
                {
                    searchResultNode = CreateScrollNode<FriendListNode>(searchResultNodePrefab, scrollListController.ContentObj);
                }
                searchResultNode.UpdateNode(0, new FriendListNode.NodeData{
                    basedata = UserService.SearchUsers[0],
                    mode = FriendListNode.ListMode.Search,
                    // フォロー操作通知
                    followCallback = (nodedata) => {
                        // As in the recommend list, isFollow selects unfollow or follow. The
                        // search node is updated only if it still shows that uid, and the change
                        // is mirrored into the recommend list.
                        if(nodedata.status.isFollow) {
                            FriendRequestUnfollow(nodedata.basedata.uid, (uid) => {
                                FriendSceneManager.Instance.followCount--;
                                if(searchResultNode != null && searchResultNode.Node.basedata.uid == uid) {
                                    searchResultNode.Node.status.isFollow = false;
                                    searchResultNode.UpdateFollowStatus();
                                }
                                UpdateNodeLinkSearch(uid, false);
                            });
                        } else {
                            FriendRequestFollow(nodedata.basedata.uid, (uid) => {
                                FriendSceneManager.Instance.followCount++;
                                if(searchResultNode != null && searchResultNode.Node.basedata.uid == uid) {
                                    searchResultNode.Node.status.isFollow = true;
                                    searchResultNode.UpdateFollowStatus();
                                }
                                UpdateNodeLinkSearch(uid, true);
                            });
                        }
                    },
                    // リクエスト前にクリアリクエスト
                    profilePreRequestCallback = FriendRequestClear,
                    // プロフィールから戻ったら変更を反映
                    profileCloseCallback = SyncNodeLinkSearch
                }.ConvertUserStatus());
                searchResultNotFound.SetActive(false);
                searchResult.SetActive(true);
            }
            // Relinks even when nothing was found, so the link keeps the node from an earlier
            // search, or null if there was none.
            UpdateNodeLink(searchResultNode);
        }
    }
}
