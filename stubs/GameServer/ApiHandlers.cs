// Stand-in for the game's API server: one handler a path that the game's services request, each
// reading or changing GameState. A reply that changes the user's data carries the changed parts in
// its stored_data, named in clear, which is how the game merges them into its copy. The menus'
// paths are in MenuHandlers, the puzzle's in PuzzleHandlers, home's and the friends' in
// HomeFriendHandlers, the debug panel's in DebugHandlers. Paths not listed are answered with the
// error reply the game shows and moves on from.
using System;
using System.Collections;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>A story master's story_type of a group story.</summary>
        const long StoryGroup = 1;

        /// <summary>Every part of the user's data; unlock_stories is sent only when stories unlock.</summary>
        static readonly string[] UserDataNames = typeof(Proto.StoredData).GetProperties()
            .Select(p => p.Name).Where(n => n != "clear" && n != "unlock_stories").ToArray();

        Dorvatro.User User { get { return State.Data.user; } }

        void AddApiRoutes()
        {
            Add("GET cert", Cert);
            Add("GET master/all", r => Proto(State.Master));
            Add("GET resource/list/{platform}", r =>
            {
                var list = new Pcommon.Resources();
                list.resource.AddRange(State.Files.Select(f => new Pcommon.Resources.ResourceEntry { key = f.Key, value = Hash(f.Value) }));
                list.resource.AddRange(State.Resources.resource);
                return Proto(list);
            });
            Add("GET android/{hash}", r => File(r.Text("hash")));
            Add("GET share/{hash}", r => File(r.Text("hash")));
            Add("GET user/load", r => Changed(UserDataNames));
            Add("GET user/reset", r =>
            {
                State.Data = GameState.NewUser(GameState.UserInTutorial, 0);
                return Proto(new Pcommon.Nocontent());
            });
            Add("POST user/setprofile", r =>
            {
                User.firstname = r.Text("firstname");
                User.lastname = r.Text("lastname");
                User.nickname = r.Text("nickname");
                User.birthday = r.Long("birth");
                return Changed("user");
            });
            Add("POST user/changecomment", r => { User.comment = r.Text("comment"); return Changed("user"); });
            Add("POST user/changename", r =>
            {
                User.firstname = r.Text("firstname");
                User.lastname = r.Text("lastname");
                return Changed("user");
            });
            Add("POST user/changenickname", r => { User.nickname = r.Text("nickname"); return Changed("user"); });
            Add("POST user/setbirthday", r => { User.birthday = r.Long("birth"); return Changed("user"); });
            Add("POST user/oshimen", r =>
            {
                var id = r.Long("oshimen_id");
                if (!State.Data.member.Any(m => m.member_id == id)) throw new Refusal(400, 400, "no such member: " + id);
                User.oshimen_id = id;
                User.last_oshimen_date = Now();
                return Changed("user");
            });
            Add("POST user/changebackground", r =>
            {
                var id = r.Long("background_id");
                if (!State.Data.home_background.Any(b => b.home_background_id == id)) throw new Refusal(400, 400, "background not owned: " + id);
                User.home_background_id = id;
                return Changed("user");
            });
            Add("POST user/oshimenpicture", r =>
            {
                var id = r.Long("member_picture_id");
                var picture = State.Master.home_member_picture.FirstOrDefault(p => p.id == id);
                var oshimen = State.Data.member.FirstOrDefault(m => m.member_id == User.oshimen_id);
                if (picture == null || oshimen == null || picture.target_id != oshimen.member_id || !State.Data.member_picture.Any(p => p.member_picture_id == id))
                    throw new Refusal(400, 400, "picture not owned for the oshimen: " + id);
                oshimen.member_picture_id = id;
                return Changed("member");
            });
            Add("POST user/profile", r =>
            {
                if (r.Long("uid") != User.uid) return Proto(OtherProfile(r.Long("uid")));
                return Proto(new Proto.Profile
                {
                    uid = User.uid, level = User.level, nickname = User.nickname, lastname = User.lastname, firstname = User.firstname,
                    comment = User.comment, oshimen = State.Data.member.FirstOrDefault(m => m.member_id == User.oshimen_id),
                });
            });
            // The other users are the ones a test puts in GameState.OtherUsers; those not followed nor blocked are recommended.
            Add("POST user/search", r => { var uid = r.Long("uid"); return Users(u => u.uid == uid); });
            Add("POST user/recommand", r => Users(u => u.follow == null && u.block == 0));
            Add("GET blocks", r => Users(u => u.block != 0));
            Add("GET friend/follows", r => Users(u => u.follow != null));
            Add("GET friend/followers", r =>
            {
                var users = new Proto.ListUsers();
                users.list.AddRange(State.OtherUsers.Where(u => u.isFollower != 0).Select(AsFollower));
                return Proto(users);
            });
            Add("GET friend/friendcount", r => Proto(new Proto.FollowCount
            {
                follow_count = State.OtherUsers.Count(u => u.follow != null), follower_count = State.OtherUsers.Count(u => u.isFollower != 0),
                block_count = State.OtherUsers.Count(u => u.block != 0),
            }));
            Add("POST tutorial/done", r =>
            {
                var step = r.Long("step");
                if (step > User.tutorial) User.tutorial = step;
                if (User.tutorial >= MasterData.LastTutorialStep) User.status = GameState.UserOpen;
                return Changed("user");
            });
            Add("POST functutorial/done", r =>
            {
                var id = r.Long("id");
                if (!State.Data.func_tutorial_ids.Contains(id)) State.Data.func_tutorial_ids.Add(id);
                return Changed("func_tutorial_ids");
            });
            // A function tutorial's training: the tutorial's cards (tutorial_training_base_card_id at
            // level 1, tutorial_training_mat_card_id) enhanced as card/enhance does, free and apart
            // from the user's cards: Training01 the base with the material, Training02 the base so
            // raised with a copy of itself (a limit break); the other trainings enhance nothing.
            // The tutorial is done with its request.
            Add("POST functutorial/enhance", r =>
            {
                var steps = Array.IndexOf(new[] { "Training01", "Training02" }, r.Text("title")) + 1;
                var result = new Proto.EnhancementResult();
                if (steps > 0)
                {
                    var card = TutorialCard(Constant("tutorial_training_base_card_id"));
                    var materials = new[] { TutorialCard(Constant("tutorial_training_mat_card_id")), TutorialCard(card.card_id) };
                    for (var step = 0; step < steps; step++)
                    {
                        result = Enhance(card, new[] { materials[step] });
                        result.tutorial_card = card;
                    }
                }
                FuncTutorialDone(r.Text("title"));
                result.stored_data = StoredPart("func_tutorial_ids");
                return Proto(result);
            });
            Add("POST functutorial/appointment", r =>
            {
                FuncTutorialDone(r.Text("title"));
                return Proto(new Proto.AppointmentResult { stored_data = StoredPart("func_tutorial_ids") });
            });
            Add("POST options/change", r =>
            {
                var o = State.Data.options;
                o.bgm = r.Long("bgm");
                o.se = r.Long("se");
                o.voice = r.Long("voice");
                o.push_system = r.Long("push_system");
                o.push_appointment = r.Long("push_appointment");
                o.push_ap = r.Long("push_ap");
                o.push_guerrilla = r.Long("push_guerrilla");
                o.gyro = r.Long("gyro");
                o.power_saving = r.Long("power_saving");
                return Changed("options");
            });
            Add("POST fcm/token", r => { State.FcmToken = r.Text("token"); return Proto(new Proto.Nocontent()); });
            Add("GET notifications", r =>
            {
                // The login bonus (flag 1), once sent, is the user's: the flag is cleared.
                if ((r.Long("flag") & 1) != 0) State.Data.login_bonus_flag = 0;
                State.Notices.stored_data = StoredPart("login_bonus_flag");
                return Proto(State.Notices);
            });
            Add("POST news/read", r =>
            {
                var ids = r.Text("news_ids").Split(',').Where(s => s.Length > 0).ToArray();
                foreach (var news in State.Notices.news_list.Where(n => ids.Contains(n.id.ToString()))) news.is_read = 1;
                State.Data.news_unread_count = Math.Max(0, State.Data.news_unread_count - ids.Length);
                return Changed("news_unread_count");
            });
            Add("GET item/list", r => Changed("item"));
            Add("POST card/protect", r => { foreach (var card in Cards(r.Text("target"))) card.protect = 1; return Changed("card"); });
            Add("POST card/unprotect", r => { foreach (var card in Cards(r.Text("target"))) card.protect = 0; return Changed("card"); });
            Add("POST card/changepicture", r => { Cards(r.Text("ucid")).Single().resource_idx = r.Long("resource_idx"); return Changed("card"); });
            Add("POST unit/set", r =>
            {
                var ids = r.Text("ucids").Split(',').Select(long.Parse).ToArray();
                if (ids.Length > 5 || ids.Any(id => id != 0 && !State.Data.card.Any(c => c.id == id))) throw new Refusal(400, 400, "not the user's cards");
                return SetUnit(r.Long("uidx"), ids);
            });
            Add("POST unit/del", r => { var idx = r.Long("uidx"); State.Data.unit.RemoveAll(u => u.idx == idx); return Changed("unit"); });
            // Status 0 is locked, 1 unread, 2 read: only an unlocked story of the user's can be read.
            Add("POST story/read", r =>
            {
                var id = r.Long("story_id");
                var story = State.Data.story.FirstOrDefault(s => s.story_id == id && s.status > 0);
                if (story == null) throw new Refusal(400, 400, "story not unlocked: " + id);
                story.status = 2;
                return Changed("story");
            });
            // A group story the user holds locked (status 0) opened for one story key (the item album_story_open_item_id).
            Add("POST story/group/open", r =>
            {
                var id = r.Long("story_id");
                var story = State.Data.story.FirstOrDefault(s => s.story_id == id && s.status == 0);
                if (story == null || !State.Master.story.Any(s => s.id == id && s.story_type == StoryGroup)) throw new Refusal(400, 400, "no locked group story: " + id);
                Held((long)Constant("album_story_open_item_id"), 1, out _).quantity--;
                story.status = 1;
                return Changed("story", "item");
            });
            // Coins bought through the platform bridge become the user's paid coins; unpaid, none come.
            Add("POST shop/buybilling", r =>
            {
                var currency = State.Data.currency;
                currency.pay_coin = State.PaidCurrency;
                currency.total_coin = currency.free_coin + currency.pay_coin;
                return Changed("currency");
            });
        }

        /// <summary>The unit at this index (made if the user has none there) holding these cards (ids) in its places from the first, the rest empty.</summary>
        Reply SetUnit(long idx, long[] ids)
        {
            var unit = State.Data.unit.FirstOrDefault(u => u.idx == idx);
            if (unit == null) State.Data.unit.Add(unit = new Dorvatro.Unit { uid = User.uid, idx = idx });
            var slot = ids.Concat(new long[5]).ToArray();
            unit.card_id_1 = slot[0];
            unit.card_id_2 = slot[1];
            unit.card_id_3 = slot[2];
            unit.card_id_4 = slot[3];
            unit.card_id_5 = slot[4];
            return Changed("unit");
        }

        /// <summary>The function tutorial of the master with this title recorded done.</summary>
        void FuncTutorialDone(string title)
        {
            var tutorial = State.Master.func_tutorial.FirstOrDefault(t => t.title == title) ?? throw new Refusal(400, 400, "no such function tutorial: " + title);
            if (!State.Data.func_tutorial_ids.Contains(tutorial.id)) State.Data.func_tutorial_ids.Add(tutorial.id);
        }

        /// <summary>A card of the master at level 1, as a tutorial shows it, not the user's.</summary>
        Dorvatro.Card TutorialCard(double cardId)
        {
            var master = CardMaster((long)cardId);
            return new Dorvatro.Card
            {
                card_id = master.id, level = 1, active_skill_level = 1, resource_idx = 1,
                card_property_id = State.Master.card_property.Where(p => p.card_id == master.id).Select(p => p.id).FirstOrDefault(),
            };
        }

        /// <summary>The token for a session the bridge has signed in, with the versions the game checks its caches against.</summary>
        Reply Cert(Request request)
        {
            var session = request.Headers["X-Sollevik-Session-ID"];
            if (string.IsNullOrEmpty(session) || session != State.SessionId) throw new Refusal(401, 401, "not signed in");
            State.Token = System.Guid.NewGuid().ToString("N");
            return Proto(new Proto.Cert
            {
                token = State.Token,
                version = new Quanonia.Version { platform = "android", master = State.MasterVersion, resource = State.ResourceVersion },
            });
        }

        static string Hash(byte[] content)
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(content)).ToLower().Replace("-", "");
        }

        /// <summary>A downloadable file by the hash of its content, as the asset server sends it.</summary>
        Reply File(string hash)
        {
            var file = State.Files.Values.FirstOrDefault(f => Hash(f) == hash);
            if (file == null) throw new Refusal(404, 404, "no such file: " + hash);
            return new Reply(200, "application/octet-stream", file);
        }

        /// <summary>The user's cards with the comma-joined ids given; refused if one is not the user's.</summary>
        Dorvatro.Card[] Cards(string ids)
        {
            var cards = ids.Split(',').Select(id => State.Data.card.FirstOrDefault(c => c.id.ToString() == id)).ToArray();
            if (cards.Any(c => c == null)) throw new Refusal(400, 400, "not the user's cards: " + ids);
            return cards;
        }

        /// <summary>A Nocontent whose stored_data holds the named parts of the user's data and names them in clear.</summary>
        Reply Changed(params string[] names)
        {
            return Proto(new Proto.Nocontent { stored_data = StoredPart(names) });
        }

        /// <summary>The named parts of the user's data, named in clear, for a reply's stored_data.</summary>
        Proto.StoredData StoredPart(params string[] names)
        {
            var part = new Proto.StoredData();
            foreach (var name in names)
            {
                var property = typeof(Proto.StoredData).GetProperty(name);
                var value = property.GetValue(State.Data);
                if (property.CanWrite) property.SetValue(part, value);
                else foreach (var item in (IEnumerable)value) ((IList)property.GetValue(part)).Add(item);
                part.clear.Add(name);
            }
            return part;
        }
    }
}
