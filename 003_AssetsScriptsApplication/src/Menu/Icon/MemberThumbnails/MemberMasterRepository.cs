/*
 * Resolves member names from localization terms and caches them by member id. The same cache
 * serves the synchronous call and the observable, which emits a name computed at call time.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UniRx;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
    public class MemberMasterRepository : IMemberMasterRepository
    {
        private readonly IDictionary<long, string> nameCache = new Dictionary<long, string>(64);

        public string GetNameSync(long memberId)
        {
            return this.GetNameWithCache(memberId);
        }

        public IObservable<string> GetNameAsync(long memberId)
        {
            return Observable.Return(this.GetNameWithCache(memberId));
        }

        private string GetNameWithCache(long memberId)
        {
            // Empty results are cached too, so a missing term is looked up only once. The
            // recursive call only reads the value just stored.
            if (nameCache.ContainsKey(memberId))
            {
                return nameCache[memberId];
            }
            else
            {
                nameCache[memberId] = GetName(memberId);
                return GetNameWithCache(memberId);
            }
        }

        private static string GetName(long memberId)
        {
            string text;
            // Id 7 gives the term "Label_CharacterName_007"; longer ids are not cut, so 1234 gives
            // "Label_CharacterName_1234".
            if (LocalizationManager.TryGetTermTranslation(string.Format("Label_CharacterName_{0:D3}", memberId), out text))
            {
                return text ?? string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
