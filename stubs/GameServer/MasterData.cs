// Stand-in for the game's API server: the master data it sends on master/all, the smallest set that
// is consistent with itself and with GameState.NewUser and that the title, sign-in, home and the menus' jobs read:
// the tutorial steps, the constants they look up, one member with her picture, card and card
// property (of rarity 1, whose max level and pictures opened are given, and its active skill) and its awakening, a puzzle clear's bonus skills, the default home background, the player levels, the
// debug panel's coin promotion, leaf and friend point items, home's appointment waits (their rewards
// and shortening item), the header's AP recovery rows, the beginners' challenge, a memorial photo, a login bonus, the season
// now, the album's story group and story key (sold in the shop), a member's movie story, an item to use and one to
// sell, the player's first birthday's gift, the function tutorials with the trainings' material
// card, and this platform's version row.
// Every other table is sent empty.
using System.Linq;

namespace Stubs
{
    public static class MasterData
    {
        public const long MemberId = 1, PictureId = 100101, CardId = 100101, CardPropertyId = 1, BackgroundId = 1, MaxAp = 50;
        public const long BackgroundResourceId = 1000000001, CardSkillId = 1;
        /// <summary>What the debug panel grants coins (a promotion of one coin), leaves and friend points (items of those types) by.</summary>
        public const long CoinPromotionId = 5000001, LeafItemId = 10001, FriendPointItemId = 10003;
        /// <summary>
        /// Home's appointment waits (hours), their rewards and the item that shortens one by an hour;
        /// the header's AP recovery rows (half and all of MaxAp), each shown as the item of its id; the
        /// memorial photo of the member's picture; the beginners' challenge (visiting the shop) and its reward.
        /// </summary>
        public static readonly long[] AppointmentWaits = { 2, 3, 5 }, AppointmentRewardIds = { 30001, 30002 }, ApRecoveryIds = { 20001, 20002 };
        public const long AppointmentShortcutItemId = 10005, MemorialPhotoId = 1, BeginnerChallengeId = 1, BeginnerChallengeRewardId = 30031;
        /// <summary>The login bonus, its days' rewards (a leaf a day's count) and the dear point ranking's season now.</summary>
        public const long LoginBonusId = 1, SeasonId = 1;
        public static readonly long[] LoginBonusRewardIds = { 30011, 30012, 30013 };
        /// <summary>
        /// The album's story group (of the member and her card) with its group story, opened by the
        /// story key (album_story_open_item_id), sold in the normal shop for 10 coins, shown there by
        /// its icon (album_story_open_item_shop_id); a member story that is a movie, open at no dear points.
        /// </summary>
        public const long StoryGroupId = 1, GroupStoryId = 91001, StoryKeyItemId = 10006, StoryKeyShopId = 40001, MemberMovieStoryId = 91002;
        /// <summary>
        /// An item that raises the oshimen's dear points by 10 when used, one sold for 40 leaves, and
        /// the player's first birthday's gift (three leaves), and an awakening item raising a card's
        /// kirameki gauge by 30 (the gauge's limit 100); the card's kirameki awakening, by its recipe
        /// (100 leaves and one material item) into its awakened property, 10 levels more.
        /// </summary>
        public const long DearPointItemId = 10007, SellableItemId = 10008, BirthPlayerRewardId = 30021, AwakeningItemId = 10009;
        public const long AwakeningRecipeId = 1, AwakeningMaterialItemId = 10010, AwakenedCardPropertyId = 3;
        /// <summary>
        /// The function tutorials: the appointment's, from home, and the trainings' (three
        /// strengthenings and the awakening), from the member screen; the trainings' material card.
        /// </summary>
        public static readonly long[] FuncTutorialIds = { 1, 2, 3, 4, 5 };
        public const long TrainingMaterialCardId = 100102;
        static readonly string[] FuncTutorialTitles = { "Appointment", "Training01", "Training02", "Training03", "Awakening" };

