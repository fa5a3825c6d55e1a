/*
 * Builds the read-only state for the home settings edit screen from the user's stored data and the
 * master repositories: a PhotoSettings, a BackgroundSettings and an IMember. The constructor
 * checks every argument and storedData.user first, because each later step reads the user record.
 * It then works out the selected photo id, filters the member's master photos, and collects the
 * background ids to offer. Last, it picks either a Member holding the current-season dear point or
 * the shared FakeMember when oshimen_id is 0. Member carries only an id and that one value, and
 * borrows every other answer from FakeMember.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Menu.Oshiselect;
using JetBrains.Annotations;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class HomeSettings
    {
        readonly PhotoSettings photoSettings;
        readonly BackgroundSettings backgroundSettings;
        readonly IMember oshimen;

        public HomeSettings([NotNull] Proto.StoredData storedData,
            [NotNull] IMasterPhotoRepository masterPhotoRepository,
            [NotNull] IMasterBackgroundRepository masterBackgroundRepository,
            [NotNull] ISelectPhotoService selectPhotoService,
            [NotNull] ISelectBackgroundService selectBackgroundService)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            if (storedData.user == null)
            {
                // The user record is checked before any other argument is used, since the photo,
                // background and member steps all read oshimen_id or home_background_id from it.
                throw new ArgumentException();
            }

            if (masterPhotoRepository == null)
            {
                throw new ArgumentNullException("masterPhotoRepository");
            }

            if (masterBackgroundRepository == null)
            {
                throw new ArgumentNullException("masterBackgroundRepository");
            }

            if (selectPhotoService == null)
            {
                throw new ArgumentNullException("selectPhotoService");
            }

            if (selectBackgroundService == null)
            {
                throw new ArgumentNullException("selectBackgroundService");
            }

            // With a chosen member, First throws unless storedData.member has an entry for the
            // user's oshimen_id; with no chosen member the photo id is 0. The
            // photo list holds only that member's master photos whose ids appear in
            // member_picture.
            photoSettings = new PhotoSettings(
                new PhotoId(storedData.user.oshimen_id != 0
                    ? storedData.member
                        .First(x => x.member_id == storedData.user.oshimen_id).member_picture_id
                    : 0),
                new PhotoCollection(masterPhotoRepository
                    .GetByMemberId(new Item.MemberId(storedData.user.oshimen_id))
                    .Where(x => storedData.member_picture.Any(p => p.member_picture_id == x.PhotoId.Value))),
                selectPhotoService);

            {
                // The offered ids are the home_background entries plus the user's current
                // home_background_id, with repeats removed by BackgroundId equality. For example,
                // entries [3, 5] with current 5 give [3, 5], and a null or empty list with current
                // 7 gives [7]. This way the current background is kept even when it is not in the
                // list; ids that have no master entry simply drop out in the filter below.
                var ids = (storedData.home_background != null && storedData.home_background.Count > 0
                        ? storedData.home_background
                        : new System.Collections.Generic.List<Dorvatro.HomeBackground>())
                    .Select(x => x.home_background_id)
                    .Concat(new[] {storedData.user.home_background_id})
                    .Select(x => new BackgroundId(x))
                    .Distinct()
                    .ToArray();

                // The selected id is taken from the user record as is, whether or not the filtered
                // collection holds a matching master background.
                backgroundSettings = new BackgroundSettings(new BackgroundId(storedData.user.home_background_id),
                    new BackgroundCollection(masterBackgroundRepository.GetAll()
                        .Where(x => ids.Contains(x.BackgroundId))),
                    selectBackgroundService);
            }

            // An oshimen_id of 0 means no member is chosen, and the shared FakeMember.Default
            // stands in, so Oshimen is never null.
            oshimen = storedData.user.oshimen_id != 0
                ? new Member(storedData.user.oshimen_id, GetDearPointOfCurrentSeason(storedData))
                : (IMember) FakeMember.Default;
        }

        /// <summary>
        /// Reads storedData.user without checking it again; the constructor has already thrown if
        /// it is null.
        /// </summary>
        static long GetDearPointOfCurrentSeason(Proto.StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            return GetDearPointOfCurrentSeason(storedData.member_dearpoint, storedData.user.oshimen_id);
        }

        /// <summary>
        /// Linear scan that returns the dearpoint of the first entry whose member_id matches, and 0
        /// when there is no match or the sequence is empty. A null sequence throws, so a null
        /// member_dearpoint makes the constructor fail whenever a member is chosen.
        /// </summary>
        static long GetDearPointOfCurrentSeason(
            [NotNull] System.Collections.Generic.IEnumerable<Pmisc.MemberDearpoint> sequence, long memberId)
        {
            if (sequence == null)
            {
                throw new ArgumentNullException("sequence");
            }

            foreach (var x in sequence)
            {
                if (x.member_id == memberId)
                {
                    return x.dearpoint;
                }
            }

            return 0;
        }

        public PhotoSettings PhotoSettings
        {
            get { return photoSettings; }
        }

        public BackgroundSettings BackgroundSettings
        {
            get { return backgroundSettings; }
        }

        [NotNull]
        public IMember Oshimen
        {
            get { return oshimen; }
        }

        /// <summary>
        /// Only MemberId and the current-season dear point carry real data; picture, order, profile
        /// and every other stream come from FakeMember.Default.
        /// </summary>
        class Member : IMember
        {
            readonly long memberId;
            readonly long dearPointOfCurrentSeason;
            readonly IMember fake = FakeMember.Default;

            public Member(long memberId, long dearPointOfCurrentSeason)
            {
                this.memberId = memberId;
                this.dearPointOfCurrentSeason = dearPointOfCurrentSeason;
            }

            public long MemberId
            {
                get { return memberId; }
            }

            public PictureId PictureId
            {
                get { return fake.PictureId; }
            }

            public MemberOrder Order
            {
                get { return fake.Order; }
            }

            public MemberProfile Profile
            {
                get { return fake.Profile; }
            }

            public IObservable<long> ObserveDearPointOfCurrentSeason()
            {
                // Emits the value fixed at construction once and then completes, so subscribers
                // never see later changes.
                return UniRx.Observable.Return(dearPointOfCurrentSeason);
            }

            public IObservable<long> ObserveDearPointOfTotal()
            {
                return fake.ObserveDearPointOfTotal();
            }

            public IObservable<long> ObserveNumberOfContents()
            {
                return fake.ObserveNumberOfContents();
            }

            public IObservable<long> ObserveNumberOfUnreadStories()
            {
                return fake.ObserveNumberOfUnreadStories();
            }

            public IObservable<MemberStates> ObserveState()
            {
                return fake.ObserveState();
            }

            public IObservable<UniRx.Unit> ObserveChangedAsOshimen()
            {
                return fake.ObserveChangedAsOshimen();
            }

            public IObservable<UniRx.Unit> ObserveChangedAsNotOshimen()
            {
                return fake.ObserveChangedAsNotOshimen();
            }
        }

        class FakeMember : IMember
        {
            /// <summary>
            /// A single shared instance is enough because the class has no state.
            /// </summary>
            public static readonly FakeMember Default = new FakeMember();

            public long MemberId
            {
                get { return 0; }
            }

            public PictureId PictureId
            {
                get { return default(PictureId); }
            }

            public MemberOrder Order
            {
                get { return default(MemberOrder); }
            }

            public MemberProfile Profile
            {
                get { return default(MemberProfile); }
            }

            public IObservable<long> ObserveDearPointOfCurrentSeason()
            {
                return UniRx.Observable.Never<long>();
            }

            public IObservable<long> ObserveDearPointOfTotal()
            {
                return UniRx.Observable.Never<long>();
            }

            public IObservable<long> ObserveNumberOfContents()
            {
                return UniRx.Observable.Never<long>();
            }

            public IObservable<long> ObserveNumberOfUnreadStories()
            {
                return UniRx.Observable.Never<long>();
            }

            public IObservable<MemberStates> ObserveState()
            {
                return UniRx.Observable.Never<MemberStates>();
            }

            public IObservable<UniRx.Unit> ObserveChangedAsOshimen()
            {
                return UniRx.Observable.Never<UniRx.Unit>();
            }

            public IObservable<UniRx.Unit> ObserveChangedAsNotOshimen()
            {
                return UniRx.Observable.Never<UniRx.Unit>();
            }
        }
    }
}
