// Stand-in for the platform bridge's server (the paths under v1/ that Sollevik/ requests): device
// sign-in, transfer codes, legal documents and the user's agreement, age verification, the identity
// token, and purchases. Replies are JSON; a refusal is {"error": {"code", "message", "payload"}}
// with an HTTP error status, as Sollevik.Error reads it. The store's receipts count as unpaid
// unless a test sets GameState.Paid.
using System;
using System.Linq;
using System.Text.Json;

namespace Stubs
{
    public sealed partial class GameServer
    {
        const int BridgeInvalidParameters = 10000, BridgeInvalidCredentials = 10001, BridgeInvalidSession = 10002,
            BridgeNotFound = 10100, BridgeNotAuthenticated = 10102, BridgeAlreadyExists = 10301,
            BridgeInvalidReceipt = 10401, BridgeInvalidProduct = 10402, BridgeMethodNotFound = 20001;

        static readonly string[] Documents = { "usepolicy", "tradelaw", "privacypolicy", "currency" };

        void AddBridgeRoutes()
        {
            Add("GET v1/authenticates/withDevice", r =>
            {
                if (State.Guid == null || r.Text("uiid") != State.Uiid) throw new Refusal(404, BridgeNotFound, "device not registered");
                // The same device with another install id has been reinstalled: its session carries the reset token.
                return Session(r, r.Params["additional_uiid"] != State.AdditionalUiid);
            });
            Add("POST v1/authenticates/withNewDevice", r =>
            {
                if (State.Guid != null && r.Text("uiid") == State.Uiid) throw new Refusal(409, BridgeAlreadyExists, "device already registered");
                NewAccount(r, false);
                return Session(r, false);
            });
            Add("POST v1/authenticates/withCode", r =>
            {
                if (State.InheritCode == null || r.Text("code") != State.InheritCode) throw new Refusal(404, BridgeNotFound, "no such code");
                if (r.Text("password") != State.InheritPassword) throw new Refusal(401, BridgeInvalidCredentials, "wrong password");
                // The account moves to this device, and the code is spent.
                State.Uiid = r.Text("uiid");
                State.AdditionalUiid = r.Params["additional_uiid"];
                State.InheritCode = State.InheritPassword = null;
                return Session(r, false);
            });
            Add("POST v1/authenticates/resetGuid", r =>
            {
                if (State.ResetToken == null || r.Text("reset_token") != State.ResetToken) throw new Refusal(401, BridgeInvalidCredentials, "wrong reset token");
                NewAccount(r, true);
                return Session(r, false);
            });
            Add("GET v1/agreement/{type}", r =>
            {
                var type = r.Text("type");
                if (!Documents.Contains(type)) throw new Refusal(404, BridgeNotFound, "no such document");
                return Json(new { rev = State.TermsRevision, type, title = type, body = "" });
            });
            Add("GET v1/users/{guid}/terms", r => { SignedIn(r); return Terms(); });
            Add("PUT v1/users/{guid}/terms", r =>
            {
                SignedIn(r);
                State.AgreedApp |= r.Text("app") == "true";
                State.AgreedTradelaw |= r.Text("tradelaw") == "true";
                State.AgreedCurrency |= r.Text("currency") == "true";
                State.AgreedPrivacypolicy |= r.Text("privacypolicy") == "true";
                return Terms();
            });
            Add("GET v1/users/{guid}/ageverification", r =>
            {
                SignedIn(r);
                if (State.Birthmonth == null) throw new Refusal(404, BridgeNotFound, "age not verified");
                return AgeVerification(r);
            });
            Add("POST v1/users/{guid}/ageverification", r =>
            {
                SignedIn(r);
                DateTime month;
                if (!DateTime.TryParseExact(r.Text("birthmonth"), "yyyy-MM", null, System.Globalization.DateTimeStyles.None, out month) || month > DateTime.UtcNow)
                    throw new Refusal(400, BridgeInvalidParameters, "birthmonth must be a past yyyy-MM");
                State.Birthmonth = r.Text("birthmonth");
                return AgeVerification(r);
            });
            Add("POST v1/users/{guid}/inheritcodes", r =>
            {
                SignedIn(r);
                if (r.Text("password").Length == 0) throw new Refusal(400, BridgeInvalidParameters, "empty password");
                State.InheritCode = NewId().Substring(0, 10).ToUpperInvariant();
                State.InheritPassword = r.Text("password");
                return InheritCode(r);
            });
            Add("PUT v1/users/{guid}/inheritcodes/{code}", r =>
            {
                SignedIn(r);
                if (State.InheritCode == null || r.Text("code") != State.InheritCode) throw new Refusal(404, BridgeNotFound, "no such code");
                if (r.Text("password").Length == 0) throw new Refusal(400, BridgeInvalidParameters, "empty password");
                State.InheritPassword = r.Text("password");
                return InheritCode(r);
            });
            Add("POST v1/users/identitytoken", r =>
            {
                SignedIn(r);
                State.IdentityToken = NewId();
                return Json(new { identity_id = "local:" + State.Guid, identity_token = State.IdentityToken, identity_token_duration = "3600" });
            });
            Add("GET v1/products", r => Products(r, p => p.purchase_type == "normal"));
            Add("GET v1/allproducts", r => Products(r, p => true));
            Add("POST v1/users/{guid}/payment/deposit/start", r =>
            {
                SignedIn(r);
                var product = State.Products.FirstOrDefault(p => p.product_id == r.Text("product_id"));
                if (product == null) throw new Refusal(400, BridgeInvalidProduct, "no such product");
                var deposit = NewId();
                State.Deposits[deposit] = product.product_id;
                return Json(new { deposit_id = deposit, product_id = product.product_id });
            });
            Add("POST v1/users/{guid}/payment/deposit/receipt", r =>
            {
                SignedIn(r);
                string productId;
                if (!State.Deposits.TryGetValue(r.Text("deposit_id"), out productId) || productId != r.Text("product_id"))
                    throw new Refusal(400, BridgeInvalidParameters, "no such deposit");
                if (!State.Paid) throw new Refusal(400, BridgeInvalidReceipt, "the store reports the purchase unpaid");
                var product = State.Products.First(p => p.product_id == productId);
                State.Deposits.Remove(r.Text("deposit_id"));
                State.PaidCurrency += product.currency;
                State.MonthlyTotalPayment += product.payment;
                return Json(new
                {
                    operation = "deposit",
                    currency = new { paid_quantity = product.currency, free_quantity = 0 },
                    payment = new { paid_quantity = product.payment, free_quantity = 0 },
                    balance = new
                    {
                        guid = State.Guid, platform = "android", app_id = r.Params["app_id"] ?? "",
                        currency = State.PaidCurrency + State.FreeCurrency, paid_currency = State.PaidCurrency, free_currency = State.FreeCurrency,
                    },
                });
            });
        }

