/*
 * Builds folder paths, file names and combined asset bundle paths for banner images from a banner
 * prefix, a content type and a target ID. Path takes the folder from the last underscore part of
 * the prefix enum's name. The FileName variants pack the enum numbers and the ID into fixed-width
 * digit strings, and AssetBundleName joins a folder and a file name.
 */
using System.IO;
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.Application
{
    public static class ResourceBanner
    {
        public enum Prefix
        {
            Banner40_652x208 = 40,
            Banner41_280x100 = 41,
            Banner42_256x256 = 42,
            Banner43_520x640 = 43,
            Banner44_600x240 = 44,
            Banner45_600x440 = 45,
            Banner46_400x160 = 46,
            Banner47_512x512 = 47,
            Banner48_600x740 = 48,
            Banner49_640x262 = 49,
        }

        public enum Type
        {
            Gacha = 0,
            Event = 1,
            Campaign = 2,
            News = 3,
            Quest = 5,
        }

        /// <summary>
        /// Example: Banner40_652x208 lowercases to banner40_652x208, splits on '_' and returns
        /// 652x208/. A cast value that matches no member prints as a number. It then fails the
        /// banner check, logs an error and returns an empty string.
        /// </summary>
        public static string Path(Prefix prefix)
        {
            var dirName = prefix.ToString().ToLower();
            if (dirName.StartsWith("banner"))
            {
                var type = dirName.Split('_').LastOrDefault();
                if (!string.IsNullOrEmpty(type))
                {
                    return type + "/";
                }
            }

            Debug.LogErrorFormat("invalid banner prefix:{0}", prefix);
            return string.Empty;
        }

        public static string FileName(Prefix prefix, Type type, long targetId)
        {
            var p = (int)prefix;
            var t = (int)type;
            // Prefix 40, type 1 and ID 123 give 40, 1 and 0000123, so the result is 4010000123. D7
            // pads but never truncates, so IDs above 9999999 make a longer name.
            return string.Format("{0:D2}{1:D1}{2:D7}", p, t, targetId);
        }

        public static string FileName(Prefix prefix, Type type, long targetId, long suffix)
        {
            var p = (int)prefix;
            var t = (int)type;
            // Prefix 44, type 3, ID 12 and suffix 5 give 44, 3, 00012 and 05, so the result is
            // 4430001205.
            return string.Format("{0:D2}{1:D1}{2:D5}{3:D2}", p, t, targetId, suffix);
        }

        /// <summary>
        /// Inserts padding zeros after the two prefix digits and shrinks the ID width by the same
        /// count. Example: prefix 40, type 0, ID 5 and padding 2 give 40, 00, 0 and 00005, so the
        /// result is 4000000005. A padding above 7 makes the PadLeft width negative, which throws.
        /// </summary>
        public static string FileNameWithPadding(Prefix prefix, Type type, long targetId, int padding)
        {
            if (padding <= 0)
            {
                return FileName(prefix, type, targetId);
            }
            var p = (int)prefix;
            var t = (int)type;
            var pad = new string('0', padding);
            var id = targetId.ToString().PadLeft(7 - padding, '0');
            return string.Format("{0:D2}{1}{2:D1}{3}", p, pad, t, id);
        }

        public static string AssetBundleName(
            Prefix prefix
            , string filename
            )
        {
            // If Path returned an empty string, Path.Combine returns just the file name.
            return System.IO.Path.Combine(Path(prefix), filename);
        }
    }
}
