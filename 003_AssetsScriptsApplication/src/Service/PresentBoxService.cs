/*
 * Loads the present box list, claims presents by id and sorts each present into a category for
 * display. RequestGetList and RequestPostReceive both write the shared static PresentList, so a
 * receive replaces the list with the one the server returns. To sort a present, the code resolves
 * its master data through Factory: reward_type 2 gives a card master and reward_type 1 gives an
 * item master. GetPresentCategory tries card, then material, then AP, and falls back to Item.
 * IsInSession compares the parsed expire_date with AppTimeUtil.Now.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Bonus;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Common;
using App.Service.SollevikBridge;

namespace Assets.Scripts.Application.Service
{

    public class PresentBoxService
    {
       
        /// <summary>
        /// Null while a list request is in flight or after one returned no result; each successful
        /// list or receive response replaces it whole.
        /// </summary>
        public static List<Pmisc.Present> PresentList;

        public enum Category
        {
            Card = 0,
            Material = 1,
            Item = 2,
            AP = 3
        }

        /// <summary>
        /// Cleared at the start of each receive, so after a receive that returns nothing, Response
        /// is null rather than an older result.
        /// </summary>
        private static Proto.PresentResult responsePresent;

        public static Proto.PresentResult Response
        {
            get
            {
                return responsePresent;
            }
        }

        public static IEnumerator RequestGetList()
        {
            var client = new SimpleHttpClient<Proto.PresentList>(
                         endpoint: "present/list",
                         mask: InteractableMask.Connecting,
                         IsDrawScreenMask:ScreenMask.None
            );

            // Cleared before the request, so a fetch that returns nothing leaves no list from an
            // earlier call.
            PresentList = null;
            yield return client.Get();
            // Runs once the request completes, whether or not it produced a result.
            ObjectScreenMask.LoadingObjecClear();
            if (client.Result != null)
            {
                PresentList = client.Result.list;
            }
        }

        public static IEnumerator RequestPostReceive(string[] pids)
        {
            var client = new SimpleHttpClient<Proto.PresentResult>(
                         endpoint: "present/receive",
                         mask: InteractableMask.Connecting
            );

            // Present ids are comma-joined, e.g. {"p1","p2"} becomes "p1,p2".
            client.Parameters["pids"] = string.Join(",", pids);

            responsePresent = null;
            yield return client.Post();
            if (client.Result != null)
            {
                responsePresent = client.Result;
                //リストのデータを更新する
                PresentList = responsePresent.list;
            }
        }

        public static bool IsInSession(Pmisc.Present present)
        {
            DateTime now = AppTimeUtil.Now;
            DateTime expireDate;
            // A date that can't be parsed is logged and counted as expired.
            if (DateTime.TryParse(present.expire_date, out expireDate) == false)
            {
                UnityEngine.Debug.LogErrorFormat("parse failed a:{0}", present.expire_date);
                return false;
            }

            //期限が切れているか？いないかを判断する
            return (expireDate - now).TotalMilliseconds > 0;
        }

        public static Category GetPresentCategory(Pmisc.Present present)
        {
            // Item is the fallback. The order matters: only a card of type 0 is a Card, and a card
            // of any other type is caught by IsMaterial.
            Category cat = Category.Item;
            if (IsCard(present))
                cat = Category.Card;
            else if (IsMaterial(present))
                cat = Category.Material;
            else if (IsAP(present))
                cat = Category.AP;
            return cat;
        }

        public static bool IsCard(Pmisc.Present present)
        {
            Quanonia.Card card = GetCardMaster(present);
            return card != null && card.type == 0;
        }

        public static bool IsMaterial(Pmisc.Present present)
        {
            Quanonia.Card card = GetCardMaster(present);
            // A card of any non-zero type counts as a material before any item types are checked.
            if (card != null && card.type != 0) return true;
            Quanonia.Item item = GetItemMaster(present);
            if (item == null) return false;
            // type = 経験値、アシストスキル、経験値ストック、おもちゃ
            return item.type == 7 || item.type == 28 || item.type == 29 || item.type == 30 || item.type == 31;
        }

        /// <summary>
        /// レアパスチケットか
        /// </summary>
        /// <param name="present">プレゼント</param>
        /// <returns>レアパスチケットならばtrue</returns>
        public static bool IsAP(Pmisc.Present present)
        {
            Quanonia.Item item = GetItemMaster(present);
            if (item == null) return false;
            // Only item type 3 matches; reward types other than 1 never match, because
            // GetItemMaster returns null for them.
            return item.type == 3;
        }

        private static Quanonia.Item GetItemMaster(Pmisc.Present present)
        {
            // Only reward_type 1 carries item master data; other types return null without
            // logging.
            if (present.reward_type != 1)
            {
                return null;
            }

            // A reward_type 1 present that the factory can't turn into a BonusItem is logged and
            // treated as having no master.
            var bonus = Factory.Create(present).As<BonusItem>();
            if (bonus == null)
            {
                UnityEngine.Debug.LogErrorFormat("bonus item is null. type:{0},", present.reward_type);
                return null;
            }

            return bonus.GetMaster();
        }

        private static Quanonia.Card GetCardMaster(Pmisc.Present present)
        {
            // Only reward_type 2 carries card master data; other types return null without
            // logging.
            if (present.reward_type != 2)
            {
                return null;
            }

            var bonus = Factory.Create(present).As<BonusCard>();
            if (bonus == null)
            {
                UnityEngine.Debug.LogErrorFormat("bonus card is null. type:{0},", present.reward_type);
                return null;
            }
            return bonus.GetMaster();
        }
    }
}
