/*
 * Gathers string constants as public static readonly fields of one class, all inside a region
 * marked ParameterData. Most are fixed strings. Two are composite format templates that a caller
 * fills with string.Format before using them. The class has no methods, computes nothing and
 * changes no value at run time, so no call order matters.
 */
namespace Assets.Scripts.Application
{
    /// <summary>
    /// A non-static class with only static members, so no instance is ever needed. Static readonly
    /// fields, unlike const, are read from this assembly at run time rather than copied into
    /// callers at compile time. A changed value therefore reaches callers without recompiling them.
    /// </summary>
    public class ConstantKeyString
    {
        #region ParameterData
        /// <summary>
        /// In this field and several below, the field name and its string value are worded
        /// differently. Callers only ever receive the value, so a field can be renamed freely, but
        /// editing a value changes the text every user of the field gets.
        /// </summary>
        public static readonly string apRecoverTime = "user_recovery_sec_ap";
        public static readonly string maxAp = "user_max_ap";
        public static readonly string maxCard = "user_max_card";
        public static readonly string bonusScoreN = "bonus_socre_n";
        public static readonly string bonusScoreM = "bonus_socre_m";

        /// <summary>
        /// Three enhancement leaf keys with the suffixes n, m and b. Below them, after the sell
        /// pair, come four enhancement exp keys with the suffixes n, m, x and b.
        /// </summary>
        public static readonly string enhancementLeafN = "card_enhancement_leaf_n";
        public static readonly string enhancementLeafM = "card_enhancement_leaf_m";
        public static readonly string enhancementLeafB = "card_enhancement_leaf_b";

        public static readonly string sellCardM = "card_sell_m";
        public static readonly string sellCardN = "card_sell_n";
        public static readonly string enhancementExpN = "card_enhancement_exp_n";

        public static readonly string enhancementExpM = "card_enhancement_exp_m";
        public static readonly string enhancementExpX = "card_enhancement_exp_x";

        public static readonly string enhancementExpB = "card_enhancement_exp_b";

        public static readonly string buybackFragmentTimes = "buyback_fragment_times";

        public static readonly string retryCoin = "puzzle_continue_coin";

        public static readonly string todayWordDisplayTime = "home_todayward_display_sec";
        public static readonly string todayWordLeavingTime = "home_todayward_leaving_sec";
        /// <summary>
        /// A composite format template. The {0:D2} item pads an integer to at least two digits, so
        /// string.Format(homeLevelTreeFormat, 3) yields home_level_tree_03 and 12 yields
        /// home_level_tree_12. A value of 100 yields three digits. A non-integer argument makes the
        /// D format throw FormatException.
        /// </summary>
        public static readonly string homeLevelTreeFormat = "home_level_tree_{0:D2}";
        public static readonly string feedPresentNum = "feed_present_num";
        public static readonly string homeBannerMoveTIme = "home_banner_move_time";
        public static readonly string homeOverApDispMax = "home_over_ap_disp_max";

        public static readonly string stageSelectRouteInterval = "stage_select_route_interval";
        /// <summary>
        /// Five rank keys, one per letter, declared in order from s down to d.
        /// </summary>
        public static readonly string stagePercentRankS = "stage_percent_rank_s";
        public static readonly string stagePercentRankA = "stage_percent_rank_a";
        public static readonly string stagePercentRankB = "stage_percent_rank_b";
        public static readonly string stagePercentRankC = "stage_percent_rank_c";
        public static readonly string stagePercentRankD = "stage_percent_rank_d";

        /// <summary>
        /// Also a template, but {0} has no format specifier, so the argument's own text goes in
        /// unpadded: an argument of 3 yields unspecified_quest_id_type_3.
        /// </summary>
        public static readonly string unspecifiedQuestIdTypeFormat = "unspecified_quest_id_type_{0}";
        public static readonly string offerWallGlobalInterval = "offer_wall_global_interval";

        /// <summary>
        /// Three swipe keys, seven combo keys (a to g) and three skill keys. In all of them the
        /// field name matches the value exactly.
        /// </summary>
        public static readonly string swipe_score_a = "swipe_score_a";
        public static readonly string swipe_score_b = "swipe_score_b";
        public static readonly string swipe_score_c = "swipe_score_c";
        public static readonly string combo_score_a = "combo_score_a";
        public static readonly string combo_score_b = "combo_score_b";
        public static readonly string combo_score_c = "combo_score_c";
        public static readonly string combo_score_d = "combo_score_d";
        public static readonly string combo_score_e = "combo_score_e";
        public static readonly string combo_score_f = "combo_score_f";
        public static readonly string combo_score_g = "combo_score_g";
        public static readonly string skill_score_a = "skill_score_a";
        public static readonly string skill_score_b = "skill_score_b";
        public static readonly string skill_score_c = "skill_score_c";

