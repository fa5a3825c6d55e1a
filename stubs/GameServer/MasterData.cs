// Stand-in for the game's API server: the master data it sends on master/all, the smallest set that
// is consistent with itself and with GameState.NewUser and that the title, sign-in and home read:
// the tutorial steps, the constants they look up, one member with her picture, card and card
// property, the default home background, the player levels and this platform's version row.
// Every other table is sent empty.
using System.Linq;

namespace Stubs
{
    public static class MasterData
    {
        public const long MemberId = 1, PictureId = 100101, CardId = 100101, CardPropertyId = 1, BackgroundId = 1, MaxAp = 50;
        public const long BackgroundResourceId = 1000000001;

        /// <summary>
        /// The files the game loads for the rows below, by the names it gives them: home's background
        /// (its resource id), the member's picture (60, then the resource id in eight digits), her
        /// icons (51 and 55, then her id in eight digits), the card's first picture in each size (the
        /// size in two digits, the card id in six, then 01) and the card's chibi character (its
        /// member in three digits, its costume in four).
        /// </summary>
        public static readonly string[] Files = new[] { BackgroundResourceId.ToString(), "60" + PictureId.ToString("D8"), "51" + MemberId.ToString("D8"), "55" + MemberId.ToString("D8") }
            .Concat(Enumerable.Range(1, 4).Select(size => size.ToString("D2") + CardId.ToString("D6") + "01")).Concat(new[] { ChibiFile }).ToArray();

        const string ChibiFile = "0010000";

        /// <summary>The bundle of a file that holds a prefab: the chibi character, its skeleton and nothing drawn.</summary>
        public static byte[] Content(string file)
        {
            return System.Text.Encoding.UTF8.GetBytes(file != ChibiFile ? file : "{\"" + ChibiFile + "\": {\"name\": \"chibi\", \"components\": [" +
                "{\"m_Script\": \"UnityEngine.MeshRenderer\"}, {\"m_Script\": \"Assets.Scripts.Application.ChibiCharacter.SkeletonAnimationEx\"}]}}");
        }

        /// <summary>The game's tutorial titles in step order, each with the sequence it runs (none before the download).</summary>
        static readonly string[][] Tutorials =
        {
            new[] { "Initialize", "" }, new[] { "Install", "" }, new[] { "Term", "" }, new[] { "Download", "tutorialdownload" },
            new[] { "Prologue", "tutorialprologue" }, new[] { "Profile", "tutorialprologue" }, new[] { "Adv01", "tutorialadv01" },
            new[] { "Puzzle01", "tutorialpuzzle01" }, new[] { "Adv02", "tutorialadv02" }, new[] { "Oshimen", "tutorialoshimen" },
            new[] { "Adv03", "tutorialadv03" }, new[] { "Home01", "tutorialhome01" }, new[] { "LiveLesson01", "tutoriallivelesson01" },
            new[] { "Puzzle02", "tutorialpuzzle02" }, new[] { "LiveLesson02", "tutoriallivelesson02" }, new[] { "GachaTop", "tutorialgacha" },
            new[] { "MemberTop", "tutorialmember" }, new[] { "Home02", "tutorialhome02" }, new[] { "LiveLesson03", "tutoriallivelesson03" },
        };

        public static readonly long LastTutorialStep = Tutorials.Length - 1;

        /// <summary>Constants the title, the header, home and the tutorials' guide parse; an unlock level left out counts as 0 (unlocked).</summary>
        static readonly string[][] Constants =
        {
            new[] { "user_max_ap", MaxAp.ToString() }, new[] { "user_recovery_sec_ap", "300" }, new[] { "user_max_card", "200" },
            new[] { "home_over_ap_disp_max", "999" }, new[] { "feed_present_num", "1" },
            new[] { "home_todayward_display_sec", "5" }, new[] { "home_todayward_leaving_sec", "60" },
            new[] { "home_todayward_suffix_firstname", "" }, new[] { "home_todayward_suffix_lastname", "" },
            new[] { "home_level_tree_00", "1" }, new[] { "home_level_tree_01", "10" }, new[] { "home_level_tree_02", "30" },
            new[] { "home_level_tree_03", "50" }, new[] { "home_level_tree_04", "80" },
            new[] { "loading_timeout", "30" }, new[] { "minimum_retry_num", "3" },
            new[] { "tutorial_navi_card_id", CardId.ToString() },
        };

        public static Quanonia.All Build()
        {
            var all = new Quanonia.All();
            all.tutorial.AddRange(Tutorials.Select((t, step) => new Quanonia.Tutorial { step = step, title = t[0], scene = t[1] }));
            all.constant.AddRange(Constants.Select((c, i) => new Quanonia.Constant
            {
                id = i + 1, key = c[0], value = c[1], priority = 1,
                open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59", open_time = "00:00:00", close_time = "00:00:00",
            }));
            all.member.Add(new Quanonia.Member { id = MemberId, lastname = "", firstname = "", home_member_picture_id = PictureId, order = 1 });
            all.home_member_picture.Add(new Quanonia.HomeMemberPicture { id = PictureId, target_id = MemberId, resource_id = PictureId, thumbnail_resource_id = PictureId });
            all.home_background.Add(new Quanonia.HomeBackground { id = BackgroundId, resource_id = BackgroundResourceId, thumbnail_resource_id = BackgroundResourceId, is_default = 1 });
            all.card.Add(new Quanonia.Card { id = CardId, member_id = MemberId, rarity = 1, open_date = "2000-01-01 00:00:00" });
            all.card_property.Add(new Quanonia.CardProperty { id = CardPropertyId, card_id = CardId });
            all.player.AddRange(Enumerable.Range(1, 99).Select(level => new Quanonia.Player { level = level, exp = 100 * level, limit_follow = 20 + level }));
            all.version.Add(new Quanonia.Version { platform = "android", application = "1.0.0", master = 1, resource = 1 });
            return all;
        }
    }
}
