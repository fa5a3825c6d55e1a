/*
 * Renders one row of the friend lists and turns its button presses into callbacks supplied by the
 * owning controller. A controller builds a NodeData from a server ListUser and a ListMode, then
 * calls ConvertUserStatus to derive the four status flags. It passes the result to UpdateNode, and
 * UpdateNodeInner fills the texts, the leader thumbnail, the relationship icons and the follow and
 * greeting buttons from those flags. Follow, unfollow and greeting presses are checked against the
 * flags and the FriendSceneManager limits before the NodeData callbacks run, and the profile
 * dialog redraws the row when it closes. FriendSceneManager.Instance must be alive, since the
 * texture maker and the dialogs come from it.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using I2.Loc;
using Proto;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Friend
{
    public class FriendListNode : ScrollListNode
    {
        /// <summary>
        /// Per-row data shared between the node and its controller: the controller reads and writes
        /// status after server calls, then calls back into nodeComponent to redraw the row.
        /// </summary>
        public class NodeData {
            /* リストのフォローステータス遷移は以下のようになる
             *    stranger(other) => (follow request) => followed(follow)
             *    followed(follow) => (unfollow request) => stranger(other)
             *    stranger(other) <= (stranger follow request) <= follower(follower)
             *    followed(follow) <= (stranger unfollow request) <= friend(friend)
             */
            public ListUser basedata;
            public ListMode mode;
            public NodeUserStatus status;

            public System.Action<NodeData> followCallback;
            public System.Action<NodeData> greetingCallback;
            public System.Action profilePreRequestCallback;
            public System.Action<FriendListNode> profileCloseCallback;
            /// <summary>
            /// Set by UpdateNodeInner to the node currently showing this data, so controllers can
            /// look the data up by uid and redraw the right row.
            /// </summary>
            public FriendListNode nodeComponent;

            // 受信リストではgreetingの属性が逆転しているので注意
            public NodeData ConvertUserStatus() {
                // Returns this so it can be chained after an object initializer, or null when
                // basedata is missing or the mode has no entry. isBlock comes straight from
                // basedata.block before the mode is checked; the other three flags come from the
                // mode's update method.
                if(basedata == null) {
                    UnityEngine.Debug.LogWarning("basedata is null");
                    return null;
                }
                // A fresh status replaces any earlier one, so calling this again recomputes all
                // flags from basedata.
                this.status = new NodeUserStatus();
                this.status.isBlock = (basedata.block != 0);
                var actionDic = new System.Collections.Generic.Dictionary<ListMode, System.Action>(){
                    { ListMode.Follow, UpdateNodeFollow },
                    { ListMode.Follower, UpdateNodeFollower },
                    { ListMode.Search, UpdateNodeOther },
                    { ListMode.Block, UpdateNodeOther },
                };
                // All four ListMode values are mapped, so this branch is taken only for an integer
                // cast to ListMode outside the enum.
                if(actionDic.ContainsKey(this.mode)) {
                    actionDic[this.mode]();
                }
                else {
                    UnityEngine.Debug.LogWarning("mode is invalid");
                    return null;
                }
                return this;
            }
            // フォロー中リスト
            private void UpdateNodeFollow() {
                if(status == null || basedata == null) return;
                // In Follow mode basedata.isFollower sets isFollower, and a follow record with a
                // nonzero uid sets isFollow; isGreeting is true when the greeting is already done.
                this.status.isGreeting = IsGreetingFollow(basedata);
                this.status.isFollower = (basedata.isFollower != 0);
                this.status.isFollow = (basedata.follow != null && basedata.follow.uid != 0);
            }
            // 受信履歴リスト
            private void UpdateNodeFollower() {
                if(status == null || basedata == null) return;
                // Follower mode swaps the two sources: a follow record with uid 5 and isFollower 0
                // gives isFollower true and isFollow false, the reverse of what the same data
                // gives in Follow mode.
                this.status.isGreeting = IsGreetingFollower(basedata);
                this.status.isFollower = (basedata.follow != null && basedata.follow.uid != 0);
                this.status.isFollow = (basedata.isFollower != 0);
            }
            // 検索結果および申請リスト
            private void UpdateNodeOther() {
                if(status == null || basedata == null) return;
                // Search and Block lists never offer a greeting, so isGreeting is false here; the
                // follow flags are read as in Follow mode.
                this.status.isGreeting = false;
                this.status.isFollower = (basedata.isFollower != 0);
                this.status.isFollow = (basedata.follow != null && basedata.follow.uid != 0);
            }
        }
        public class NodeUserStatus {
            public bool isBlock;
            public bool isGreeting;
            public bool isFollower;
            public bool isFollow;
        }
        public enum ListMode {
            Follow = 0,
            Follower,
            Search,
            Block,
        }
        [SerializeField]
        Text levelText;
        [SerializeField]
        Text nameText;
        [SerializeField]
        Text lastLoginDateText;
        [SerializeField]
        Text skillText;
        [SerializeField]
        Text commentText;
        /// <summary>
        /// The greeting button shows until the greeting is done and greetingInvalidObj takes its
        /// place afterwards; both texts get the same label.
        /// </summary>
        [SerializeField]
        UIButton greetingButton;
        [SerializeField]
        Text greetingButtonText;
        /// <summary>
        /// Hidden on every data update and shown by SetAddGreetingText.
        /// </summary>
        [SerializeField]
        GameObject greetingBonusEffectObj;
        [SerializeField]
        Text greetingBonusAddPointText;
        [SerializeField]
        Text greetingBonusExPointText;
        [SerializeField]
        GameObject greetingInvalidObj;
        [SerializeField]
        Text greetingInvalidText;
        [SerializeField]
        UIButton followButton;
        [SerializeField]
        UIButton unfollowButton;
        [SerializeField]
        GameObject blockIcon;
        [SerializeField]
        GameObject followIcon;
        [SerializeField]
        GameObject followerIcon;
        [SerializeField]
        GameObject friendIcon;
        [SerializeField]
        GameObject otherIcon;
        [SerializeField]
        GameObject thumbnailParent;

        /// <summary>
        /// Created on the first UpdateNodeInner and kept for later updates; Release frees it and
        /// lets the next update create a new one.
        /// </summary>
        CardThumbnailBaseController thumbnail;
        NodeData node;
        public NodeData Node { get { return node; } }
        /// <summary>
        /// Scratch object reused for every label lookup in this node.
        /// </summary>
        LocalizedString localizeText = new LocalizedString();

        void Awake() {
            // Listeners are added once in Awake; each handler checks the current node flags before
            // calling back.
            greetingButton.onClick.AddListener(() => {
                SelectGreeting();
            });
            followButton.onClick.AddListener(() => {
                SelectFollow();
            });
            unfollowButton.onClick.AddListener(() => {
                SelectUnfollow();
            });
        }
        public void Release() {
            if(thumbnail != null) {
                thumbnail.Release();
                thumbnail = null;
            }
        }
        protected override void UpdateNodeInner(object data) {
            node = data as NodeData;
            // Data whose status is null is rejected, so ConvertUserStatus must have run first; a
            // null result from it logs an error and leaves the row as it was.
            if(node == null || node.status == null) {
                UnityEngine.Debug.LogError("NodeData is null");
                return;
            }
            node.nodeComponent = this;
            // サムネイルの作成
            if(thumbnail == null) {
                // The thumbnail draws through the scene's shared texture maker, so
                // FriendSceneManager.InitializeScene must have run before any row is filled;
                // clicking the thumbnail opens the profile.
                thumbnail = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character);
                thumbnail.SetTextureMaker(FriendSceneManager.Instance.TexMaker);
                thumbnail.IconType = ThumbnailIconController.ThumbnailType.Other;
                thumbnail.transform.SetParent(thumbnailParent.transform, false);
                thumbnail.AddOnClickAction(
                    _ => OpenProfile()
                );
            }
            // サムネイルから表示情報を取得
            string skillStr = string.Empty;
            // Without a leader card the thumbnail area is hidden and the skill text stays empty;
            // with a leader whose active skill name is empty, the LabelNotSkill text is shown
            // instead.
            if(node.basedata.leader != null) {
                thumbnailParent.SetActive(true);
                thumbnail.SetCardData(node.basedata.leader);
                skillStr = MasterUtil.GetCardSkillStatus(node.basedata.leader).activeSkillName;
                if(string.IsNullOrEmpty(skillStr)) {
                    skillStr = Localization.ResolveLabel(ref localizeText, "LabelNotSkill");
                }
            } else {
                UnityEngine.Debug.LogWarning("leader is null");
                thumbnailParent.SetActive(false);
            }
            levelText.text = string.Format(Localization.ResolveLabel(ref localizeText, "UICommon/LabelLv"), node.basedata.level);
            nameText.text = node.basedata.name;
            skillText.text = skillStr;
            commentText.text = node.basedata.comment;
            lastLoginDateText.text = AppTimeUtil.GetLastLoginDateString(node.basedata.last_login_ts);
            // Both status methods read node.status, so they run after node is set; the bonus
            // effect is then hidden so an effect shown for earlier data does not stay on.
            UpdateFollowStatus();
            UpdateGreetingStatus();
            greetingBonusEffectObj.SetActive(false);
        }
        public void UpdateFollowStatus() {
            // Blocking overrides everything: with isBlock true only blockIcon is on and both
            // buttons are hidden. Otherwise exactly one icon is on; for example isFollow and
            // isFollower both true give the friend icon and the unfollow button, while isFollow
            // false and isFollower true give the follower icon and the follow button.
            bool isFollow = (node.status.isFollow && !node.status.isFollower && !node.status.isBlock);
            bool isFollower = (!node.status.isFollow && node.status.isFollower && !node.status.isBlock);
            bool isFriend = (node.status.isFollow && node.status.isFollower && !node.status.isBlock);
            bool isOther = (!node.status.isFollow && !node.status.isFollower && !node.status.isBlock);
            blockIcon.SetActive(node.status.isBlock);
            followIcon.SetActive(isFollow);
            followerIcon.SetActive(isFollower);
            friendIcon.SetActive(isFriend);
            otherIcon.SetActive(isOther);
            followButton.gameObject.SetActive(isFollower || isOther);
            unfollowButton.gameObject.SetActive(isFollow || isFriend);
        }
        void UpdateGreetingStatus() {
            // Greeting applies only to unblocked users the player follows in the Follow list, or
            // users who follow the player in the Follower list; in Search and Block lists neither
            // the button nor the done marker shows.
            bool isValid = (!node.status.isBlock && 
                ((node.mode == ListMode.Follow && node.status.isFollow) || 
                 (node.mode == ListMode.Follower && node.status.isFollower))
            );
            string greetingStr = (node.mode == ListMode.Follower) ? "Friend/LabelReceive" : "Friend/LabelGreeting";
            // When greeting applies, the button shows while isGreeting is false and the done
            // marker shows once it is true.
            greetingButton.gameObject.SetActive(isValid && !node.status.isGreeting);
            greetingInvalidObj.SetActive(isValid && node.status.isGreeting);
            greetingButtonText.text = greetingInvalidText.text = Localization.ResolveLabel(ref localizeText, greetingStr);
        }

        static bool CanGreetingDate(DateTime date) {
            // True when the given date and now fall on different app dates, both computed with the
            // same argument 4.
            return AppTimeUtil.Appdate(date, 4) != AppTimeUtil.Appdate(AppTimeUtil.Now, 4);
        }

        public static bool IsGreetingFollow(ListUser userdata) {
            // A missing follow record counts as already greeted; otherwise the greeting counts as
            // done only when the last greeting is on the same app date as now.
            return userdata.follow == null || !CanGreetingDate(DateTime.Parse(userdata.follow.last_greeting_date));
        }
        public static bool IsGreetingFollower(ListUser userdata) {
            // For received greetings, done means is_greeting equals 0, and a missing follow record
            // again counts as done.
            return userdata.follow == null || userdata.follow.is_greeting == 0;
        }

        public void SelectFollow(System.Action callback = null) {
            // The block dialog and then the follow limit dialog are checked before followCallback
            // runs; the callback itself chooses follow or unfollow from status.isFollow.
            if(node.status.isFollow) return;
            // ブロック中の通知
            if(node.status.isBlock) {
                FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.Blocked, this);
                return;
            }
            // ユーザー情報を見て初回フォロー制限の場合は通知して処理キャンセル
            if(FriendSceneManager.Instance.IsFollowLimit) {
                var hash = new System.Collections.Hashtable();
                // The label is filled with the scene manager's current followCount and
                // followLimit, for example 20 and 20 when the limit has been reached.
                hash.Add("label", string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelFollowLimitText"),
                     FriendSceneManager.Instance.followCount,
                     FriendSceneManager.Instance.followLimit
                 ));
                FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.FollowLimit, this, hash);
                return;
            }
            node.followCallback(node);
        }
        public void SelectUnfollow(System.Action callback = null) {
            // Unfollow goes through the same followCallback as follow; because isFollow is true
            // here, the search controller's callback sends an unfollow. Neither block nor limit is
            // checked on this path.
            if(node.status.isFollow) {
                node.followCallback(node);
            }
        }
        void SelectGreeting(System.Action callback = null) {
            // Once greeted this does nothing; Follow mode needs isFollow and any other mode needs
            // isFollower, which matches the visibility rule in UpdateGreetingStatus.
            if(node.status.isGreeting) return;
            if(node.mode == ListMode.Follow) {
                if(node.status.isFollow)
                    node.greetingCallback(node);
            }
            else {
                if(node.status.isFollower)
                    node.greetingCallback(node);
            }
        }
        public void SetAddGreetingText(int addpoint) {
            greetingBonusAddPointText.text = addpoint.ToString();
            greetingBonusEffectObj.SetActive(true);
            // 追加ボーナス(装備中の課金アイテムを条件に含める)
            var exPoint = MasterUtil.MostEffectiveVipItemByType(UserService.StoredData.vip, MasterUtil.VipItemType.FriendPointUp);
            // exPoint is a percentage and the division is on integers, so addpoint 30 with exPoint
            // 10 gives 3 and addpoint 15 gives 1. When no item applies, the extra text is hidden.
            if(exPoint > 0) {
                // 増減量はパーセントなので%値に変換して掛ける
                var exPointValue = addpoint * exPoint / 100;
                greetingBonusExPointText.gameObject.SetActive(true);
                greetingBonusExPointText.text = string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelGoldBonus"), exPointValue);
            }
            else {
                greetingBonusExPointText.gameObject.SetActive(false);
            }
        }

        public void OpenProfile() {
            Singleton<Sound>.Instance.PlayInBuildSE(0);
            // The pre-request callback runs before the profile is fetched; the search controller
            // clears friend requests there. The close callback receives this node.
            if(node.profilePreRequestCallback != null) { 
                node.profilePreRequestCallback();
            }
            StartCoroutine(PostRequestProfile(node, () => { 
                if(node.profileCloseCallback != null) { 
                    node.profileCloseCallback(this);
                }
            }));
        }
        IEnumerator PostRequestProfile(NodeData node, System.Action callback) {
            // Back-key clicks are ignored only while the profile request is in flight; the using
            // block ends before the dialog opens.
            using(BackKeyEvent.AsInterface().IgnoreClick()) {
                yield return UserService.RequestPostProfile(node.basedata.uid);
            }
            // When the dialog closes, the icons and greeting buttons are redrawn from node.status,
            // and then the callback passed by OpenProfile runs.
            FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.Profile, this, UserService.Profile, _ => {
                UpdateFollowStatus();
                UpdateGreetingStatus();
                if(callback != null) {
                    callback();
                }
            });
        }
    }
}