        public static readonly string diamondItemId = "diamond_item_id";

        /// <summary>
        /// Both values are key names ending in url, not addresses themselves.
        /// </summary>
        public static readonly string official_url = "official_url";
        public static readonly string twitter_url = "twitter_url";

        public static readonly string appointmentA = "appointment_a";
        public static readonly string appointmentB = "appointment_b";
        public static readonly string appointmentN = "appointment_n";
        public static readonly string appointmentRemainShort = "appointmet_remain_short";
        public static readonly string appointmentRemainLong = "appointmet_remain_long";
        public static readonly string appointmentClearShort = "appointmet_clear_short";
        public static readonly string appointmentClearLong = "appointmet_clear_long";

        /// <summary>
        /// Five keys, one for each named part of the day, from morning through late night.
        /// </summary>
        public static readonly string appointmentMorning = "appointment_morning";
        public static readonly string appointmentAfternoon = "appointment_afternoon";
        public static readonly string appointmentEvening = "appointment_evening";
        public static readonly string appointmentNight = "appointment_night";
        public static readonly string appointmentLateNight = "appointment_latenight";

        public static readonly string block_limit = "block_limit";

        public static readonly string greeting_friend_point = "greeting_friend_point";
        public static readonly string greeting_receive_friend_point = "greeting_receive_friend_point";

        /// <summary>
        /// Seven unlock_level_ keys followed by one unlock_item_ key. The last value lacks the
        /// level part, so it is not one of the unlock_level_ set.
        /// </summary>
        public static readonly string unlock_level_event = "unlock_level_event";
        public static readonly string unlock_level_quest_daily = "unlock_level_quest_daily";
        public static readonly string unlock_level_quest_gerira = "unlock_level_quest_gerira";
        public static readonly string unlock_level_challenge_limited = "unlock_level_challenge_limited";
        public static readonly string unlock_level_appointment = "unlock_level_appointment";
        public static readonly string unlock_level_offer_wall = "unlock_level_offer_wall";
        public static readonly string unlock_level_awake = "unlock_level_awake";
        public static readonly string unlock_item_fragment_shop = "unlock_item_fragment_shop";

        public static readonly string inquiry_url = "inquiry_url";


        //チュートリアル
        public static readonly string tutorial_navi_card_id = "tutorial_navi_card_id";	// カード収集ナビ用のカードID
        public static readonly string tutorial_chapter_id = "tutorial_chapter_id";		//チュートリアルで使用するChapterのID
        public static readonly string tutorial_stage_ids = "tutorial_stage_ids";		//	チュートリアルで使用するステージのID
        public static readonly string tutorial_appointment_time = "tutorial_appointment_time";		//	おでかけ受け取りチュートリアルで使用する時間指定のデータ
        public static readonly string tutorial_training_base_card_id = "tutorial_training_base_card_id";	//強化チュートリアルで使用するベースのカードID
        public static readonly string tutorial_training_mat_card_id = "tutorial_training_mat_card_id";	   //強化チュートリアルで使用する素材のカードID


        public static readonly string home_todayward_suffix_firstname = "home_todayward_suffix_firstname"; //「今日は_月_日_曜日」という文章の姓「は」を切り分けるための文字列
        public static readonly string home_todayward_suffix_lastname = "home_todayward_suffix_lastname";   //「姓は名」というテキストになるが、この姓「は」の「は」
        public static readonly string gacha_result_effect_change_rate = "gacha_result_effect_change_rate";
        public static readonly string gacha_beginner_price_yen = "gacha_beginner_price_yen";

        public static readonly string awakening_stage_reward_weight = "awakening_stage_reward_weight";
        public static readonly string awakening_stage_reward_num = "awakening_stage_reward_num";
        //覚醒上限
        public static readonly string card_awakening_value_limit = "card_awakening_value_limit";

        public static readonly string puzzle_retry_limit = "puzzle_retry_limit";
        public static readonly string enable_fcm_token_sending = "enable_fcm_token_sending";
        #endregion ParameterData
    }
}
