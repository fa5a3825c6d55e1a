/*
 * Looks up the user's stored items by master id or by position, and issues the item list request.
 */
using Dorvatro;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Web;
using Proto;

namespace Assets.Scripts.Application.Service
{
    public class ItemService
    {
        public static IEnumerator RequestGetList()
        {
            var client = new SimpleHttpClient<Nocontent>("item/list");
            // The response type is Nocontent, and nothing is stored here.
            yield return client.Get();
        }

        /// <summary>
        /// マスターアイテムIDからユーザアイテムを取得する
        /// </summary>
        /// <param name="masterItemId"></param>
        /// <returns></returns>
        public static Dorvatro.Item GetItemFromId(long masterItemId)
        {
            // Returns the first item whose item_id matches, or null when the user has none.
            return UserService.StoredData.item.FirstOrDefault(item => item.item_id == masterItemId);
        }

        /// <summary>
        /// ストレージのユーザアイテムのインデックスからユーザアイテム取得
        /// </summary>
        /// <returns></returns>
        public static Dorvatro.Item GetItemFromIndex(int index)
        {
            // ElementAt throws ArgumentOutOfRangeException when index is negative or not less than
            // the item count.
            return UserService.StoredData.item.ElementAt(index);
        }
    }
}
