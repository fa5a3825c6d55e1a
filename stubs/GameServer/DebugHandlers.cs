// Stand-in for the game's API server, the debug panel's side (DebugService's debug/ paths): each
// sets on the user's state what its name and the panel's fields say and answers a Nocontent whose
// stored_data holds the changed parts; setdatetime moves the stand-in's clock (State.Clock), which
// the replies' date header and the dates the handlers write follow; apitest answers the status,
// content type and text it is sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>A bonus is granted at once, a present put in the box; the game's item types of leaves and friend points.</summary>
        const long DebugBonus = 1, DebugPresent = 2, ItemLeaf = 1, ItemFriendPoint = 2;
        /// <summary>A debug present's expiry: the game counts this date and after as none.</summary>
        const string NoExpiry = "2100-12-31 00:00:00";

        void AddDebugRoutes()
        {
            Add("GET debug/addcard", r =>
            {
                var changed = new HashSet<string>();
                foreach (var card in State.Master.card) Grant(RewardCard, card.id, 1, CardParam(1, 1, 0), changed);
                return Changed(changed.ToArray());
            });
            Add("GET debug/apmax", r => SetAp((long)Constant("user_max_ap")));
            Add("POST debug/modap", r => SetAp(r.Long("quantity")));
            // Exp and level kept together as a clear raises them: a level takes the exp of the levels below it.
            Add("POST debug/modexp", r =>
            {
                User.exp = r.Long("quantity");
                User.level = State.Master.player.Where(p => LevelExp(p.level) <= User.exp).Select(p => p.level).DefaultIfEmpty(1).Max();
                return Changed("user");
            });
            Add("POST debug/modlevel", r =>
            {
                User.level = r.Long("quantity");
                User.exp = LevelExp(User.level);
                return Changed("user");
            });
            // The card's fields come only with a card (category 2).
            Add("POST debug/addbonus", r =>
            {
                long type = r.Long("category"), id = r.Long("id"), quantity = r.Long("quantity");
                var card = type == RewardCard;
                var param = card ? CardParam(r.Long("cl"), r.Long("csl"), r.Long("cpid")) : CardParam(1, 1, 0);
                var voices = Enumerable.Range(1, 5).Select(i => card ? r.Long("cv" + i) : 0).ToArray();
                Check(type, id);
                if (r.Long("addtype") == DebugPresent)
                {
                    State.Presents.Add(new Pmisc.Present
                    {
                        id = State.Presents.Select(p => p.id).DefaultIfEmpty().Max() + 1, uid = User.uid, reward_type = type, reward_id = id, quantity = quantity,
                        card_level = param.level, card_skill_level = param.active_skill_level, property_id = param.property_id, limitbreak_rank = card ? r.Long("crank") : 0,
                        interlude_voice1 = voices[0], interlude_voice2 = voices[1], interlude_voice3 = voices[2], interlude_voice4 = voices[3], interlude_voice5 = voices[4],
                        message = "", reason = "", reason_detail = "", expire_date = NoExpiry,
                    });
                    State.Data.present_count = State.Presents.Count;
                    return Changed("present_count");
                }
                if (r.Long("addtype") != DebugBonus) throw new Refusal(400, 400, "no such addtype: " + r.Text("addtype"));
                var item = type == RewardItem ? State.Master.item.First(i => i.id == id) : null;
                if (item != null && (item.type == ItemLeaf || item.type == ItemFriendPoint))
                {
                    if (item.type == ItemLeaf) User.leaf += quantity;
                    else User.friend_point += quantity;
                    return Changed("user");
                }
                var changed = new HashSet<string>();
                var before = State.Data.card.Count;
                Grant(type, id, quantity, param, changed);
                foreach (var added in State.Data.card.Skip(before))
                {
                    added.limitbreak_rank = r.Long("crank");
                    added.interlude_voice1 = voices[0];
                    added.interlude_voice2 = voices[1];
                    added.interlude_voice3 = voices[2];
                    added.interlude_voice4 = voices[3];
                    added.interlude_voice5 = voices[4];
                }
                return Changed(changed.ToArray());
            });
            // quantity of each thing the master holds, items, cards, promotions, backgrounds and pictures, in the present box.
            Add("POST debug/allpresent", r =>
            {
                var things = State.Master.item.Select(i => (RewardItem, i.id)).Concat(State.Master.card.Select(c => (RewardCard, c.id)))
                    .Concat(State.Master.promotion.Select(p => (RewardPromotion, p.id))).Concat(State.Master.home_background.Select(b => (RewardBackground, b.id)))
                    .Concat(State.Master.home_member_picture.Select(p => (RewardPicture, p.id)));
                var next = State.Presents.Select(p => p.id).DefaultIfEmpty().Max();
                foreach (var (type, id) in things)
                {
                    State.Presents.Add(new Pmisc.Present
                    {
                        id = ++next, uid = User.uid, reward_type = type, reward_id = id, quantity = r.Long("quantity"), card_level = 1, card_skill_level = 1,
                        message = "", reason = "", reason_detail = "", expire_date = NoExpiry,
                    });
                }
                State.Data.present_count = State.Presents.Count;
                return Changed("present_count");
            });
            Add("GET debug/clearallstage", r =>
            {
                foreach (var stage in State.Master.stage)
                {
                    var record = State.Data.stage.FirstOrDefault(s => s.stage_id == stage.id);
                    if (record == null) State.Data.stage.Add(record = new Dorvatro.Stage { uid = User.uid, stage_id = stage.id });
                    record.status = PuzzleClear;
                }
                return Changed("stage");
            });
            // The member becomes one of the user's if she was not.
            Add("POST debug/modoshimen", r =>
            {
                var member = State.Master.member.FirstOrDefault(m => m.id == r.Long("quantity")) ?? throw new Refusal(400, 400, "no such member: " + r.Text("quantity"));
                if (!State.Data.member.Any(m => m.member_id == member.id))
                    State.Data.member.Add(new Dorvatro.Member { uid = User.uid, member_id = member.id, member_picture_id = member.home_member_picture_id });
                User.oshimen_id = member.id;
                User.last_oshimen_date = Now();
                return Changed("user", "member");
            });
            Add("POST debug/dearpoint", r =>
            {
                var oshimen = State.Data.member.FirstOrDefault(m => m.member_id == User.oshimen_id) ?? throw new Refusal(400, 400, "no oshimen");
                oshimen.dearpoint = r.Long("quantity");
                return Changed("member");
            });
            Add("POST debug/unreadnews", r =>
            {
                foreach (var news in State.Notices.news_list.Where(n => n.id == r.Long("quantity") && n.is_read != 0))
                {
                    news.is_read = 0;
                    State.Data.news_unread_count++;
                }
                return Changed("news_unread_count");
            });
            // A background of the master, made the user's if it was not.
            Add("POST debug/homebackground", r =>
            {
                var id = r.Long("quantity");
                Check(RewardBackground, id);
                Grant(RewardBackground, id, 1, null, new HashSet<string>());
                User.home_background_id = id;
                return Changed("user", "home_background");
            });
            Add("POST debug/addallhomebackground", r =>
            {
                var changed = new HashSet<string> { "home_background" };
                foreach (var background in State.Master.home_background) Grant(RewardBackground, background.id, 1, null, changed);
                return Changed(changed.ToArray());
            });
            Add("POST debug/modstory", r =>
            {
                var id = r.Long("id");
                var story = State.Data.story.FirstOrDefault(s => s.story_id == id);
                if (story == null) State.Data.story.Add(story = new Dorvatro.Story { uid = User.uid, story_id = id });
                story.status = r.Long("status");
                return Changed("story");
            });
            // Today's login bonus is sent again with the next notifications.
            Add("POST debug/resetloginbonus", r => { State.Data.login_bonus_flag = 1; return Changed("login_bonus_flag"); });
            Add("POST debug/resetgacha", r => { State.Data.gacha_history.RemoveAll(h => h.gacha_id == r.Long("id")); return Changed("gacha_history"); });
            // A step before the last leaves the user in the tutorial.
            Add("POST debug/updatetutorial", r =>
            {
                User.tutorial = r.Long("step");
                User.status = User.tutorial >= MasterData.LastTutorialStep ? GameState.UserOpen : GameState.UserInTutorial;
                return Changed("user");
            });
            Add("POST debug/updatefunctutorial", r =>
            {
                var ids = r.Text("ids").Split(',').Where(s => s.Length > 0).Select(long.Parse).ToList();
                State.Data.func_tutorial_ids.RemoveAll(ids.Contains);
                if (r.Text("read") == "1") State.Data.func_tutorial_ids.AddRange(ids);
                return Changed("func_tutorial_ids");
            });
            Add("POST debug/challengeclear", r =>
            {
                var id = r.Long("challenge_id");
                if (!State.Master.challenge.Any(m => m.id == id)) throw new Refusal(400, 400, "no such challenge: " + id);
                var challenge = State.Challenges.FirstOrDefault(c => c.challenge_id == id);
                if (challenge == null) State.Challenges.Add(challenge = new Pmisc.Challenge { uid = User.uid, challenge_id = id });
                challenge.status = ChallengeDone;
                CountChallenges();
                return Changed("challenge_done");
            });
            // Id 0 resets the challenges of every id, type 0 those of every type; the beginners' cleared mark goes with theirs.
            Add("POST debug/challengereset", r =>
            {
                long id = r.Long("challenge_id"), type = r.Long("challenge_type");
                foreach (var challenge in State.Challenges.Where(c => (id == 0 || c.challenge_id == id) && (type == 0 || ChallengeType(c) == type)))
                {
                    challenge.status = ChallengeInit;
                    if (ChallengeType(challenge) == ChallengeBeginner) User.is_clear_beginner = 0;
                }
                CountChallenges();
                return Changed("challenge_done", "user");
            });
            Add("POST debug/updatefeaturetutorial", r =>
            {
                Standing(r.Long("id")).tutorial = r.Long("val1");
                return Proto(new Proto.Nocontent());
            });
            // The date is the game's (UTC+9), as it shows it.
            Add("GET debug/setdatetime", r =>
            {
                State.Clock = DateTime.Parse(r.Text("date"), CultureInfo.InvariantCulture) - DateTime.UtcNow.AddHours(9);
                return Proto(new Proto.Nocontent());
            });
            Add("GET debug/apitest", ApiTest);
            Add("POST debug/apitest", ApiTest);
        }

        Reply SetAp(long ap)
        {
            User.ap = ap;
            User.last_ap_date = Now();
            return Changed("user");
        }

        /// <summary>The exp a player level takes: that of the levels below it.</summary>
        long LevelExp(long level)
        {
            return State.Master.player.Where(p => p.level < level).Sum(p => p.exp);
        }

        /// <summary>An errcode of 0 is a plain success; any other is that status with the content type and text given.</summary>
        Reply ApiTest(Request r)
        {
            var status = (int)r.Long("errcode");
            return status == 0 ? Proto(new Proto.Nocontent()) : new Reply(status, r.Text("ctype"), Encoding.UTF8.GetBytes(r.Text("text")));
        }
    }
}
