/*
 * Signs the game in through the Sollevik services and the game's Authorization wrapper against the
 * server that BridgeWorld runs, and checks what comes back. The tests cover sign-in, reinstall,
 * transfer codes, terms, purchases, product lists, age checks and the action log. Each test owns a
 * BridgeWorld, disposed at its end, and signs in before anything else. Results arrive through
 * callbacks, so each test stores them in locals and polls with BridgeWorld.Wait until one is set.
 * Tests that change Authorization.Session save it first and put it back in finally. Changes to the
 * server's State, and counts read from it, are made under a lock on it.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using UnityEngine;
using Sollevik;
using Sollevik.Services;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Story
{
    // The platform bridge SDK (Sollevik/) against the bridge's stand-in server: sign-in, purchases,
    // age verification and the action log, as the title, the shop and the game call them.
    public class BridgeTests
    {
        [Fact]
        public void SigningInGivesTheDeviceAnAccountAndThePlatformItsSession()
        {
            using (var world = new BridgeWorld())
            {
                // SignIn returns the session the server issued. The platform service holds that
                // very object, not a copy with the same values.
                var session = world.SignIn();

                // The Guid and session id are read from State after the sign-in, because State
                // records what the server last issued.
                Assert.Equal(world.Server.State.Guid, session.Guid);
                Assert.Equal(world.Server.State.SessionId, session.SessionId);
                Assert.Same(session, Sollevik.Service.GetService<IPlatform>().GetSession());
            }
        }

        [Fact]
        public void TheSameDeviceSignsInAgainToTheSameAccount()
        {
            using (var world = new BridgeWorld())
            {
                var first = world.SignIn();
                var second = world.SignIn();

                // A second sign-in on the same device keeps the account, with the same Guid, but
                // opens a new session. Its ResetToken is the empty string, not null.
                Assert.Equal(first.Guid, second.Guid);
                Assert.NotEqual(first.SessionId, second.SessionId);
                Assert.Equal(string.Empty, second.ResetToken);
            }
        }

        [Fact]
        public void TheGameSignsInOnceAndKeepsThatSessionAfterwards()
        {
            using (var world = new BridgeWorld())
            {
                var property = typeof(Authorization).GetProperty("Session");
                var before = Authorization.Session;
                // Clearing Session makes the first request below really sign in. The value saved
                // in before goes back in finally, so later tests see what they had.
                property.SetValue(null, null);
                try
                {
                    Session session = null;
                    Authorization.AuthorizeErrorType? refused = null;
                    // Hanger.Instance runs the coroutine, and Wait polls until the success
                    // callback has stored the session.
                    Hanger.Instance.StartCoroutine(Authorization.RequestAutorizeWithDevice(s => session = s));
                    Assert.True(BridgeWorld.Wait(() => session != null));
                    var sessionId = world.Server.State.SessionId;

                    // With a session already held, the request refuses through its error callback
                    // within a single frame. The success callback must not run.
                    Hanger.Instance.StartCoroutine(Authorization.RequestAutorizeWithDevice(s => Assert.Fail("signed in again"), e => refused = e));
                    EngineLoop.RunFrame();

                    Assert.Equal(Authorization.AuthorizeErrorType.AlreadySession, refused);
                    Assert.Same(session, Authorization.Session);
                    Assert.Equal(sessionId, session.SessionId);
                    // The server's session id is unchanged, so the refused request did not sign in
                    // again.
                    Assert.Equal(sessionId, world.Server.State.SessionId);
                }
                finally
                {
                    property.SetValue(null, before);
                }
            }
        }

        [Fact]
        public void AReinstalledGameIsOfferedAndGivenANewAccountOnItsNewInstall()
        {
            using (var world = new BridgeWorld())
            {
                var property = typeof(Authorization).GetProperty("Session");
                var before = Authorization.Session;
                try
                {
                    // SignIn writes the credential file that is edited just below.
                    var first = world.SignIn();
                    // The game installed again: the device keeps its id, the install's id is new.
                    var file = System.IO.Path.Combine(Application.persistentDataPath, "bridge-credential.json");
                    var credential = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(file));
                    credential["additional_uiid"] = "reinstalled";
                    System.IO.File.WriteAllText(file, credential.ToString());
                    // With Session cleared, the next request signs in from the edited file, and
                    // the wrapper then reports a reinstall session.
                    property.SetValue(null, null);
                    Session session = null, reset = null;
                    Hanger.Instance.StartCoroutine(Authorization.RequestAutorizeWithDevice(s => session = s));
                    Assert.True(BridgeWorld.Wait(() => session != null));
                    Assert.True(Authorization.IsReinstallSession());

                    // The reset replaces the held session with one on a new account and clears the
                    // reinstall flag. The server records the file's new install id.
                    Hanger.Instance.StartCoroutine(Authorization.RequestUserReset(s => reset = s, e => Assert.Fail(e.Message)));
                    Assert.True(BridgeWorld.Wait(() => reset != null));

                    Assert.Same(reset, Authorization.Session);
                    Assert.False(Authorization.IsReinstallSession());
                    Assert.NotEqual(first.Guid, reset.Guid);
                    Assert.Equal(world.Server.State.Guid, reset.Guid);
                    Assert.Equal("reinstalled", world.Server.State.Uiid);
                }
                finally
                {
                    property.SetValue(null, before);
                }
            }
        }

        [Fact]
        public void ATransferCodeSignsTheGameInToItsAccountOnce()
        {
            using (var world = new BridgeWorld())
            {
                var before = Authorization.Session;
                try
                {
                    var first = world.SignIn();
                    InheritCode code = null;
                    // The code is created with a password on the signed-in account, and both
                    // requests below use the same code and password.
                    Sollevik.Service.GetService<IInheritCodeService>().CreateWithPassword("secret", c => code = c, e => Assert.Fail(e.Message));
                    Assert.True(BridgeWorld.Wait(() => code != null));
                    Session session = null;
                    System.Exception refused = null;

                    // The first sign-in with the code lands on the original account. The second is
                    // refused with a message that starts with NOT_FOUND and a colon, so a code
                    // works only once.
                    Hanger.Instance.StartCoroutine(Authorization.RequestAuthorizeWithCode(code.Code, "secret", s => session = s, e => Assert.Fail(e.Message)));
                    Assert.True(BridgeWorld.Wait(() => session != null));
                    Hanger.Instance.StartCoroutine(Authorization.RequestAuthorizeWithCode(code.Code, "secret", s => Assert.Fail("signed in twice"), e => refused = e));
                    Assert.True(BridgeWorld.Wait(() => refused != null));

                    Assert.Same(session, Authorization.Session);
                    Assert.Equal(first.Guid, session.Guid);
                    Assert.StartsWith(Error.NOT_FOUND + ":", refused.Message);
                }
                finally
                {
                    // Session is put back even when an assertion above fails.
                    typeof(Authorization).GetProperty("Session").SetValue(null, before);
                }
            }
        }

        [Fact]
        public void ThePlayersAgreementToTheUsePolicyIsKeptByTheBridge()
        {
            using (var world = new BridgeWorld())
            {
                world.SignIn();
                var terms = Sollevik.Service.GetService<ITermsService>();
                Terms status = null, agreed = null;
                Agreement policy = null;

                // The use policy is fetched only inside the status callback, so status and policy
                // are stored together and waiting on policy covers both.
                terms.GetStatus(t => Sollevik.Service.GetService<IAgreementService>().GetUsePolicy(a => { status = t; policy = a; }, e => Assert.Fail(e.Message)), e => Assert.Fail(e.Message));
                Assert.True(BridgeWorld.Wait(() => policy != null));
                // Only the first of the four flags is true. The result then reports App as agreed
                // and Tradelaw as not.
                terms.Agree(true, false, false, false, t => agreed = t, e => Assert.Fail(e.Message));
                Assert.True(BridgeWorld.Wait(() => agreed != null));

                // Before agreeing, App is false, and the status's policy revision matches the
                // policy that was fetched.
                Assert.False(status.App);
                Assert.Equal(status.UsepolicyRev, policy.Revision);
                Assert.True(agreed.App);
                Assert.False(agreed.Tradelaw);
            }
        }

        [Fact]
        public void APurchaseIsRefusedAsUnpaid()
        {
            using (var world = new BridgeWorld())
            {
                world.SignIn();
                CurrencyInfo bought = null;
                Error error = null;

                // With State.Paid left false, the server refuses the receipt. The error callback
                // gets INVALID_RECEIPT, and no paid currency is added.
                Sollevik.Service.GetService<IPurchaseService>().Create("coin_100", c => bought = c, e => error = e);

                // Waiting on either callback means a wrong outcome is caught by the assertions
                // below instead of running into the timeout.
                Assert.True(BridgeWorld.Wait(() => bought != null || error != null));
                Assert.Null(bought);
                Assert.Equal(Error.INVALID_RECEIPT, error.Code);
                Assert.Equal(0, world.Server.State.PaidCurrency);
            }
        }

        [Fact]
        public void APaidReceiptIsCreditedWithTheProductsCoins()
        {
            using (var world = new BridgeWorld())
            {
                world.SignIn();
                // Paid is set under the lock because the server reads State while the test runs.
                lock (world.Server.State) world.Server.State.Paid = true;
                CurrencyInfo bought = null;
                Error error = null;

                Sollevik.Service.GetService<IPurchaseService>().Create("coin_100", c => bought = c, e => error = e);

                Assert.True(BridgeWorld.Wait(() => bought != null || error != null));
                Assert.Null(error);
                // coin_100 credits 100 paid coins, and after this one purchase the balance is also
                // 100.
                Assert.Equal(100, bought.Currency.PaidQuantity);
                Assert.Equal(100, bought.Balance.PaidCurrency);
            }
        }

        [Fact]
        public void OnlyStoreProductsTheBridgeListsAreOffered()
        {
            using (var world = new BridgeWorld())
            {
                world.SignIn();
                lock (world.Server.State)
                {
                    // A product with purchase type direct is added beside coin_100. Neither list
                    // returns it.
                    world.Server.State.Products.Add(new Stubs.GameState.Product { product_id = "pack_direct", purchase_type = "direct", payment = 500, currency = 0 });
                }
                ModelList<Product> normal = null, all = null;

                // The two lists are requested one after the other, and each is waited on before
                // the next.
                Sollevik.Service.GetService<IPurchaseService>().GetProductList(list => normal = list, e => Assert.Fail(e.Message));
                Assert.True(BridgeWorld.Wait(() => normal != null));
                Sollevik.Service.GetService<IPurchaseService>().GetAllProductList(list => all = list, e => Assert.Fail(e.Message));
                Assert.True(BridgeWorld.Wait(() => all != null));

                Assert.Equal(new[] { "coin_100" }, normal.List.Select(p => p.ProductId));
                // The list of every product still keeps the normal ones only, unless asked for all types.
                Assert.Equal(new[] { "coin_100" }, all.List.Select(p => p.ProductId));
            }
        }

        [Fact]
        public void AnUnverifiedAgeIsRegisteredAndThenVerified()
        {
            using (var world = new BridgeWorld())
            {
                world.SignIn();
                var service = Sollevik.Service.GetService<IAgeVerificationService>();
                bool notVerified = false;
                AgeVerification verified = null, registered = null;

                // Verify reports one of three outcomes: verified, not verified (with no argument)
                // or an error. An account with nothing registered gets the second.
                service.Verify(v => verified = v, () => notVerified = true, e => Assert.Fail(e.Message));
                Assert.True(BridgeWorld.Wait(() => notVerified || verified != null));
                Assert.Null(verified);

                // The birth month is registered as year-month text, and the next Verify returns
                // that same value.
                service.Register("2001-04", v => registered = v, e => Assert.Fail(e.Message));
                Assert.True(BridgeWorld.Wait(() => registered != null));
                service.Verify(v => verified = v, () => Assert.Fail("not verified"), e => Assert.Fail(e.Message));
                Assert.True(BridgeWorld.Wait(() => verified != null));

                Assert.Equal("2001-04", verified.Birthmonth);
            }
        }

        [Fact]
        public void TheGamesActionLogReachesTheBridgesLogStream()
        {
            using (var world = new BridgeWorld())
            {
                world.SignIn();
                var player = UserService.StoredData.user;
                // The log takes the uid when SendLog is called. The record below still carries 42
                // after the previous user is back, so the user needs setting only around that
                // call.
                UserService.StoredData.user = new Dorvatro.User { uid = 42 };
                try
                {
                    Singleton<ActionLog>.Instance.SendLog(ActionLog.TypePv, new Dictionary<string, string> { { "page", "title" } });
                }
                finally
                {
                    UserService.StoredData.user = player;
                }
                // What the log's minute timer does.
                ((ActionLogService)Sollevik.Service.GetService<IActionLogService>()).SendRecord();

                // Records reach the server asynchronously, so the count is polled under the lock.
                Assert.True(BridgeWorld.Wait(() => { lock (world.Server.State) return world.Server.State.ActionLogs.Count > 0; }));
                var record = world.Server.State.ActionLogs.Single();
                // The record is JSON text. The uid appears as a string, beside the pv type and the
                // page entry from the dictionary.
                Assert.Contains("\"uid\":\"42\"", record);
                Assert.Contains("\"type\":\"pv\"", record);
                Assert.Contains("\"page\":\"title\"", record);

                // Credentials that have lapsed are refused: the log takes the role again with the
                // identity token it holds, and sends what it still holds. (It empties its queue once
                // the first record's answer is in.)
                var log = (ActionLogService)Sollevik.Service.GetService<IActionLogService>();
                // data is the service's private queue, read by reflection to count the events
                // still waiting to go.
                var queue = (System.Collections.IList)typeof(ActionLogService).GetField("data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(log);
                Assert.True(BridgeWorld.Wait(() => queue.Count == 0));
                // Replacing the server's token makes the credentials the log holds out of date.
                lock (world.Server.State) world.Server.State.AwsSessionToken = "lapsed";
                Singleton<ActionLog>.Instance.SendLog(ActionLog.TypeArStart);
                log.SendRecord();
                Assert.True(BridgeWorld.Wait(() => { lock (world.Server.State) return world.Server.State.ActionLogs.Count > 1; }));
                Assert.Contains("\"type\":\"ar::start\"", world.Server.State.ActionLogs.Last());

                // An event logged while a record is on its way stays queued for the next one.
                Assert.True(BridgeWorld.Wait(() => queue.Count == 0));
                // The pv event goes out with SendRecord, and ar::start is logged right after,
                // before that record's answer is in. Once the queue drops below two, exactly one
                // event remains.
                Singleton<ActionLog>.Instance.SendLog(ActionLog.TypePv);
                log.SendRecord();
                Singleton<ActionLog>.Instance.SendLog(ActionLog.TypeArStart);
                Assert.True(BridgeWorld.Wait(() => queue.Count < 2));
                Assert.Single(queue);
            }
        }
    }
}
