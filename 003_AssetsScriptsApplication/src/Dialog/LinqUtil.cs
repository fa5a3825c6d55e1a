/*
 * Extension methods that sort a sequence by any number of properties named as strings, reading
 * each value by reflection. The first key starts the ordering and each later key breaks ties,
 * ascending in OrderBy and descending in OrderByDescending. An empty key array returns the input
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application.Dialog {
    public static class LinqUtil {
        /// <summary>
        /// 任意個のソートキーを指定してソート
        /// </summary>
        public static IEnumerable<T> OrderBy<T>(this IEnumerable<T> list, string[] keys) {
            IOrderedEnumerable<T> ordered = null;
            // Pairing each key with its index lets index 0 start the ordering while later keys
            // chain onto it; sorting and reflection happen lazily, when the result is enumerated.
            foreach (var key in keys.Select((v, i) => new { v, i })) {
                ordered = key.i == 0 ? list.OrderBy(a => a.GetType().GetProperty(key.v).GetValue(a, null)) : ordered.ThenBy(a => a.GetType().GetProperty(key.v).GetValue(a, null));
            }

            // Null only when no keys were given.
            return ordered ?? (list);
        }

        /// <summary>
        /// 任意個のソートキーを指定して降順ソート
        /// </summary>
        public static IEnumerable<T> OrderByDescending<T>(this IEnumerable<T> list, string[] keys) {
            IOrderedEnumerable<T> ordered = null;
            foreach (var key in keys.Select((v, i) => new { v, i })) {
                // Same chaining as the ascending version, with every key descending.
                ordered = key.i == 0 ? list.OrderByDescending(a => a.GetType().GetProperty(key.v).GetValue(a, null)) : ordered.ThenByDescending(a => a.GetType().GetProperty(key.v).GetValue(a, null));
            }

            return ordered ?? (list);
        }


    }

}
