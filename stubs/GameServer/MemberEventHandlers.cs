// Stand-in for the game's API server, the side of the members' and events' screens: cards
// strengthened, awakened and bought back, the guests offered for a live lesson, the challenges and their
// rewards, an event's top and ranking, and a member's dear point ranking. Each checks what the user
// holds and what the master data offers, refuses before changing anything, and sends the changed
// parts back in stored_data.
// Costs and gains follow the formulas the game's own screens show them by, from the same master
// constants (a constant left out counts as 0, as the game reads it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>A card master's type: a normal card, a limit-break material, an exp material.</summary>
        const long CardNormal = 0, CardLimitBreakMaterial = 1, CardExpMaterial = 2;
        /// <summary>A card property's awakening_type: not awakened; the two awakenings (the card's awake_priority).</summary>
        const long AwakeningNone = 1, AwakeningKirameki = 2, AwakeningTokimeki = 3;
        const long LimitBreakMax = 4;
        /// <summary>A challenge's status: under way, done and its reward not taken, reward taken.</summary>
        const long ChallengeInit = 0, ChallengeDone = 1, ChallengeReceived = 2;
        /// <summary>The challenge lists (the master's challenge type) by the names the game asks for them.</summary>
        static readonly Dictionary<string, long> ChallengeCategories = new Dictionary<string, long>
        {
            { "total", 1 }, { "daily", 2 }, { "limitday", 3 }, { "beginner", 4 },
        };
        const long ChallengeBeginner = 4;
        /// <summary>The beginners' challenges the game clears by title, by the master's challenge category.</summary>
        static readonly Dictionary<string, long> BeginnerTitles = new Dictionary<string, long>
        {
            { "ShowTransferAccount", 48 }, { "ShowAlbum", 52 }, { "ShowShop", 53 }, { "ShowFragmentShop", 54 },
        };
        /// <summary>Ranking mode: the page holding the user, or a page counted from the top.</summary>
        const long RankingOwn = 1, RankingTop = 2;
        const int RankingPageSize = 20;

        void AddMemberEventRoutes()
        {
            // Leaves: N * base level ^ M * materials * (100 - B) / 100, floored. Exp: an exp
            // material gives its master exp, a normal card N * level ^ M (times X / 100 for the base's
            // score attribute), all times 1 + B / 100. Materials of the base's card, or limit-break
            // materials of its rarity, raise its limit-break rank (up to 4).
            Add("POST card/enhance", r =>
            {
                var card = Cards(r.Text("base")).Single();
                var materials = Cards(r.Text("material"));
                if (materials.Any(m => m.id == card.id) || materials.Distinct().Count() != materials.Length)
                    throw new Refusal(400, 400, "the base cannot be its own material");
                if (materials.Any(m => m.protect != 0 || InUnit(m.id))) throw new Refusal(400, 400, "a protected card or one in a unit is no material");
                var cost = (long)Math.Floor(Constant("card_enhancement_leaf_n") * Math.Pow(card.level, Constant("card_enhancement_leaf_m"))
                    * materials.Length * (100 - Constant("card_enhancement_leaf_b")) / 100);
                var changed = new HashSet<string> { "card" };
                Pay(Wallet.Leaves, cost, changed);
                var result = Enhance(card, materials);
                var gone = new HashSet<long>(materials.Select(m => m.id));
                State.Data.card.RemoveAll(c => gone.Contains(c.id));
                result.stored_data = StoredPart(changed.ToArray());
                return Proto(result);
            });
            // The recipe of the card's awake_priority (any but Tokimeki takes Kirameki's): a normal
            // card at its initial max level or above, the recipe's leaves and materials held; the
            // card takes the property of that awakening and its picture.
            Add("POST card/awake", r =>
            {
                var card = Cards(r.Text("base")).Single();
                var type = r.Long("type") == AwakeningTokimeki ? AwakeningTokimeki : AwakeningKirameki;
                var master = CardMaster(card.card_id);
                var maxLevel = State.Master.card_max_level.FirstOrDefault(m => m.id == master.rarity);
                if (master.type != CardNormal || maxLevel == null || card.level < maxLevel.init_max_lv) throw new Refusal(400, 400, "not ready to awaken: " + card.id);
                var current = State.Master.card_property.FirstOrDefault(p => p.id == card.card_property_id);
                if (current != null && current.awakening_type != AwakeningNone) throw new Refusal(400, 400, "already awakened: " + card.id);
                var recipeId = type == AwakeningTokimeki ? master.tokimeki_awakening_receipe_id : master.kirameki_awakening_receipe_id;
                var recipe = State.Master.awakening_receipe.FirstOrDefault(x => x.id == recipeId) ?? throw new Refusal(400, 400, "no recipe: " + recipeId);
                var awakened = State.Master.card_property.FirstOrDefault(p => p.card_id == master.id && p.awakening_type == type)
                    ?? throw new Refusal(400, 400, "no awakened property of card " + master.id);
                var needs = new[] { (recipe.material1, recipe.value1), (recipe.material2, recipe.value2), (recipe.material3, recipe.value3) }
                    .Where(n => n.Item1 != 0 && n.Item2 > 0).ToList();
                var held = needs.Select(n => Held(n.Item1, n.Item2, out _)).ToList();
                var changed = new HashSet<string> { "card", "item" };
                Pay(Wallet.Leaves, recipe.leaf, changed);
                for (var i = 0; i < needs.Count; i++) held[i].quantity -= needs[i].Item2;
                var before = card.resource_idx;
                card.card_property_id = awakened.id;
                card.resource_idx = type;
                return Proto(new Proto.AwakeResult { stored_data = StoredPart(changed.ToArray()), before_resource_idx = before, after_resource_idx = card.resource_idx });
            });
            // A card sold (its collection entry counts the sales) bought back for its fragments times
            // buyback_fragment_times (1 when left out).
            Add("POST book/buyback", r =>
            {
                var cardId = r.Long("card_id");
                var book = State.Data.book.FirstOrDefault(b => b.card_id == cardId);
                if (book == null || book.sell - book.buy_back <= 0) throw new Refusal(400, 400, "nothing to buy back: " + cardId);
                var changed = new HashSet<string> { "book" };
                Pay(Wallet.Fragments, CardMaster(cardId).fragment * (long)Constant("buyback_fragment_times", 1), changed);
                Grant(RewardCard, cardId, 1, CardParam(1, 1, 0), changed);
                book.buy_back++;
                return Changed(changed.ToArray());
            });
            Add("GET puzzle/helper/list", r => Proto(Guests()));

            Add("GET challenge/listall", r => Proto(ChallengesAll()));
            Add("GET challenge/list/{category}", r =>
            {
                if (!ChallengeCategories.TryGetValue(r.Text("category"), out var type)) throw new Refusal(404, 404, "no such challenge list: " + r.Text("category"));
                return Proto(new Proto.ChallengeList { list = Challenges(type), stored_data = StoredPart("challenge_done") });
            });
            // Only a done challenge's reward can be taken; each is given as its master reward says.
            Add("POST challenge/reward", r =>
            {
                var ids = r.Text("challenge_ids").Split(',').Select(id => long.TryParse(id, out var n) ? n : throw new Refusal(400, 400, "not a number: " + id)).ToList();
                var challenges = ids.Select(id => State.Challenges.FirstOrDefault(c => c.challenge_id == id && c.status == ChallengeDone)
                    ?? throw new Refusal(400, 400, "no reward to take: " + id)).ToList();
                var masters = challenges.Select(c => State.Master.challenge.First(m => m.id == c.challenge_id)).ToList();
                var rewards = masters.SelectMany(m => m.reward_id == 0 ? new List<Quanonia.Reward>() : Rewards(m.reward_id)).ToList();
                var changed = new HashSet<string> { "challenge_done" };
                foreach (var reward in rewards) Grant(reward.type, reward.reward_id, reward.quantity, CardParam(reward.card_level, reward.card_skill_level, reward.property_id), changed);
                foreach (var challenge in challenges) challenge.status = ChallengeReceived;
                var beginners = State.Challenges.Where(c => ChallengeType(c) == ChallengeBeginner).ToList();
                if (beginners.Count > 0 && beginners.All(c => c.status == ChallengeReceived))
                {
                    User.is_clear_beginner = 1;
                    changed.Add("user");
                }
                CountChallenges();
                return Proto(new Proto.ChallengeReceiveResult
                {
                    stored_data = StoredPart(changed.ToArray()), request_cnt = ids.Count, receive_cnt = challenges.Count, list_all = ChallengesAll(),
                });
            });
            // A beginners' challenge done by visiting a screen, named by its title.
            Add("POST challenge/clearbeginner", r =>
            {
                if (!BeginnerTitles.TryGetValue(r.Text("category_title"), out var category)) throw new Refusal(400, 400, "no such title: " + r.Text("category_title"));
                foreach (var challenge in Challenges(ChallengeBeginner).list.Where(c => c.status == ChallengeInit
                    && State.Master.challenge.First(m => m.id == c.challenge_id).category == category))
                    challenge.status = ChallengeDone;
                CountChallenges();
                return Proto(new Proto.ChallengeReceiveResult { stored_data = StoredPart("challenge_done"), list_all = ChallengesAll() });
            });

            // An event open now (between its open and close dates): the user's points, rank and
            // whether its tutorial is done; the user joins it on the first visit.
            Add("POST feature/top", r =>
            {
                var feature = OpenFeature(r.Long("feature_id"));
                var standing = Standing(feature.id);
                return Proto(new Proto.FeatureTop { feature_id = feature.id, ep = standing.ep_summary, rank = standing.ep_rank, tutorial = standing.tutorial });
            });
            Add("POST feature/tutorialdone", r =>
            {
                Standing(OpenFeature(r.Long("feature_id")).id).tutorial = 1;
                return Proto(new Proto.FeatureRanking { feature_id = r.Long("feature_id") });
            });
            // Everyone with points, most first (equal points, equal rank), by pages of 20: the page
            // asked for from the top, or the one holding the user.
            Add("POST feature/ranking", r =>
            {
                var feature = OpenFeature(r.Long("feature_id"));
                Standing(feature.id);
                return Proto(new Proto.FeatureRanking { feature_id = feature.id, ranking = RankingPage(Ranked(feature.id), r) });
            });
            // A member's dear points of a season, the user's (in its data) and the other players',
            // ranked as an event's points are.
            Add("POST member/dearpointranking", r =>
            {
                var memberId = r.Long("member_id");
                var season = State.Master.season.FirstOrDefault(x => x.id == r.Long("season_id")) ?? throw new Refusal(400, 400, "no such season: " + r.Text("season_id"));
                var rows = Ranked(State.Data.member_dearpoint.Concat(State.Dearpoints).Where(d => d.member_id == memberId && d.season_id == season.id).Select(d => (d.uid, d.dearpoint)));
                return Proto(new Proto.DearpointRanking { member_id = memberId, season_id = season.id, ranking = RankingPage(rows, r) });
            });
        }

        /// <summary>
        /// The card raised by the materials' exp and limit breaks (the materials stay); the result,
        /// without stored_data, holds what it gained (level, exp, max level, rank, score), as the
        /// strengthening's result screen takes the values before from the card's new ones.
        /// </summary>
        Proto.EnhancementResult Enhance(Dorvatro.Card card, Dorvatro.Card[] materials)
        {
            var master = CardMaster(card.card_id);
            long level = card.level, expBefore = card.exp, rank = card.limitbreak_rank, maxLevelBefore = MaxLevel(card, master);
            var property = State.Master.card_property.FirstOrDefault(p => p.id == card.card_property_id);
            double gained = 0;
            int rankUp = 0;
            foreach (var material in materials)
            {
                var materialMaster = CardMaster(material.card_id);
                var exp = materialMaster.type == CardExpMaterial ? materialMaster.exp
                    : materialMaster.type == CardNormal ? Constant("card_enhancement_exp_n") * Math.Pow(material.level, Constant("card_enhancement_exp_m")) : 0;
                var materialProperty = State.Master.card_property.FirstOrDefault(p => p.id == material.card_property_id);
                if (exp > 0 && property != null && materialProperty != null && property.score_attribute == materialProperty.score_attribute)
                    exp *= Constant("card_enhancement_exp_x") / 100;
                gained += exp;
                if (material.card_id == card.card_id || materialMaster.type == CardLimitBreakMaterial && master.is_limitbreak_material != 0 && master.rarity == materialMaster.rarity)
                    rankUp++;
            }
            var bonus = gained * Constant("card_enhancement_exp_b") / 100;
            card.limitbreak_rank = Math.Min(LimitBreakMax, card.limitbreak_rank + rankUp);
            var maxLevel = RaiseCard(card, master, gained + bonus);
            return new Proto.EnhancementResult
            {
                limitbreak_rank = card.limitbreak_rank - rank, card_level = card.level - level, card_exp = card.exp - expBefore,
                card_max_level = maxLevel - maxLevelBefore, score = Score(master, card.level) - Score(master, level),
                card_exp_base = (long)gained, card_exp_campaign = (long)bonus,
                before_resource_idx = card.resource_idx, after_resource_idx = card.resource_idx,
            };
        }

        /// <summary>
        /// The card's score at a level, as the game reckons it: from the min score at level 1 to the
        /// max score at the highest max level of its rarity, along the power of its coefficient
        /// (none without its rows or with a flat curve).
        /// </summary>
        long Score(Quanonia.Card master, long level)
        {
            var property = State.Master.card_property.FirstOrDefault(p => p.card_id == master.id);
            var max = State.Master.card_max_level.FirstOrDefault(m => m.id == master.rarity);
            if (property == null || max == null) return 0;
            var top = max.init_max_lv + max.awakening + max.limitbreak_rank1 + max.limitbreak_rank2 + max.limitbreak_rank3 + max.limitbreak_rank4;
            var power = (float)property.socre_coefficient;
            var slope = (property.max_score - property.min_score) / ((float)Math.Pow(top, power) - 1f);
            var score = slope * (float)Math.Pow(level, power) + (property.min_score - slope);
            return float.IsFinite(score) ? (long)score : 0;
        }

        double Constant(string key, double otherwise = 0)
        {
            var constant = State.Master.constant.FirstOrDefault(c => c.key == key);
            return constant != null && double.TryParse(constant.value, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : otherwise;
        }

        Quanonia.Card CardMaster(long cardId)
        {
            return State.Master.card.FirstOrDefault(c => c.id == cardId) ?? throw new Refusal(400, 400, "no such card: " + cardId);
        }

        bool InUnit(long id)
        {
            return State.Data.unit.Any(u => new[] { u.card_id_1, u.card_id_2, u.card_id_3, u.card_id_4, u.card_id_5 }.Contains(id));
        }

        /// <summary>Adds exp to the card, up to what its max level takes, and raises its level by its growth rows; gives the max level.</summary>
        long RaiseCard(Dorvatro.Card card, Quanonia.Card master, double gained)
        {
            var maxLevel = MaxLevel(card, master);
            var growth = State.Master.level_growth.Where(g => g.id == master.level_growth_id).ToList();
            var cap = growth.Where(g => g.level < maxLevel).Sum(g => g.value);
            card.exp = Math.Min(cap, (long)Math.Floor(card.exp + gained));
            while (card.level < maxLevel && card.exp >= growth.Where(g => g.level <= card.level).Sum(g => g.value) && growth.Any(g => g.level == card.level))
                card.level++;
            return maxLevel;
        }

        /// <summary>The initial max level of the card's rarity, plus each limit-break step reached and the awakening's.</summary>
        long MaxLevel(Dorvatro.Card card, Quanonia.Card master)
        {
            var max = State.Master.card_max_level.FirstOrDefault(m => m.id == master.rarity);
            if (max == null) return card.level;
            var property = State.Master.card_property.FirstOrDefault(p => p.id == card.card_property_id);
            var level = max.init_max_lv + (property != null && property.awakening_type != AwakeningNone ? max.awakening : 0);
            var steps = new[] { max.limitbreak_rank1, max.limitbreak_rank2, max.limitbreak_rank3, max.limitbreak_rank4 };
            for (var rank = 1; rank <= steps.Length; rank++)
                if (card.limitbreak_rank >= rank) level += steps[rank - 1];
            return level;
        }

        long ChallengeType(Pmisc.Challenge challenge)
        {
            var master = State.Master.challenge.FirstOrDefault(m => m.id == challenge.challenge_id);
            return master == null ? 0 : master.type;
        }

        /// <summary>The user's challenges of a type; one of the master's that the user has none of yet starts under way.</summary>
        Pmisc.ChallengeList Challenges(long type)
        {
            State.Challenges.AddRange(State.Master.challenge.Where(m => m.type == type && !State.Challenges.Any(c => c.challenge_id == m.id))
                .Select(m => new Pmisc.Challenge { uid = User.uid, challenge_id = m.id }).ToList());
            var list = new Pmisc.ChallengeList();
            list.list.AddRange(State.Challenges.Where(c => ChallengeType(c) == type));
            return list;
        }

        Proto.ChallengeListAll ChallengesAll()
        {
            return new Proto.ChallengeListAll { total_list = Challenges(1), daily_list = Challenges(2), limit_list = Challenges(3) };
        }

        /// <summary>challenge_done: the done challenges whose rewards wait, by list; the beginners' done ones by id.</summary>
        void CountChallenges()
        {
            var done = State.Data.challenge_done;
            Func<long, long> waiting = type => State.Challenges.Count(c => c.status == ChallengeDone && ChallengeType(c) == type);
            done.total = waiting(1);
            done.daily = waiting(2);
            done.limit_day = waiting(3);
            done.beginner = waiting(ChallengeBeginner);
            done.beginner_list.Clear();
            done.beginner_list.AddRange(State.Challenges.Where(c => c.status != ChallengeInit && ChallengeType(c) == ChallengeBeginner).Select(c => c.challenge_id));
        }

        Quanonia.Feature OpenFeature(long id)
        {
            var feature = State.Master.feature.FirstOrDefault(f => f.id == id) ?? throw new Refusal(400, 400, "no such event: " + id);
            var now = Now();
            if (string.CompareOrdinal(now, feature.open_date) < 0 || string.CompareOrdinal(now, feature.close_date) > 0) throw new Refusal(400, 400, "event not open: " + id);
            return feature;
        }

        /// <summary>The user's standing in the event, joined on first use, with its rank among everyone's points.</summary>
        Pmisc.Feature Standing(long featureId)
        {
            var standing = State.Features.FirstOrDefault(f => f.feature_id == featureId && f.uid == User.uid);
            if (standing == null) State.Features.Add(standing = new Pmisc.Feature { feature_id = featureId, uid = User.uid, status = "", rewards = "", @params = "" });
            var row = Ranked(featureId).FirstOrDefault(x => x.user.uid == User.uid);
            standing.ep_rank = row == null ? 0 : row.rank;
            return standing;
        }

        List<Proto.RankListUser> Ranked(long featureId)
        {
            return Ranked(State.Features.Where(f => f.feature_id == featureId).Select(f => (f.uid, f.ep_summary)));
        }

        /// <summary>The players with points, most first; equal points share a rank.</summary>
        List<Proto.RankListUser> Ranked(IEnumerable<(long uid, long score)> entries)
        {
            var rows = new List<Proto.RankListUser>();
            foreach (var entry in entries.Where(e => e.score > 0).OrderByDescending(e => e.score))
            {
                var user = entry.uid == User.uid ? Self() : State.OtherUsers.FirstOrDefault(u => u.uid == entry.uid);
                if (user == null) continue;
                var rank = rows.Count > 0 && rows[rows.Count - 1].score == entry.score ? rows[rows.Count - 1].rank : rows.Count + 1;
                rows.Add(new Proto.RankListUser { user = user, rank = rank, score = entry.score });
            }
            return rows;
        }

        /// <summary>The page of the ranking that the request's mode and page ask for.</summary>
        Proto.RankingData RankingPage(List<Proto.RankListUser> rows, Request r)
        {
            var page = r.Long("mode") == RankingOwn
                ? Math.Max(0, rows.FindIndex(x => x.user.uid == User.uid)) / RankingPageSize + 1
                : r.Long("mode") == RankingTop ? Math.Max(1, r.Long("page")) : throw new Refusal(400, 400, "no such mode: " + r.Long("mode"));
            var ranking = new Proto.RankingData { page = page, limit = RankingPageSize, total = rows.Count };
            ranking.list.AddRange(rows.Skip((int)(page - 1) * RankingPageSize).Take(RankingPageSize));
            return ranking;
        }

        /// <summary>The user as the others see it in a list: name, level, comment and the active unit's leader.</summary>
        Proto.ListUser Self()
        {
            var unit = State.Data.unit.FirstOrDefault(u => u.idx == User.active_unit);
            return new Proto.ListUser
            {
                uid = User.uid, level = User.level, name = User.nickname, comment = User.comment,
                leader = unit == null ? null : State.Data.card.FirstOrDefault(c => c.id == unit.card_id_3),
            };
        }
    }
}