        /// <summary>Binds the one account to the requesting device; a reset starts a new user on it.</summary>
        void NewAccount(Request r, bool reset)
        {
            State.Guid = NewId();
            State.Uiid = r.Text("uiid");
            State.AdditionalUiid = r.Params["additional_uiid"];
            State.ResetToken = NewId();
            if (!reset) return;
            State.Data = GameState.NewUser(GameState.UserInTutorial, 0);
            State.InheritCode = State.InheritPassword = State.Birthmonth = null;
            State.AgreedApp = State.AgreedTradelaw = State.AgreedCurrency = State.AgreedPrivacypolicy = false;
            State.PaidCurrency = State.FreeCurrency = State.MonthlyTotalPayment = 0;
        }

        Reply Session(Request r, bool reinstall)
        {
            State.SessionId = NewId();
            return Json(new
            {
                photon_app_id = "", session_id = State.SessionId, guid = State.Guid, app_id = r.Params["app_id"] ?? "", platform = "android",
                exp_date = DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"), store = (r.Params.GetValues("store") ?? new[] { "" }).Last(),
                lang = r.Params["lang"] ?? "", store_app_id = "", store_key = "", country = "jp", reset_token = reinstall ? State.ResetToken : "",
                usepolicy_rev = State.TermsRevision, tradelaw_rev = State.TermsRevision, currency_rev = State.TermsRevision, privacypolicy_rev = State.TermsRevision,
            });
        }

        /// <summary>Requests about the user need the session the last sign-in gave, and the user's own guid.</summary>
        void SignedIn(Request r)
        {
            if (State.SessionId == null || r.Headers["SOLLEVIK_SESSID"] != State.SessionId) throw new Refusal(401, BridgeInvalidSession, "invalid session");
            var guid = r.Params["guid"];
            if (guid != null && guid != State.Guid) throw new Refusal(404, BridgeNotFound, "no such user");
        }

        Reply Terms()
        {
            return Json(new
            {
                app = State.AgreedApp, tradelaw = State.AgreedTradelaw, currency = State.AgreedCurrency, privacypolicy = State.AgreedPrivacypolicy,
                usepolicy_rev = State.TermsRevision, tradelaw_rev = State.TermsRevision, currency_rev = State.TermsRevision, privacypolicy_rev = State.TermsRevision,
            });
        }

        Reply AgeVerification(Request r)
        {
            return Json(new { platform = "android", app_id = r.Params["app_id"] ?? "", birthmonth = State.Birthmonth, monthly_total_payment = State.MonthlyTotalPayment });
        }

        Reply InheritCode(Request r)
        {
            return Json(new { guid = State.Guid, app_id = r.Params["app_id"] ?? "", code = State.InheritCode, is_available = true });
        }

        Reply Products(Request r, Func<GameState.Product, bool> which)
        {
            if (State.SessionId == null || r.Headers["SOLLEVIK_SESSID"] != State.SessionId) throw new Refusal(401, BridgeNotAuthenticated, "not signed in");
            var list = State.Products.Where(which).ToArray();
            return Json(new { list, total_count = list.Length });
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true };

        static Reply Json(object body, int status = 200)
        {
            return new Reply(status, "application/json", JsonSerializer.SerializeToUtf8Bytes(body, JsonOptions));
        }

        static Reply BridgeError(int status, int code, string message)
        {
            return Json(new { error = new { code, message, payload = new { } } }, status);
        }
    }
}
