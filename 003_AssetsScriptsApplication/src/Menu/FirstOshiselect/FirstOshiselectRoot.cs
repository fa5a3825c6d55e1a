/*
 * Builds the screen where the player picks an oshimen for the first time. Start loads the master
 * members, wraps each one as an IMember, and hands them to a single OshimenEditingStatus that
 * every presenter and subscription shares. Any serialized view left unassigned is replaced by one
 * of the nested fake classes, so the wiring still runs in an incomplete scene. Selection changes
 * flow from the status to the profile display and to voice playback. The first oshimen set on the
 * status sends the screen back to the previous scene, and AddTo ties every subscription to this
 * component's lifetime.
 */
namespace Assets.Scripts.Application.Menu.FirstOshiselect
{
    using UniRx;
    using System;
    using System.Linq;
    using UnityEngine;
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Menu.Item;
    using Assets.Scripts.Application.Menu.Profile;
    using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
    using Assets.Scripts.Application.Menu.HomeSettingsEdit;
    using Assets.Scripts.Application.Menu.Oshiselect;

    public class FirstOshiselectRoot : MonoBehaviour
    {
        [SerializeField]
        private OshimenDisplay oshimenDisplay;

        [SerializeField]
        private BackgroundImage backgroundImage;

        [SerializeField]
        private MemberSelectPane memberSelector;

        [SerializeField]
        private MemberProfileDisplay memberProfileDisplay;

        [SerializeField]
        private SceneTransition sceneTransition;

        [SerializeField]
        private GameObject memberThumbnailPrefab;

        // Use this for initialization
        private void Start()
        {
            // Optional in the scene; when it is unassigned, the background is left as it is.
            if (backgroundImage != null)
            {
                backgroundImage.SetResourceId(new ResourceId(1000000006));
            }

            // The Select is lazy. OshimenEditingStatus copies it into an array, so the Member
            // wrappers are created once and the same instances are shared from then on.
            var members = new MasterMemberRepository().GetAll().Select(x => (IMember)new Member(x));
            // The status constructor selects member id 1 at once, so construction throws if the
            // repository has no member with that id.
            var editingStatus = new OshimenEditingStatus(new ChangingService(), members);

            // This local shadows the serialized field. A FakeMemberSelector stands in when no pane
            // is assigned, so the presenter always gets a non-null view.
            var memberSelector = this.memberSelector != null ? (IMemberSelector)this.memberSelector : new FakeMemberSelector();
            new MemberSelectorPresenter(memberSelector, editingStatus).AddTo(this);

            var oshimenDisplay = this.oshimenDisplay != null ? (IOshimenDisplay)this.oshimenDisplay : new FakeOshimenDisplay();
            new OshimenDisplayPresenter(oshimenDisplay, editingStatus).AddTo(this);

            // Only the first non-null oshimen counts. Once ChangeOshimenAsync completes and sets
            // it, the screen goes back through sceneTransition if that is assigned, and Take(1)
            // ignores any later change.
            editingStatus.ObserveOshimen()
                .Take(1)
                .SubscribeWithState(sceneTransition, (_, st) => { if (st != null) { st.BackScene(); } })
                .AddTo(this);

            // Tests the field rather than the local, so a creator is built only for the real pane;
            // the fake's UseMemberThumbnailCreator would do nothing with it.
            if (this.memberSelector != null)
            {
                // Without a prefab, the FakePrefabLoader never emits, so no thumbnails appear but
                // nothing throws.
                this.memberSelector.UseMemberThumbnailCreator(
                    new MemberThumbnailCreator(
                        memberThumbnailPrefab != null ? (IPrefabLoader)new PrefabLoader(memberThumbnailPrefab) : new FakePrefabLoader(),
                        new MemberThumbnailTextureLoader(new OrderedTextureLoader(TextureLoader.AsInterface())),
                        new MemberMasterRepository()
                    )
                );
            }

            // The selected-member property hands its current value to each new subscriber, so the
            // profile of the initially selected member (id 1) is shown right away.
            editingStatus.ObserveMemberSelected()
                .Select(x => x.Profile)
                .SubscribeWithState(memberProfileDisplay, (x, ui) => { if (ui != null) { ui.SetProfile(x); } })
                .AddTo(this);
            // Skip(1) drops that initial selection, so a voice plays only when the player changes
            // the selection. Members without a mapped voice id are filtered out, and the current
            // voice is stopped before the new one starts.
            editingStatus.ObserveMemberSelected().Skip(1)
                .Select(x => new MemberId(x.MemberId))
                .Select(GetVoiceIdByMemberId)
                .Where(x => x != null)
                .Subscribe(x => { Singleton<Sound>.Instance.StopVoice(false); Singleton<Sound>.Instance.PlayVoice(x); })
                .AddTo(this);
        }

