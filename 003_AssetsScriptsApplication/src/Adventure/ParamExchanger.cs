/*
 * Copies the user's names and the adventure model's story data into Utage script parameters,
 * building display strings from localized format terms. UpdateGameParamToAdvParam returns without
 * writing anything when the manager, the model or the user from UserService is null. All values
 * are written through TrySetParameter via the private extension. The reverse method has an empty
 * body.
 */
using Dorvatro;
using Assets.Scripts.Application.Service;
using I2.Loc;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure
{
    public static class ParamExchanger
    {
        private const string LabelPlayerFullNameFormatTerm = "LabelPlayerFullNameFormat";

        /// <summary>
        /// The rank is inserted as two digits, so a rank of 3 selects the term
        /// Adventure/LabelPlayerDynamicName_03.
        /// </summary>
        private const string LabelPlayerDynamicNameFormatTerm = "Adventure/LabelPlayerDynamicName_{0:D2}";

        private const string LabelTitleChapterFormatTerm = "Adventure/LabelTitleChapterFormat";

        private const string LabelTitleEpisodeFormatTerm = "Adventure/LabelTitleEpisodeFormat";

        public static void UpdateGameParamToAdvParam(AdvParamManager manager, AdventureModel model)
        {
            if (manager == null)
            {
                return;
            }

            if (model == null)
            {
                return;
            }

            User user = UserService.User;
            if (user == null)
            {
                return;
            }

            manager.SetParameter("PLAYER_FIRST_NAME", user.firstname);
            manager.SetParameter("PLAYER_LAST_NAME", user.lastname);
            manager.SetParameter("PLAYER_NICK_NAME", user.nickname);

            string format = ScriptLocalization.Get(LabelPlayerFullNameFormatTerm);
            // The localized format receives the first name as {0} and the last name as {1}, so
            // each language's term decides their order.
            string fullName = string.Format(format, user.firstname, user.lastname);
            manager.SetParameter("PLAYER_NAME", fullName);

            format = ScriptLocalization.Get(string.Format(LabelPlayerDynamicNameFormatTerm, model.NameRank));
            // The rank's term receives the first, last and nick names as {0}, {1} and {2}, and it
            // may use any of them.
            manager.SetParameter("PLAYER_DYNAMIC_NAME", string.Format(format, user.firstname, user.lastname, user.nickname));

            manager.SetParameter("STORY_CHAPTER_NAME", model.StoryChapter);
            manager.SetParameter("STORY_TITLE_NAME", model.StoryTitle);

            format = ScriptLocalization.Get(LabelTitleChapterFormatTerm);
            manager.SetParameter("CHAPTER_INDEX_NAME", string.Format(format, model.ChapterIndex));

            format = ScriptLocalization.Get(LabelTitleEpisodeFormatTerm);
            manager.SetParameter("EPISODE_INDEX_NAME", string.Format(format, model.EpisodeIndex));

            manager.SetParameter("IS_TUTORIAL_AFTER_PROFILE", model.IsTutorialAfterProfile);
            // The id is cast to int before storing.
            manager.SetParameter("OSHIMEN_ID", (int)user.oshimen_id);
        }

        public static void UpdateAdvParamToGameParam(AdvParamManager manager)
        {}

        private static bool SetParameter<T>(this AdvParamManager manager, string key, T value)
        {
            // Returns whether the manager accepted the key and value.
            return manager.TrySetParameter(key, value);
        }

        private static T GetParameter<T>(this AdvParamManager manager, string key, T valueIfNotFound = default(T))
        {
            object result;
            if (manager.TryGetParameter(key, out result))
            {
                // The stored object is cast directly to T. A stored value of another type throws
                // InvalidCastException instead of returning the fallback.
                return (T)result;
            }

            return valueIfNotFound;
        }
    }
}
