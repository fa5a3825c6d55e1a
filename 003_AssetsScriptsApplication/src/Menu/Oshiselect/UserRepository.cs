/*
 * Builds the User from Proto.StoredData lazily and caches it. The ids are read from
 * storedData.user once, in the constructor. The first GetUserAsync call creates the User, and
 * later calls return that same instance. The User is owned by this repository's
 * CompositeDisposable, so disposing the repository also disposes the User. After that,
 * GetUserAsync returns an observable that never emits.
 */
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.Item;
using System;
using System.Linq;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    public class UserRepository : IUserRepository, IDisposable
    {
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
        private readonly BackgroundId backgroundId;
        private readonly MemberId oshimenId;
        private readonly Proto.StoredData storedData;
        private IUser user;

        public UserRepository(Proto.StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }
            if (storedData.user == null)
            {
                throw new ArgumentException("user is null.", "storedData");
            }
            this.storedData = storedData;
            // The ids are captured here. Later edits to oshimen_id or home_background_id in
            // storedData are not passed on to the User.
            this.oshimenId = new MemberId(storedData.user.oshimen_id);
            this.backgroundId = new BackgroundId(storedData.user.home_background_id);
        }

        public void Dispose()
        {
            this.compositeDisposable.Dispose();
        }

        public IObservable<IUser> GetUserAsync()
        {
            if (this.compositeDisposable.IsDisposed)
            {
                return Observable.Never<IUser>();
            }

            if (this.user != null)
            {
                return Observable.Return(this.user);
            }

            this.user = new User(
                this.storedData,
                this.oshimenId,
                this.backgroundId,
                this.storedData.member_dearpoint.ToDictionary(
                    x => new MemberId(x.member_id),
                    x => new DearPoint(x.dearpoint)))
                .AddTo(this.compositeDisposable);
            // The recursion stops after one step: user is now set, so the second call returns it
            // through Observable.Return.
            return GetUserAsync();
        }
    }
}
