// Stand-in for the game's API server, the menus' side: shop purchases, items used and sold, gacha
// draws, the present box and following other players. Each checks what the user holds and what
// the master data offers, refuses before changing anything, takes the price, grants the rewards
// and sends the changed parts back in stored_data. What is sold for money is bought through the
// store (the platform bridge), never here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>Reward types (the master's reward.type, a present's reward_type, Goods.catetory).</summary>
        const long RewardItem = 1, RewardCard = 2, RewardPromotion = 3, RewardBackground = 6, RewardPicture = 7;
        /// <summary>A shop entry's pay: coins (free ones first), leaves, fragments, money.</summary>
        const long ShopCoins = 3, ShopLeaves = 6, ShopFragments = 7, ShopMoney = 8;
        /// <summary>A gacha draw's pay and mode.</summary>
        const long GachaCoins = 1, GachaPaidCoins = 2, GachaTicket = 3, GachaFriendPoints = 4, GachaLump = 2;
        /// <summary>The item type that raises the oshimen's dear points, the one the item list uses.</summary>
        const long ItemRelationshipIncrease = 27;

        enum Wallet { Coins, PaidCoins, Leaves, Fragments, FriendPoints }

        void AddMenuRoutes()
        {
            // A restocking entry (restock_type not 0) counts its purchases from the day of the last one.
            Add("POST shop/buy", r =>
            {
                var id = r.Long("si");
                var shop = State.Master.shop.FirstOrDefault(s => s.id == id);
                if (shop == null) throw new Refusal(400, 400, "no such shop item: " + id);
                var wallet = shop.pay == ShopCoins ? Wallet.Coins : shop.pay == ShopLeaves ? Wallet.Leaves : shop.pay == ShopFragments ? Wallet.Fragments
                    : throw new Refusal(400, 400, shop.pay == ShopMoney ? "sold through the store: " + id : "no such currency: " + shop.pay);
                var stock = State.Data.shop_stock.FirstOrDefault(s => s.shop_id == id);
                var today = Now().Substring(0, 10);
                var bought = stock == null || shop.restock_type != 0 && !stock.last_purchase_at.StartsWith(today) ? 0 : stock.purchase_num;
                if (shop.stock > 0 && bought >= shop.stock) throw new Refusal(400, 400, "sold out: " + id);
                var rewards = Rewards(shop.reward_id);
                var changed = new HashSet<string> { "shop_stock" };
                Pay(wallet, shop.price, changed);
                foreach (var reward in rewards) Grant(reward.type, reward.reward_id, reward.quantity, CardParam(reward.card_level, reward.card_skill_level, reward.property_id), changed);
                if (stock == null) State.Data.shop_stock.Add(stock = new Pmisc.ShopStock { uid = User.uid, shop_id = id });
                stock.purchase_num = bought + 1;
                stock.purchase_total++;
                stock.last_purchase_at = Now();
                return Proto(new Proto.ShopResult { stored_data = StoredPart(changed.ToArray()), id = id });
            });
            Add("POST item/use", r =>
            {
                var quantity = r.Long("quantity");
                var held = Held(r.Long("item_id"), quantity, out var master);
                if (master.type != ItemRelationshipIncrease) throw new Refusal(400, 400, "not usable here: " + master.id);
                var oshimen = State.Data.member.FirstOrDefault(m => m.member_id == User.oshimen_id);
                if (oshimen == null) throw new Refusal(400, 400, "no oshimen");
                oshimen.dearpoint += master.value * quantity;
                held.quantity -= quantity;
                return Proto(new Proto.ShopResult { stored_data = StoredPart("item", "member") });
            });
            Add("POST item/sell", r =>
            {
                var quantity = r.Long("quantity");
                var held = Held(r.Long("item_id"), quantity, out var master);
                if (master.price <= 0) throw new Refusal(400, 400, "not for sale: " + master.id);
                held.quantity -= quantity;
                User.leaf += master.price * quantity;
                return Proto(new Proto.ShopResult { stored_data = StoredPart("item", "user") });
            });
            Add("POST gacha/purchase", r => Draw(r.Long("gacha_id"), r.Long("mode") == GachaLump, r.Long("pay"), r.Long("ticket_id")));
            Add("GET present/list", r =>
            {
                var box = new Proto.PresentList();
                box.list.AddRange(State.Presents);
                return Proto(box);
            });
            // Presents not in the box are left out of receive_cnt, which the game compares with request_cnt.
            Add("POST present/receive", r =>
            {
                var ids = r.Text("pids").Split(',').Where(s => s.Length > 0).ToArray();
                var presents = State.Presents.Where(p => ids.Contains(p.id.ToString())).ToList();
                foreach (var present in presents) Check(present.reward_type, present.reward_id);
                var changed = new HashSet<string> { "present_count" };
                var result = new Proto.PresentResult { request_cnt = ids.Length, receive_cnt = presents.Count };
                foreach (var p in presents)
                {
                    result.goods.Add(Grant(p.reward_type, p.reward_id, p.quantity, CardParam(p.card_level, p.card_skill_level, p.property_id), changed));
                    State.Presents.Remove(p);
                }
                State.Data.present_count = State.Presents.Count;
                result.list.AddRange(State.Presents);
                result.stored_data = StoredPart(changed.ToArray());
                return Proto(result);
            });
            // Following is limited to the player level's limit_follow.
            Add("POST friend/follow", r =>
            {
                var other = Other(r.Long("follow_uid"));
                if (other.follow != null) throw new Refusal(400, 400, "already followed: " + other.uid);
                var limit = State.Master.player.Where(p => p.level == User.level).Select(p => p.limit_follow).FirstOrDefault();
                if (State.OtherUsers.Count(u => u.follow != null) >= limit) throw new Refusal(400, 400, "follow limit reached");
                other.follow = new Dorvatro.Follow { uid = User.uid, follow_uid = other.uid, last_greeting_date = "2000-01-01 00:00:00" };
                return Proto(new Proto.Nocontent());
            });
            Add("POST friend/unfollow", r => { Other(r.Long("follow_uid")).follow = null; return Proto(new Proto.Nocontent()); });
        }

        /// <summary>The time in the game's zone (UTC+9), in which the game reads the dates the server sends; the user's clock moved by State.Clock.</summary>
        internal string Now()
        {
            return Now(State.Clock);
        }

        /// <summary>Now in the game's zone, as Now() writes it (moved by State.Clock).</summary>
        internal DateTime Clock()
        {
            return DateTime.UtcNow.Add(State.Clock).AddHours(9);
        }

        /// <summary>How the server writes a date.</summary>
        const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        public static string Now(TimeSpan clock = default)
        {
            return DateTime.UtcNow.Add(clock).AddHours(9).ToString(DateFormat);
        }

        Reply Users(Func<Proto.ListUser, bool> which)
        {
            var users = new Proto.ListUsers();
            users.list.AddRange(State.OtherUsers.Where(which));
            return Proto(users);
        }

        Proto.ListUser Other(long uid)
        {
            return State.OtherUsers.FirstOrDefault(u => u.uid == uid) ?? throw new Refusal(404, 404, "no such user: " + uid);
        }

        /// <summary>The user's holding of an item of the master, refused unless it holds quantity (1 or more) of it.</summary>
        Dorvatro.Item Held(long itemId, long quantity, out Quanonia.Item master)
        {
            master = State.Master.item.FirstOrDefault(i => i.id == itemId);
            var held = State.Data.item.FirstOrDefault(i => i.item_id == itemId);
            if (master == null || held == null || quantity < 1 || held.quantity < quantity) throw new Refusal(400, 400, "not held: " + itemId + " x" + quantity);
            return held;
        }

        /// <summary>The rows of a reward of the master, each one that Grant serves.</summary>
        List<Quanonia.Reward> Rewards(long rewardId)
        {
            var rewards = State.Master.reward.Where(x => x.id == rewardId).ToList();
            if (rewards.Count == 0) throw new Refusal(400, 400, "no such reward: " + rewardId);
            foreach (var reward in rewards) Check(reward.type, reward.reward_id);
            return rewards;
        }

        void Check(long type, long id)
        {
            var known = type == RewardItem ? State.Master.item.Any(i => i.id == id)
                : type == RewardCard ? State.Master.card.Any(c => c.id == id)
                : type == RewardPromotion ? State.Master.promotion.Any(p => p.id == id)
                : type == RewardBackground ? State.Master.home_background.Any(b => b.id == id)
                : type == RewardPicture && State.Master.home_member_picture.Any(p => p.id == id);
            if (!known) throw new Refusal(400, 400, "reward not served: type " + type + " id " + id);
        }

        static Proto.GoodsCardParam CardParam(long level, long skillLevel, long propertyId)
        {
            return new Proto.GoodsCardParam { level = Math.Max(1, level), active_skill_level = Math.Max(1, skillLevel), property_id = propertyId };
        }

        /// <summary>Takes a price from the user's coins (free ones first), paid coins, leaves, fragments or friend points.</summary>
        void Pay(Wallet wallet, long amount, ISet<string> changed)
        {
            var currency = State.Data.currency;
            var held = wallet == Wallet.Coins ? currency.free_coin + currency.pay_coin : wallet == Wallet.PaidCoins ? currency.pay_coin
                : wallet == Wallet.Leaves ? User.leaf : wallet == Wallet.Fragments ? User.fragment : User.friend_point;
            if (amount < 0 || held < amount) throw new Refusal(400, 400, "not enough " + wallet + ": " + held + " of " + amount);
            if (wallet == Wallet.Coins || wallet == Wallet.PaidCoins)
            {
                var free = wallet == Wallet.Coins ? Math.Min(currency.free_coin, amount) : 0;
                currency.free_coin -= free;
                currency.pay_coin -= amount - free;
                currency.total_coin = currency.free_coin + currency.pay_coin;
                // The bridge's balance of paid coins follows.
                State.PaidCurrency = (int)currency.pay_coin;
                changed.Add("currency");
                return;
            }
            if (wallet == Wallet.Leaves) User.leaf -= amount;
            else if (wallet == Wallet.Fragments) User.fragment -= amount;
            else User.friend_point -= amount;
            changed.Add("user");
        }

        /// <summary>Adds a reward to the user's data (Check has passed): items, cards with their collection entry, a promotion's coins (free ones), backgrounds, pictures.</summary>
        Proto.Goods Grant(long type, long id, long quantity, Proto.GoodsCardParam param, ISet<string> changed)
        {
            if (type == RewardItem)
            {
                var item = State.Data.item.FirstOrDefault(i => i.item_id == id);
                if (item == null) State.Data.item.Add(item = new Dorvatro.Item { uid = User.uid, item_id = id });
                item.quantity += quantity;
                changed.Add("item");
            }
            else if (type == RewardCard)
            {
                if (param.property_id == 0) param.property_id = State.Master.card_property.Where(p => p.card_id == id).Select(p => p.id).FirstOrDefault();
                for (var i = 0; i < quantity; i++)
                {
                    State.Data.card.Add(new Dorvatro.Card
                    {
                        id = State.Data.card.Select(c => c.id).DefaultIfEmpty().Max() + 1, uid = User.uid, card_id = id, card_property_id = param.property_id,
                        level = param.level, active_skill_level = param.active_skill_level, resource_idx = 1,
                    });
                }
                if (!State.Data.book.Any(b => b.card_id == id)) State.Data.book.Add(new Dorvatro.Book { uid = User.uid, card_id = id, level = param.level });
                changed.UnionWith(new[] { "card", "book" });
            }
            else if (type == RewardPromotion)
            {
                var currency = State.Data.currency;
                currency.free_coin += quantity * State.Master.promotion.First(p => p.id == id).coin;
                currency.total_coin = currency.free_coin + currency.pay_coin;
                changed.Add("currency");
            }
            else if (type == RewardBackground)
            {
                if (!State.Data.home_background.Any(b => b.home_background_id == id)) State.Data.home_background.Add(new Dorvatro.HomeBackground { uid = User.uid, home_background_id = id });
                changed.Add("home_background");
            }
            else
            {
                if (!State.Data.member_picture.Any(p => p.member_picture_id == id)) State.Data.member_picture.Add(new Dorvatro.MemberPicture { uid = User.uid, member_picture_id = id });
                changed.Add("member_picture");
            }
            return new Proto.Goods { catetory = type, target_id = id, quantity = quantity, card_param = type == RewardCard ? param : null };
        }

        /// <summary>
        /// One draw or a lump of lump_num at the step the user has reached (one past the last, back
        /// to step_repeat after the last step; 0 for a gacha without steps): each card's group is
        /// drawn by gacha_group_weight, then the card among the lineup's by weight. Paid for with
        /// coins or friend points at the (discounted) price, paid coins at the paid price, or one
        /// ticket a card.
        /// </summary>
        Reply Draw(long gachaId, bool lump, long pay, long ticketId)
        {
            var gacha = State.Master.gacha.FirstOrDefault(g => g.id == gachaId) ?? throw new Refusal(400, 400, "no such gacha: " + gachaId);
            var options = State.Master.gacha_option.Where(o => o.id == gacha.gacha_option_id).ToList();
            var history = State.Data.gacha_history.FirstOrDefault(h => h.gacha_id == gachaId);
            var last = options.Select(o => o.count).DefaultIfEmpty().Max();
            var step = last == 0 ? 0 : (history != null ? history.step : 0) + 1;
            if (step > last) step = gacha.step_repeat > 0 ? gacha.step_repeat : last;
            var option = options.FirstOrDefault(o => o.count == step) ?? throw new Refusal(400, 400, "no draw at step " + step);
            var count = lump ? option.lump_num : 1;
            var price = lump ? (option.discount_lump > 0 ? option.discount_lump : option.lump_price) : (option.discount_single > 0 ? option.discount_single : option.single_price);
            var paidPrice = lump ? option.paid_lump_price : option.paid_single_price;
            if (count < 1 || pay == GachaPaidCoins && paidPrice <= 0) throw new Refusal(400, 400, "not offered at step " + step);
            var cards = Enumerable.Range(0, (int)count).Select(_ => Pick(State.Master.gacha_group_weight.Where(g => g.gacha_id == gachaId), g => g.weight).group_id)
                .Select(group => Pick(State.Master.gacha_lineup.Where(l => l.lineup_id == gacha.lineup_id && l.group_id == group), l => l.weight)).ToList();
            foreach (var card in cards) Check(RewardCard, card.card_id);
            var changed = new HashSet<string> { "gacha_history" };
            if (pay == GachaTicket)
            {
                if (ticketId != gacha.ticket_id) throw new Refusal(400, 400, "not this gacha's ticket: " + ticketId);
                Held(ticketId, count, out _).quantity -= count;
                changed.Add("item");
            }
            else if (pay == GachaCoins || pay == GachaFriendPoints || pay == GachaPaidCoins)
            {
                Pay(pay == GachaCoins ? Wallet.Coins : pay == GachaPaidCoins ? Wallet.PaidCoins : Wallet.FriendPoints, pay == GachaPaidCoins ? paidPrice : price, changed);
            }
            else throw new Refusal(400, 400, "no such pay: " + pay);
            if (history == null) State.Data.gacha_history.Add(history = new Pmisc.GachaHistory { uid = User.uid, gacha_id = gachaId });
            history.step = step;
            if (lump) history.lump_cnt++;
            else history.single_cnt++;
            history.total_cnt += count;
            history.last_gacha_date = Now();
            if (pay == GachaPaidCoins)
            {
                history.is_paid = 1;
                history.paid_date = history.last_gacha_date;
            }
            var result = new Proto.GachaResult();
            result.cards.AddRange(cards.Select(c => Grant(RewardCard, c.card_id, 1, CardParam(c.level, c.skill_level, 0), changed)));
            result.stored_data = StoredPart(changed.ToArray());
            return Proto(result);
        }

        /// <summary>One entry drawn by weight; refused when none has any.</summary>
        T Pick<T>(IEnumerable<T> entries, Func<T, long> weight)
        {
            var list = entries.Where(e => weight(e) > 0).ToList();
            var roll = list.Count == 0 ? throw new Refusal(400, 400, "nothing to draw") : State.Random.NextInt64(list.Sum(weight));
            return list.First(e => (roll -= weight(e)) < 0);
        }
    }
}
