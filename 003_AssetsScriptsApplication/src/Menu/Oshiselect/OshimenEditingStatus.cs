/*
 * Holds the state of the partner-selection screen: the confirmed partner and the highlighted
 * member, both ReactiveProperty fields that start as null. If the user already has a partner, the
 * constructor sets both to it. Selecting only moves the highlight. ChangeOshimenAsync runs the
 * changing service and updates the confirmed partner only when that observable completes. The
 * other methods forward to the user or the member collection. The two observe methods drop null,
 * so subscribers only see members that are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    ///     推し選択の状況を管理するクラス。
    /// </summary>
    public class OshimenEditingStatus : IOshimenEditingStatus
    {
        private readonly IUser user;

        /// <summary>
        /// Confirmed partner; changes only in the constructor or on successful completion of
        /// ChangeOshimenAsync.
        /// </summary>
        private readonly ReactiveProperty<IMember> currentOshimen = new ReactiveProperty<IMember>();

        /// <summary>
        /// Highlighted member; it can differ from currentOshimen until a change completes.
        /// </summary>
        private readonly ReactiveProperty<IMember> currentSelectedMember = new ReactiveProperty<IMember>();

        private readonly IChangingService changingService;

        private readonly IMemberCollection members;

        /// <summary>
        ///     コンストラクタ。
        /// </summary>
        /// <param name="user">ユーザーのデータにアクセスするオブジェクト。</param>
        /// <param name="changingService">推しメンの変更を行うオブジェクト。</param>
        /// <param name="members">所持メンバーの集合。</param>
        public OshimenEditingStatus(IUser user, IChangingService changingService, IMemberCollection members)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (changingService == null)
            {
                throw new ArgumentNullException("changingService");
            }

            if (members == null)
            {
                throw new ArgumentNullException("members");
            }

            this.user = user;
            this.changingService = changingService;
            this.members = members;

            // 推しメンをセットしている場合は推しメンで初期化
            if (user.IsOshimentSet())
            {
                // Both properties point to the same instance, so the screen opens with the current
                // partner highlighted.
                IMember oshimen = this.members.GetById(user.GetOshimenId().Value);
                currentOshimen.Value = oshimen;
                currentSelectedMember.Value = oshimen;
            }
        }

        /// <summary>
        ///     推しメンを変更する。
        ///     処理開始のタイミングは利用側の責務とする。
        /// </summary>
        /// <param name="memberId">推しメンのメンバーID</param>
        /// <returns>変更処理の完了を通知する発行元。</returns>
        public IObservable<Unit> ChangeOshimenAsync(long memberId)
        {
            // Looked up here so the completion handler can assign it; GetMemberById below repeats
            // the same lookup for the service call.
            IMember member = members.GetById(memberId);

            // DoOnCompleted runs only on completion, so an error or a never-completing service
            // leaves currentOshimen unchanged.
            var observable = changingService.ChangeAsync(GetMemberById(memberId)).DoOnCompleted(
                () => { currentOshimen.Value = member; });

            return observable;
        }

        /// <summary>
        ///     選択したメンバーのIDを返す。
        /// </summary>
        /// <returns>選択したメンバーのID</returns>
        public long GetSelectedMemberId()
        {
            var member = GetSelectedMember();

            // Returns 0 when nothing is selected, for example for a user without a partner before
            // any selection.
            return member == null ? 0 : member.MemberId;
        }

        /// <summary>
        ///     選択したメンバーを取得する。
        /// </summary>
        /// <returns>選択したメンバー</returns>
        public IMember GetSelectedMember()
        {
            return currentSelectedMember.Value;
        }

        /// <summary>
        ///     選択するメンバーを設定する。
        /// </summary>
        /// <param name="memberId">メンバーID</param>
        public void SelectMemberById(long memberId)
        {
            // ReactiveProperty does not re-emit an equal value, so selecting the same member again
            // notifies nobody; a null lookup result is stored but filtered out by
            // ObserveMemberSelected.
            currentSelectedMember.Value = members.GetById(memberId);
        }

        public IMember GetMemberById(long memberId)
        {
            return members.GetById(memberId);
        }

        public IObservable<TimeSpan> ObserveIntervalToChange()
        {
            return user.ObserveIntervalToChange();
        }

        /// <summary>
        ///     所持メンバー数の変更を購読する。
        /// </summary>
        /// <returns>所持メンバー数の発行元を返す。</returns>
        public IObservable<int> ObserveMemberCount()
        {
            return members.ObserveCount();
        }

        /// <summary>
        ///     所有メンバー値の変更を購読する。
        /// </summary>
        /// <returns>所有メンバー値の発行元を返す。</returns>
        public IObservable<IMember> ObserveMember()
        {
            return members.ObserveMember();
        }

        /// <summary>
        ///     メンバー追加の変更を購読する。
        /// </summary>
        /// <returns>メンバー追加の発行元を返す。</returns>
        public IObservable<IMember> ObserveMemberAdded()
        {
            return members.ObserveMemberAdded();
        }

        /// <summary>
        ///     メンバー削除の変更を購読する。
        /// </summary>
        /// <returns>メンバー削除の発行元を返す。</returns>
        public IObservable<IMember> ObserveMemberRemoved()
        {
            return members.ObserveMemberRemoved();
        }

        /// <summary>
        ///     推しメンの変更を購読する。
        /// </summary>
        /// <returns>推しメンの発行元を返す。</returns>
        public IObservable<IMember> ObserveOshimen()
        {
            // Where over a ReactiveProperty delivers the current non-null value at subscription
            // and then each later change.
            return currentOshimen.Where(x => x != null);
        }

        /// <summary>
        ///     選択メンバーの変更を購読する。
        ///     メンバーが選択されていないとき処理しない。
        /// </summary>
        public IObservable<IMember> ObserveMemberSelected()
        {
            return currentSelectedMember.Where(x => x != null);
        }

        public IEnumerable<IMember> EnumerateMembers()
        {
            return members.AsEnumerable();
        }
    }
}