        /// <summary>
        /// Maps member ids 1 through 32 to voice ids in a fixed pattern; for example, id 7 gives
        /// "V007_0017". Any other id yields null. The dictionary is rebuilt on every call, and
        /// lookups rely on MemberId's own equality.
        /// </summary>
        private static string GetVoiceIdByMemberId(MemberId memberId)
        {
            var map = new System.Collections.Generic.Dictionary<MemberId, string>
            {
                {new MemberId(1), "V001_0017"},
                {new MemberId(2), "V002_0017"},
                {new MemberId(3), "V003_0017"},
                {new MemberId(4), "V004_0017"},
                {new MemberId(5), "V005_0017"},
                {new MemberId(6), "V006_0017"},
                {new MemberId(7), "V007_0017"},
                {new MemberId(8), "V008_0017"},
                {new MemberId(9), "V009_0017"},
                {new MemberId(10), "V010_0017"},
                {new MemberId(11), "V011_0017"},
                {new MemberId(12), "V012_0017"},
                {new MemberId(13), "V013_0017"},
                {new MemberId(14), "V014_0017"},
                {new MemberId(15), "V015_0017"},
                {new MemberId(16), "V016_0017"},
                {new MemberId(17), "V017_0017"},
                {new MemberId(18), "V018_0017"},
                {new MemberId(19), "V019_0017"},
                {new MemberId(20), "V020_0017"},
                {new MemberId(21), "V021_0017"},
                {new MemberId(22), "V022_0017"},
                {new MemberId(23), "V023_0017"},
                {new MemberId(24), "V024_0017"},
                {new MemberId(25), "V025_0017"},
                {new MemberId(26), "V026_0017"},
                {new MemberId(27), "V027_0017"},
                {new MemberId(28), "V028_0017"},
                {new MemberId(29), "V029_0017"},
                {new MemberId(30), "V030_0017"},
                {new MemberId(31), "V031_0017"},
                {new MemberId(32), "V032_0017"},
            };
            return map.ContainsKey(memberId) ? map[memberId] : null;
        }

        /// <summary>
        /// Adapts a MasterMember to IMember for this screen. Id, order and profile come from the
        /// master, while the picture id is fixed and every counter reports 0. The state is always
        /// NotOshimen, the change-to-oshimen stream never fires, and the change-to-not-oshimen
        /// stream fires once immediately.
        /// </summary>
        private class Member : IMember
        {
            private readonly MasterMember master;

            public Member(MasterMember master)
            {
                this.master = master;
            }

            public long MemberId
            {
                get { return master.MemberId.Value; }
            }

            public PictureId PictureId
            {
                get { return new PictureId(2); }
            }

            public MemberOrder Order
            {
                get { return master.Order; }
            }

            public MemberProfile Profile
            {
                get { return master.Profile; }
            }

            public IObservable<long> ObserveDearPointOfCurrentSeason()
            {
                return Observable.Return(0L);
            }

            public IObservable<long> ObserveDearPointOfTotal()
            {
                return Observable.Return(0L);
            }

            public IObservable<long> ObserveNumberOfContents()
            {
                return Observable.Return(0L);
            }

            public IObservable<long> ObserveNumberOfUnreadStories()
            {
                return Observable.Return(0L);
            }

            public IObservable<MemberStates> ObserveState()
            {
                return Observable.Return(MemberStates.NotOshimen);
            }

            public IObservable<Unit> ObserveChangedAsOshimen()
            {
                return Observable.Never<Unit>();
            }

            public IObservable<Unit> ObserveChangedAsNotOshimen()
            {
                return Observable.ReturnUnit();
            }
        }

        private class PrefabLoader : IPrefabLoader
        {
            private readonly GameObject prefab;

            public PrefabLoader(GameObject prefab)
            {
                // Rejects a missing prefab when the loader is built, so a later null can only come
                // from destruction.
                if (prefab == null)
                {
                    throw new ArgumentNullException("prefab");
                }

                this.prefab = prefab;
            }

            public IObservable<GameObject> LoadAsync()
            {
                // A destroyed Unity object compares equal to null, so this check catches a prefab
                // destroyed after construction. The caller then waits forever instead of receiving
                // a dead object.
                if (prefab == null)
                {
                    Debug.LogWarning("Prefab has been destroyed.");
                    return Observable.Never<GameObject>();
                }

                return Observable.Return(prefab);
            }
        }

        private class FakePrefabLoader : IPrefabLoader
        {
            public IObservable<GameObject> LoadAsync()
            {
                return Observable.Never<GameObject>();
            }
        }

        /// <summary>
        /// No-op selector used when no pane is assigned. It reports zero elements and a default
        /// scroll position, and its add and change-request streams never emit.
        /// </summary>
        private class FakeMemberSelector : IMemberSelector, IMemberList
        {
            public void UseMemberThumbnailCreator(IMemberThumbnailCreator memberThumbnailCreator)
            {
            }

            public IObservable<IMemberThumbnail> AddAsync()
            {
                return Observable.Never<IMemberThumbnail>();
            }

            public void Remove(IMemberThumbnail element)
            {
            }

            public void ScrollTo(IMemberThumbnail element, TimeSpan time)
            {
            }

            public void ShowDearPointOfTotal()
            {
            }

            public void ShowDearPointOfCurrentSeason()
            {
            }

            public IObservable<int> ObserveNumberOfElements()
            {
                return Observable.Return(0);
            }

            public Assets.Scripts.Application.Menu.Shop.ScrollList.Position ExportPosition()
            {
                return default(Assets.Scripts.Application.Menu.Shop.ScrollList.Position);
            }

            public void ImportPosition(Assets.Scripts.Application.Menu.Shop.ScrollList.Position value)
            {
            }

            public void EnableButtonToDecide()
            {
            }

            public void DisableButtonToDecide()
            {
            }

            public void SelectElement(IMemberThumbnail element)
            {
            }

            public IObservable<Unit> ObserveChangeOshimen()
            {
                return Observable.Never<Unit>();
            }
        }

        private class FakeOshimenDisplay : IOshimenDisplay
        {
            public void SetOshimen(IMember oshimen)
            {
            }
        }
    }
}