        /// <summary>
        /// The tutorial's two puzzles, the first and second stages of the main story's first chapter,
        /// each of one puzzle round whose stage's tutorial number starts its guided rule states; the
        /// second, which tutorial_stage_ids names, has a story before and after it.
        /// </summary>
        public static readonly long[] TutorialStageIds = { 9011, 9012 }, TutorialStoryIds = { 90124, 90125 };
        public const long MainStoryQuestId = 9001, TutorialChapterId = 9010, TutorialGachaId = 9020;

        const string ChibiFile = "0010000", StageFile = "1500000001";

        /// <summary>The bundle of a file that holds a prefab: the stage set, blank; the chibi character, its skeleton and nothing drawn.</summary>
        public static byte[] Content(string file)
        {
            var prefab = file == StageFile ? "{\"name\": \"stage\"}" : file == ChibiFile ? "{\"name\": \"chibi\", \"components\": [" +
                "{\"m_Script\": \"UnityEngine.MeshRenderer\"}, {\"m_Script\": \"Assets.Scripts.Application.ChibiCharacter.SkeletonAnimationEx\"}]}" : null;
            return System.Text.Encoding.UTF8.GetBytes(prefab == null ? file : "{\"" + file + "\": " + prefab + "}");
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

        /// <summary>Constants the title, the loading screen, the header, home, the friend screen and its greetings, an encore's resume, the puzzle's score and continue, a card's enhancement and buyback, the album's story key, and the tutorials' guide, stages, appointment and training cards parse; an unlock level left out counts as 0 (unlocked).</summary>
        static readonly string[][] Constants =
        {
            new[] { "user_max_ap", MaxAp.ToString() }, new[] { "user_recovery_sec_ap", "300" }, new[] { "user_max_card", "200" },
            new[] { "home_over_ap_disp_max", "999" }, new[] { "feed_present_num", "1" },
            new[] { "home_todayward_display_sec", "5" }, new[] { "home_todayward_leaving_sec", "60" },
            new[] { "home_todayward_suffix_firstname", "" }, new[] { "home_todayward_suffix_lastname", "" },
            new[] { "home_level_tree_00", "1" }, new[] { "home_level_tree_01", "10" }, new[] { "home_level_tree_02", "30" },
            new[] { "home_level_tree_03", "50" }, new[] { "home_level_tree_04", "80" },
            new[] { "loading_timeout", "30" }, new[] { "minimum_retry_num", "3" }, new[] { "puzzle_retry_limit", "3" },
            new[] { "swipe_score_a", "1" }, new[] { "swipe_score_b", "1" }, new[] { "swipe_score_c", "1" },
            new[] { "combo_score_a", "1" }, new[] { "combo_score_b", "1" }, new[] { "combo_score_c", "1" }, new[] { "combo_score_d", "1" },
            new[] { "combo_score_e", "1" }, new[] { "combo_score_f", "1" }, new[] { "combo_score_g", "1" },
            new[] { "skill_score_a", "1" }, new[] { "skill_score_b", "1" }, new[] { "skill_score_c", "1" },
            new[] { "tutorial_navi_card_id", CardId.ToString() }, new[] { "tutorial_stage_ids", "[" + TutorialStageIds[1] + "]" },
            new[] { "appointmet_clear_short", "1" }, new[] { "appointmet_clear_long", "24" }, new[] { "appointment_b", "1" },
            new[] { "unlock_level_appointment", "1" }, new[] { "unlock_level_event", "1" }, new[] { "block_limit", "30" }, new[] { "enable_check_safety_device", "false" },
            new[] { "unlock_level_challenge_limited", "1" }, new[] { "tutorial_appointment_time", "2" }, new[] { "greeting_friend_point", "5" }, new[] { "greeting_receive_friend_point", "3" },
            new[] { "card_enhancement_leaf_n", "10" }, new[] { "card_enhancement_leaf_m", "1" }, new[] { "card_enhancement_leaf_b", "20" },
            new[] { "card_enhancement_exp_n", "50" }, new[] { "card_enhancement_exp_m", "1" }, new[] { "card_enhancement_exp_x", "150" }, new[] { "card_enhancement_exp_b", "0" },
            new[] { "buyback_fragment_times", "2" }, new[] { "puzzle_continue_coin", "30" }, new[] { "card_awakening_value_limit", "100" }, new[] { "album_story_open_item_id", StoryKeyItemId.ToString() }, new[] { "album_story_open_item_shop_id", StoryKeyShopId.ToString() },
            new[] { "tutorial_training_base_card_id", CardId.ToString() }, new[] { "tutorial_training_mat_card_id", TrainingMaterialCardId.ToString() },
        };

        /// <summary>
        /// The files the game loads for the rows Build makes, by the names it gives them: home's background
        /// (its resource id), the member's picture (60, then the resource id in eight digits), her
        /// icons (51 and 55, then her id in eight digits), the card's pictures in each size and form (the
        /// size in two digits, the card id in six, then 01, or 02 and 03 awakened), every item's icon (52,
        /// then its resource id, which is its id, in eight digits), the card's chibi character
        /// (its member in three digits, its costume in four), the stage set of the stages' scenery (150000, then the
        /// rounds' background in four digits), the stories' scenarios (their ids), the movie (its id, then .usm),
        /// the beginners' challenge's first page's banner (its folder, 49, 2, the banner's 10001 and the page in two digits),
        /// the live lesson's quest buttons' banner (its folder, 40, 00, 5, then the latest chapter's top resource id, 0
        /// as none is given), the player's birthday story (95, 0, 03, the member in three digits, the row in two) and
        /// the scenarios and first oshimen choice's background the tutorials name by fixed ids.
        /// </summary>
        public static readonly string[] Files = new[] { BackgroundResourceId.ToString(), "60" + PictureId.ToString("D8"), "51" + MemberId.ToString("D8"), "55" + MemberId.ToString("D8") }
            .Concat(Enumerable.Range(1, 4).SelectMany(size => Enumerable.Range(1, 3).Select(form => size.ToString("D2") + CardId.ToString("D6") + form.ToString("D2"))))
            .Concat(Build().item.Select(item => "52" + item.resource_id.ToString("D8"))).Concat(new[] { ChibiFile, StageFile }).Concat(TutorialStoryIds.Append(GroupStoryId).Select(id => id.ToString())).Append(MemberMovieStoryId + ".usm")
            .Append("640x262/4921000101").Append("652x208/4000500000").Append("95003" + MemberId.ToString("D3") + "01")
            .Concat(new[] { 9000001000, 9000000001, 9000000002, 9000000003, 9000000011, 9000000012, 1000000006 }.Select(id => id.ToString())).ToArray();

        public static Quanonia.All Build()
        {
            var all = new Quanonia.All();
            all.tutorial.AddRange(Tutorials.Select((t, step) => new Quanonia.Tutorial { step = step, title = t[0], scene = t[1] }));
            all.constant.AddRange(Constants.Select((c, i) => new Quanonia.Constant
            {
                id = i + 1, key = c[0], value = c[1], priority = 1,
                open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59", open_time = "00:00:00", close_time = "00:00:00",
            }));
            all.member.Add(new Quanonia.Member { id = MemberId, lastname = "", firstname = "", birthday = "2000-04-01", birthplace = "", constellation = "", home_member_picture_id = PictureId, order = 1 });
            all.home_member_picture.Add(new Quanonia.HomeMemberPicture { id = PictureId, target_id = MemberId, resource_id = PictureId, thumbnail_resource_id = PictureId });
            all.home_background.Add(new Quanonia.HomeBackground { id = BackgroundId, resource_id = BackgroundResourceId, thumbnail_resource_id = BackgroundResourceId, is_default = 1 });
            all.card.Add(new Quanonia.Card { id = CardId, member_id = MemberId, rarity = 1, kirameki_awakening_receipe_id = AwakeningRecipeId, open_date = "2000-01-01 00:00:00" });
            all.card_property.Add(new Quanonia.CardProperty { id = CardPropertyId, card_id = CardId, awakening_type = 1, score_attribute = 1, active_skill_id = CardSkillId });
            all.card_max_level.Add(new Quanonia.CardMaxLevel { id = 1, init_max_lv = 30, awakening = 10 });
            // The pictures a card of rarity 1 opens: awakened, and the first thumbnail at limit-break rank 2.
            all.card_picture_release.Add(new Quanonia.CardPictureRelease { id = 1, awakening = 1, limit_state1 = 2 });
            // The card's skill at the level the user's card holds (a column pop, charged by more pops
            // than the tutorial's puzzles make), and the two that the moves left at a puzzle's clear pop as bonus.
            all.active_skill.Add(new Quanonia.ActiveSkill { id = CardSkillId, level = 1, name = "", invoke_count = 50, skill_type = 0, area_type = 0, erase_score = 100 });
            foreach (var skill in new[] { 80000001L, 80000002L })
                all.active_skill.Add(new Quanonia.ActiveSkill { id = skill, level = 1, name = "", skill_type = 0, area_type = 0, erase_score = 100 });
            all.player.AddRange(Enumerable.Range(1, 99).Select(level => new Quanonia.Player { level = level, exp = 100 * level, limit_follow = 20 + level }));
            all.promotion.Add(new Quanonia.Promotion { id = CoinPromotionId, ios = "", android = "", pc = "", coin = 1 });
            all.item.Add(new Quanonia.Item { id = LeafItemId, type = 1, name = "" });
            all.item.Add(new Quanonia.Item { id = FriendPointItemId, type = 2, name = "" });
            all.version.Add(new Quanonia.Version { platform = "android", application = "1.0.0", master = 1, resource = 1 });
            AddTutorialRows(all);
            AddHomeRows(all);
            AddStoryRows(all);
            // Some screens name an item's icon from its resource id, others from its id: every item's resource id is its id.
            foreach (var item in all.item) item.resource_id = item.id;
            return all;
        }

        /// <summary>
        /// The appointment's rows, cleared on time (late group 1: under appointmet_clear_short hours
        /// late) for two leaves and 10 dear points, or later (2) for five and 30; a shortening costs
        /// a coin a minute (appointment_b). The AP recovery rows, for 10 and 20 coins. The beginners'
        /// challenge, five leaves for visiting the shop, on its first page. The login
        /// bonus of three days and the season, open from long ago to far ahead.
        /// </summary>
        static void AddHomeRows(Quanonia.All all)
        {
            all.item.Add(new Quanonia.Item { id = AppointmentShortcutItemId, type = 5, value = 60, name = "" });
            all.reward.Add(new Quanonia.Reward { id = AppointmentRewardIds[0], type = 1, reward_id = LeafItemId, quantity = 2 });
            all.reward.Add(new Quanonia.Reward { id = AppointmentRewardIds[1], type = 1, reward_id = LeafItemId, quantity = 5 });
            foreach (var hours in AppointmentWaits)
            {
                all.appointment.Add(new Quanonia.Appointment { wait_group = hours, late_group = 1, reward1_id = AppointmentRewardIds[0], value1 = 10, weight1 = 1 });
                all.appointment.Add(new Quanonia.Appointment { wait_group = hours, late_group = 2, reward1_id = AppointmentRewardIds[1], value1 = 30, weight1 = 1 });
            }
            for (var i = 0; i < ApRecoveryIds.Length; i++)
            {
                all.ap.Add(new Quanonia.Ap { id = ApRecoveryIds[i], name = "", recover_amount = MaxAp * (i + 1) / 2, price = 10 * (i + 1) });
                all.item.Add(new Quanonia.Item { id = ApRecoveryIds[i], type = 3, name = "" });
            }
            all.memorial_photo.Add(new Quanonia.MemorialPhoto { id = MemorialPhotoId, character1 = long.Parse("60" + PictureId.ToString("D8")) });
            all.login_bonus.Add(new Quanonia.LoginBonus { id = LoginBonusId, seq_id = LoginBonusId, title = "", open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59" });
            for (var day = 1; day <= LoginBonusRewardIds.Length; day++)
            {
                all.login_bonus_seq.Add(new Quanonia.LoginBonusSeq { id = LoginBonusId, login_num = day, reward_id = LoginBonusRewardIds[day - 1] });
                all.reward.Add(new Quanonia.Reward { id = LoginBonusRewardIds[day - 1], type = 1, reward_id = LeafItemId, quantity = day });
            }
            all.challenge.Add(new Quanonia.Challenge { id = BeginnerChallengeId, type = 4, priority = 1, name = "", category = 53, reward_id = BeginnerChallengeRewardId, open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59" });
            all.reward.Add(new Quanonia.Reward { id = BeginnerChallengeRewardId, type = 1, reward_id = LeafItemId, quantity = 5 });
            all.season.Add(new Quanonia.Season { id = SeasonId, label = "", open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59", start_display = "2000-01-01 00:00:00", end_display = "2099-12-31 23:59:59" });
        }

        static void AddStoryRows(Quanonia.All all)
        {
            const string Past = "2000-01-01 00:00:00", Future = "2099-12-31 23:59:59";
            all.story_group.Add(new Quanonia.StoryGroup { id = StoryGroupId, card_id = CardId, member1 = MemberId, open_date = Past, close_date = Future });
            all.story.Add(new Quanonia.Story { id = GroupStoryId, story_type = 1, target_id = StoryGroupId, media_type = 1, media_id = GroupStoryId, chapter = "", title = "", publish_date = Past });
            all.item.Add(new Quanonia.Item { id = StoryKeyItemId, name = "" });
            all.shop.Add(new Quanonia.Shop { id = StoryKeyShopId, type = 1, pay = 3, price = 10, reward_id = StoryKeyShopId, img_id = 5200000000 + StoryKeyItemId, open_week = -1, name = "", open_date = Past, close_date = Future });
            all.reward.Add(new Quanonia.Reward { id = StoryKeyShopId, type = 1, reward_id = StoryKeyItemId, quantity = 1 });
            all.story.Add(new Quanonia.Story { id = MemberMovieStoryId, story_type = 2, target_id = MemberId, media_type = 2, media_id = MemberMovieStoryId, chapter = "", title = "", publish_date = Past });
            all.item.Add(new Quanonia.Item { id = DearPointItemId, type = 27, value = 10, name = "" });
            all.item.Add(new Quanonia.Item { id = SellableItemId, type = 1, price = 40, name = "" });
            all.item.Add(new Quanonia.Item { id = AwakeningItemId, type = 30, target_id = 2, value = 30, name = "", open_date = Past, close_date = Future });
            all.item.Add(new Quanonia.Item { id = AwakeningMaterialItemId, type = 7, name = "" });
            all.awakening_receipe.Add(new Quanonia.AwakeningReceipe { id = AwakeningRecipeId, leaf = 100, material1 = AwakeningMaterialItemId, value1 = 1, material2 = AwakeningMaterialItemId, material3 = AwakeningMaterialItemId });
            all.card_property.Add(new Quanonia.CardProperty { id = AwakenedCardPropertyId, card_id = CardId, awakening_type = 2, score_attribute = 1, active_skill_id = CardSkillId });
            for (var i = 0; i < FuncTutorialIds.Length; i++)
                all.func_tutorial.Add(new Quanonia.FuncTutorial { id = FuncTutorialIds[i], title = FuncTutorialTitles[i], org_scene = i == 0 ? "home" : "member", scene = i == 0 ? "functutorialappointment" : "functutorialmember" });
            all.card.Add(new Quanonia.Card { id = TrainingMaterialCardId, member_id = MemberId, rarity = 1, open_date = Past });
            all.card_property.Add(new Quanonia.CardProperty { id = CardPropertyId + 1, card_id = TrainingMaterialCardId, awakening_type = 1 });
            all.birth_player.Add(new Quanonia.BirthPlayer { id = 1, reward_id = BirthPlayerRewardId });
            all.reward.Add(new Quanonia.Reward { id = BirthPlayerRewardId, type = 1, reward_id = LeafItemId, quantity = 3 });
        }

        /// <summary>
        /// The live lesson's quests, one of each type (main story, daily, guerrilla, event: 9001 to
        /// 9004), the main story's first chapter with the tutorial's stages, and the tutorial's
        /// gacha (type 0, free).
        /// </summary>
        static void AddTutorialRows(Quanonia.All all)
        {
            const string Past = "2000-01-01 00:00:00", Future = "2099-12-31 23:59:59";
            for (long type = 1; type <= 4; type++)
                all.quest.Add(new Quanonia.Quest { id = MainStoryQuestId - 1 + type, name = "", description = "", type = type, list_type = 2, open_date = Past, close_date = Future, open_time = "00:00:00", close_time = "00:00:00" });
            all.chapter.Add(new Quanonia.Chapter { id = TutorialChapterId, quest_id = MainStoryQuestId, name = "", bar_color = "", unlock_chapter_ids = "0", publish_date = Past, open_date = Past, close_date = Future,
                sunday = 1, monday = 1, tuesday = 1, wednesday = 1, thursday = 1, friday = 1, saturday = 1 });
            for (var i = 0; i < TutorialStageIds.Length; i++)
            {
                long stage = TutorialStageIds[i], tutorial = i + 1;
                all.stage.Add(new Quanonia.Stage { id = stage, name = "", chapter_id = TutorialChapterId, tutorial = tutorial, unlock_stage_id = i == 0 ? 0 : TutorialStageIds[i - 1],
                    rank_score_s = 3000, rank_score_a = 2000, rank_score_b = 1000, rank_score_c = 500, rank_score_d = 100, exp = 10, card_exp = 10 });
                // One board of the small size (columns 1 to 7, rows 0 to 7, less the corners), a score
                // any move reaches, and the moves its guided swipes take (two, then three), the second
                // with one more for the play it goes on to, where the score is checked.
                var puzzle = new Quanonia.Puzzle { id = stage + 10, limit_type = 0, limit_count = tutorial == 1 ? 2 : 4 };
                puzzle.mission_list.Add(new Quanonia.Mission { mission_type = 1, mission_value = 1 });
                puzzle.cell_list.AddRange(Enumerable.Range(0, 56).Select(c => (x: 1 + c / 8, y: c % 8)).Where(c => (c.x - 1) % 6 != 0 || c.y % 7 != 0)
                    .Select(c => new Quanonia.CellInfo { color_type = (c.x + c.y) % 4, cell_type = 1 }));
                all.puzzle.Add(puzzle);
                all.round.Add(new Quanonia.Round { id = stage + 20, stage_id = stage, puzzle_id = puzzle.id, popratio_id = stage + 30, background = 1, profile = 1, bgm = "" });
                all.pop_ratio.Add(new Quanonia.PopRatio { id = stage + 30, red = 100, green = 100, blue = 100, yellow = 100, purple = 100, normal = 100 });
            }
            // The stories before and after a puzzle are of types 4 and 5.
            foreach (var story in TutorialStoryIds)
                all.story.Add(new Quanonia.Story { id = story, story_type = story % 10, target_id = TutorialStageIds[1], media_type = 1, media_id = story, chapter = "", title = "", publish_date = Past });
            all.gacha.Add(new Quanonia.Gacha { id = TutorialGachaId, type = 0, name = "", gacha_option_id = TutorialGachaId, lineup_id = TutorialGachaId, open_week = -1, open_date = Past, close_date = Future });
            all.gacha_option.Add(new Quanonia.GachaOption { id = TutorialGachaId, single_price = 0 });
            all.gacha_group_weight.Add(new Quanonia.GachaGroupWeight { gacha_id = TutorialGachaId, group_id = 1, weight = 1 });
            all.gacha_lineup.Add(new Quanonia.GachaLineup { lineup_id = TutorialGachaId, group_id = 1, card_id = CardId, weight = 1, level = 1 });
        }
    }
}
