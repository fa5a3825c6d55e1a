// Stand-in for the game's API server and the platform bridge's server: the state of its one user,
// which the handlers read and change, and which a test may set and read (under lock (state)).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs
{
    public sealed class GameState
    {
        // The game's API side.

        /// <summary>The user's data as user/load sends it whole; other replies send the parts they change.</summary>
        public Proto.StoredData Data = NewUser(UserOpen, MasterData.LastTutorialStep);
        /// <summary>The master data master/all sends; cert announces MasterVersion with it.</summary>
        public Quanonia.All Master = MasterData.Build();
        public long MasterVersion = 1, ResourceVersion = 1;
        /// <summary>
        /// The downloadable files by name, blank (no art or sound exists here): the sound banks the
        /// loading screen downloads before home, and the files of the master's rows (MasterData.Files;
        /// the chibi character's bundle holds its prefab).
        /// resource/list lists each under the SHA-256 of its content, the name it is downloaded by
        /// (android/ or share/, then the hash).
        /// </summary>
        public readonly Dictionary<string, byte[]> Files = new[] { "BGM.acb", "BGM.awb", "VOICE.acb", "VOICE.awb", "SE.acb" }.Concat(MasterData.Files)
            .ToDictionary(name => name, MasterData.Content);
        /// <summary>Entries resource/list sends after those of Files (a later one of the same name wins).</summary>
        public Pcommon.Resources Resources = new Pcommon.Resources();
        /// <summary>Issued by cert to a signed-in session; every other API request carries it.</summary>
        public string Token;
        public string FcmToken;
        /// <summary>The news and login bonuses notifications sends; news/read marks news read.</summary>
        public Proto.NoticeAll Notices = new Proto.NoticeAll();
        /// <summary>The present box; present_count in Data counts it.</summary>
        public readonly List<Pmisc.Present> Presents = new List<Pmisc.Present>();
        /// <summary>The other players one can find by uid and follow (follow set) or be followed by (isFollower 1).</summary>
        public readonly List<Proto.ListUser> OtherUsers = new List<Proto.ListUser>();
        /// <summary>The followers (uid) whose greeting the user has not received; received_greeting_count in Data counts them.</summary>
        public readonly HashSet<long> Greetings = new HashSet<long>();
        /// <summary>The store page the review prompt's accept opens, and the prompt's last answer (suspend, decline or accept).</summary>
        public string ReviewUrl = "market://details?id=app", ReviewAnswer;
        /// <summary>The user's challenges (master challenge by challenge_id) with their status; challenge_done in Data counts them.</summary>
        public readonly List<Pmisc.Challenge> Challenges = new List<Pmisc.Challenge>();
        /// <summary>Everyone's standing in the events (the user's by its uid, the others' by theirs in OtherUsers): points make the ranking.</summary>
        public readonly List<Pmisc.Feature> Features = new List<Pmisc.Feature>();
        /// <summary>The other players' dear points of a member in a season (the user's are in Data.member_dearpoint): they make its ranking.</summary>
        public readonly List<Pmisc.MemberDearpoint> Dearpoints = new List<Pmisc.MemberDearpoint>();
        /// <summary>The other players' best scores of stages (their uid, stage_id and score): with the user's they make a stage's ranking.</summary>
        public readonly List<Dorvatro.Stage> StageScores = new List<Dorvatro.Stage>();
        /// <summary>The birthday festivals (id) whose gift the user has received, and those whose eve's (eve true).</summary>
        public readonly HashSet<(long id, bool eve)> BirthFestivalsReceived = new HashSet<(long id, bool eve)>();
        /// <summary>Draws of the gacha; a test may seed it.</summary>
        public Random Random = new Random();
        /// <summary>How far the stand-in's now stands from the real time: moved by debug/setdatetime.</summary>
        public TimeSpan Clock;

        // The platform bridge's side: the one account, bound to a device when it first signs in.

        public string Guid, Uiid, AdditionalUiid, SessionId, ResetToken;
        public string InheritCode, InheritPassword;
        /// <summary>The month of birth given to the age verification, "yyyy-MM"; null until it is registered.</summary>
        public string Birthmonth;
        public int MonthlyTotalPayment;
        /// <summary>The revision of each legal document, and which of them the user has agreed to.</summary>
        public int TermsRevision = 1;
        public bool AgreedApp, AgreedTradelaw, AgreedCurrency, AgreedPrivacypolicy;
        /// <summary>What the store sells: payment is the price, currency the coins it brings.</summary>
        public readonly List<Product> Products = new List<Product>
        {
            new Product { product_id = "coin_100", name = "100 coins", type = "consumable", purchase_type = "normal", payment = 120, currency = 100 },
        };
        /// <summary>Deposits started and not yet paid, by deposit id, holding the product id.</summary>
        public readonly Dictionary<string, string> Deposits = new Dictionary<string, string>();
        /// <summary>
        /// Whether the store's receipts are paid: false, so every purchase is refused as unpaid; only a
        /// test's own call may set it.
        /// </summary>
        public bool Paid;
        public int PaidCurrency, FreeCurrency;
        /// <summary>The identity token the bridge issued, and the action log's credentials for it.</summary>
        public string IdentityToken, AwsAccessKeyId, AwsSessionToken;
        /// <summary>Each record put into the action log stream, as the JSON text it carries.</summary>
        public readonly List<string> ActionLogs = new List<string>();

        public sealed class Product
        {
            public string product_id, name, type, purchase_type;
            public int payment, currency;
        }

        public const string UserOpen = "open", UserInTutorial = "tmp";

        /// <summary>
        /// A user with the one member of the master data as oshimen, its one card (in its collection) in the first unit's centre (its leader),
        /// and the default home background: status "tmp" at tutorial step 0 is a new user, "open" at
        /// the last step has finished the tutorial.
        /// </summary>
        public static Proto.StoredData NewUser(string status, long tutorialStep)
        {
            const long uid = 100001;
            var now = GameServer.Now();
            var data = new Proto.StoredData
            {
                user = new Dorvatro.User
                {
                    uid = uid, muid = uid.ToString(), status = status, tutorial = tutorialStep,
                    lastname = "", firstname = "", nickname = "", comment = "",
                    home_background_id = MasterData.BackgroundId, oshimen_id = MasterData.MemberId, active_unit = 1,
                    level = 1, ap = MasterData.MaxAp, last_ap_date = now,
                    login_num = 1, total_login_num = 1, continue_login_num = 1, last_login_date = now, opened_at = now,
                },
                currency = new Dorvatro.Currency(),
                appointment = new Dorvatro.Appointment { uid = uid, start_date = "" },
                challenge_done = new Proto.ChallengeDoneCount(),
                options = new Dorvatro.Options { uid = uid, bgm = 1, se = 1, voice = 1, push_system = 1, push_appointment = 1, push_ap = 1, push_guerrilla = 1, gyro = 1 },
            };
            data.member.Add(new Dorvatro.Member { uid = uid, member_id = MasterData.MemberId, member_picture_id = MasterData.PictureId });
            data.member_picture.Add(new Dorvatro.MemberPicture { uid = uid, member_picture_id = MasterData.PictureId });
            data.home_background.Add(new Dorvatro.HomeBackground { uid = uid, home_background_id = MasterData.BackgroundId });
            data.card.Add(new Dorvatro.Card { id = 1, uid = uid, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 1, active_skill_level = 1, resource_idx = 1, interlude_voice1 = 1 });
            // The collection holds each card got.
            data.book.Add(new Dorvatro.Book { uid = uid, card_id = MasterData.CardId, level = 1 });
            data.unit.Add(new Dorvatro.Unit { uid = uid, idx = 1, card_id_3 = 1 });
            if (status == UserOpen)
            {
                // Through the tutorial: its stages cleared, their stories read and the function tutorials done.
                data.stage.AddRange(MasterData.TutorialStageIds.Select(id => new Dorvatro.Stage { uid = uid, stage_id = id, status = 2 }));
                data.story.AddRange(MasterData.TutorialStoryIds.Select(id => new Dorvatro.Story { uid = uid, story_id = id, status = 2 }));
                data.func_tutorial_ids.AddRange(MasterData.FuncTutorialIds);
            }
            return data;
        }
    }
}
