// Stand-in for the game's API server, the side of home, the header, the notices and the friend
// screen: the appointment (started for one of the master's waits, shortened by an item or for coins,
// cancelled, and cleared once its time is up, with its rewards), the AP recovery bought for coins,
// the review prompt's three answers, greetings sent and received, another player's profile, and
// blocks. Each checks the user's data, refuses before changing anything, and sends the changed parts
// back in stored_data. Costs follow the formulas the game's own screens show them by.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>An appointment's status: under way, cancelled, cleared. The item type that shortens one by its value in minutes.</summary>
        const long AppointmentStart = 1, AppointmentCancel = 2, AppointmentClear = 3, ItemAppointmentShortcut = 5;

        void AddHomeFriendRoutes()
        {
            // The wait is one of the master's wait groups (hours), in minutes.
            Add("POST appointment/start", r =>
            {
                var wait = r.Long("wait");
                if (State.Data.appointment.status == AppointmentStart) throw new Refusal(400, 400, "an appointment is under way");
                if (!State.Master.appointment.Any(a => a.wait_group * 60 == wait)) throw new Refusal(400, 400, "no such wait: " + wait);
                State.Data.appointment = new Dorvatro.Appointment { uid = User.uid, status = AppointmentStart, wait_min = wait, start_date = Now() };
                return Changed("appointment");
            });
            Add("POST appointment/cancel", r =>
            {
                UnderWay(false).status = AppointmentCancel;
                return Changed("appointment");
            });
            Add("POST appointment/clear", r => Proto(ClearAppointment(UnderWay(true), new HashSet<string>())));
            // An item shortens by its value in minutes (no more than are left); item 0 shortens the
            // m minutes left (a partial one counted whole) for ceil((a * m ^ n + b) * m) coins.
            // An appointment shortened to its end is cleared; one whose time ran out meanwhile is
            // cleared for nothing.
            Add("POST appointment/shorten", r =>
            {
                var appointment = State.Data.appointment;
                if (appointment.status != AppointmentStart) throw new Refusal(400, 400, "no appointment under way");
                var left = Remaining(appointment);
                var changed = new HashSet<string> { "appointment" };
                var itemId = r.Long("item_id");
                var minutes = (long)Math.Ceiling(left / 60);
                if (left > 0 && itemId == 0)
                {
                    Pay(Wallet.Coins, (long)Math.Ceiling((Constant("appointment_a") * Math.Pow(minutes, Constant("appointment_n")) + Constant("appointment_b")) * minutes), changed);
                    appointment.short_min += minutes;
                }
                else if (left > 0)
                {
                    var held = Held(itemId, 1, out var item);
                    if (item.type != ItemAppointmentShortcut) throw new Refusal(400, 400, "not a shortcut: " + itemId);
                    held.quantity--;
                    changed.Add("item");
                    appointment.short_min += Math.Min(minutes, item.value);
                }
                if (Remaining(appointment) > 0) return Proto(new Proto.AppointmentResult { stored_data = StoredPart(changed.ToArray()) });
                return Proto(ClearAppointment(appointment, changed));
            });

            // The recovery row's AP, for its price in coins, on top of the AP recovered by now.
            Add("POST shop/buyrecoverap", r =>
            {
                var ap = State.Master.ap.FirstOrDefault(a => a.id == r.Long("recover_ap_id")) ?? throw new Refusal(400, 400, "no such recovery: " + r.Text("recover_ap_id"));
                var changed = new HashSet<string> { "user" };
                Pay(Wallet.Coins, ap.price, changed);
                RecoverAp();
                User.ap += ap.recover_amount;
                return Changed(changed.ToArray());
            });

            // The review prompt, shown while the user's review flag is set, answered once.
            Add("POST review/suspend", r => { Reviewed("suspend"); return Changed("review"); });
            Add("POST review/decline", r => { Reviewed("decline"); return Changed("review"); });
            Add("POST review/accept", r =>
            {
                Reviewed("accept");
                return Proto(new Proto.ReviewURLResult { url = State.ReviewUrl, stored_data = StoredPart("review") });
            });

            // A greeting to a player followed, once a day (the game's day turns at 4:00), for
            // greeting_friend_point friend points; one from a follower received for
            // greeting_receive_friend_point.
            Add("POST friend/greeting", r =>
            {
                var other = Other(r.Long("follow_uid"));
                if (other.follow == null || other.block != 0) throw new Refusal(400, 400, "not followed: " + other.uid);
                if (GameDay(Parse(other.follow.last_greeting_date)) == GameDay(Clock())) throw new Refusal(400, 400, "already greeted today: " + other.uid);
                other.follow.last_greeting_date = Now();
                User.friend_point += (long)Constant("greeting_friend_point");
                return Changed("user");
            });
            Add("POST friend/receivegreeting", r =>
            {
                var uid = r.Long("follow_uid");
                if (!State.Greetings.Remove(uid)) throw new Refusal(400, 400, "no greeting from: " + uid);
                State.Data.received_greeting_count = State.Greetings.Count;
                User.friend_point += (long)Constant("greeting_receive_friend_point");
                return Changed("user", "received_greeting_count");
            });

            // Blocking ends following both ways and drops the player's greeting; at most block_limit players.
            Add("POST block/add", r =>
            {
                var other = Other(r.Long("block_uid"));
                if (other.block != 0) throw new Refusal(400, 400, "already blocked: " + other.uid);
                if (State.OtherUsers.Count(u => u.block != 0) >= Constant("block_limit")) throw new Refusal(400, 400, "block limit reached");
                other.block = 1;
                other.follow = null;
                other.isFollower = 0;
                State.Greetings.Remove(other.uid);
                State.Data.received_greeting_count = State.Greetings.Count;
                return Changed("received_greeting_count");
            });
            Add("POST block/del", r =>
            {
                var other = Other(r.Long("block_uid"));
                if (other.block == 0) throw new Refusal(400, 400, "not blocked: " + other.uid);
                other.block = 0;
                return Proto(new Proto.Nocontent());
            });
        }

        /// <summary>Another player's profile as the others' list knows them: their oshimen is their leader card's member (the master's first without one).</summary>
        Proto.Profile OtherProfile(long uid)
        {
            var other = Other(uid);
            var memberId = other.leader == null ? State.Master.member.Select(m => m.id).FirstOrDefault() : CardMaster(other.leader.card_id).member_id;
            var member = State.Master.member.FirstOrDefault(m => m.id == memberId) ?? throw new Refusal(400, 400, "no member for " + uid);
            var profile = new Proto.Profile
            {
                uid = other.uid, level = other.level, nickname = other.name ?? "", lastname = "", firstname = "", comment = other.comment ?? "",
                follow = other.follow != null ? 1 : 0, block = other.block,
                oshimen = new Dorvatro.Member { uid = other.uid, member_id = member.id, member_picture_id = member.home_member_picture_id },
            };
            if (other.leader != null) profile.unit.Add(new Proto.UnitCard { idx = 3, card = other.leader });
            return profile;
        }

        /// <summary>A follower as the follower list shows them: their follow of the user (is_greeting while their greeting waits), isFollower whether the user follows them.</summary>
        Proto.ListUser AsFollower(Proto.ListUser other)
        {
            return new Proto.ListUser
            {
                uid = other.uid, level = other.level, name = other.name, comment = other.comment, last_login_ts = other.last_login_ts, leader = other.leader,
                isFollower = other.follow != null ? 1 : 0,
                follow = new Dorvatro.Follow { uid = other.uid, follow_uid = User.uid, is_greeting = State.Greetings.Contains(other.uid) ? 1 : 0, last_greeting_date = "2000-01-01 00:00:00" },
            };
        }

        /// <summary>The user's appointment under way; with timeUp, one whose time is up, else one with time left.</summary>
        Dorvatro.Appointment UnderWay(bool timeUp)
        {
            var appointment = State.Data.appointment;
            if (appointment.status != AppointmentStart) throw new Refusal(400, 400, "no appointment under way");
            if (timeUp != (Remaining(appointment) <= 0)) throw new Refusal(400, 400, timeUp ? "the appointment's time is not up" : "the appointment's time is up");
            return appointment;
        }

        double Remaining(Dorvatro.Appointment appointment)
        {
            return (Parse(appointment.start_date).AddMinutes(appointment.wait_min - appointment.short_min) - Clock()).TotalSeconds;
        }

        /// <summary>
        /// The appointment cleared: its master row is the one of its wait group and of how late it
        /// is cleared (as the game tells the clear's talk: under appointmet_clear_short hours 1,
        /// under appointmet_clear_long 2, else 3; the group's first when none is). Its two rewards
        /// are granted, and dear points for the oshimen drawn among its values by their weights.
        /// </summary>
        Proto.AppointmentResult ClearAppointment(Dorvatro.Appointment appointment, HashSet<string> changed)
        {
            var late = (Clock() - Parse(appointment.start_date).AddMinutes(appointment.wait_min - appointment.short_min)).TotalHours;
            var lateGroup = late < Constant("appointmet_clear_short") ? 1 : late < Constant("appointmet_clear_long") ? 2 : 3;
            var rows = State.Master.appointment.Where(a => a.wait_group * 60 == appointment.wait_min).ToList();
            var row = rows.FirstOrDefault(a => a.late_group == lateGroup) ?? rows.FirstOrDefault();
            var result = new Proto.AppointmentResult();
            if (row != null)
            {
                var rewards = new[] { row.reward1_id, row.reward2_id }.Where(id => id != 0).SelectMany(Rewards).ToList();
                var values = new[] { (row.value1, row.weight1), (row.value2, row.weight2), (row.value3, row.weight3) };
                var oshimen = State.Data.member.FirstOrDefault(m => m.member_id == User.oshimen_id);
                foreach (var reward in rewards)
                    result.rewards.Add(Grant(reward.type, reward.reward_id, reward.quantity, CardParam(reward.card_level, reward.card_skill_level, reward.property_id), changed));
                if (oshimen != null && values.Any(v => v.Item2 > 0))
                {
                    result.dearpoint = Pick(values, v => v.Item2).Item1;
                    oshimen.dearpoint += result.dearpoint;
                    changed.Add("member");
                }
            }
            appointment.status = AppointmentClear;
            changed.Add("appointment");
            result.stored_data = StoredPart(changed.ToArray());
            return result;
        }

        /// <summary>The AP recovered since last_ap_date, one every user_recovery_sec_ap seconds up to user_max_ap, made the user's.</summary>
        void RecoverAp()
        {
            var seconds = Constant("user_recovery_sec_ap");
            var now = Clock();
            var max = (long)Constant("user_max_ap");
            if (User.ap < max && seconds > 0)
            {
                var recovered = (long)Math.Floor((now - Parse(User.last_ap_date)).TotalSeconds / seconds);
                User.ap = Math.Min(max, User.ap + recovered);
                if (User.ap < max)
                {
                    User.last_ap_date = Parse(User.last_ap_date).AddSeconds(recovered * seconds).ToString(DateFormat);
                    return;
                }
            }
            User.last_ap_date = now.ToString(DateFormat);
        }

        void Reviewed(string answer)
        {
            if (State.Data.review != 1) throw new Refusal(400, 400, "no review asked");
            State.Data.review = 0;
            State.ReviewAnswer = answer;
        }

        static DateTime Parse(string date)
        {
            return DateTime.ParseExact(date, DateFormat, CultureInfo.InvariantCulture);
        }

        static DateTime GameDay(DateTime time)
        {
            return time.AddHours(-4).Date;
        }
    }
}
