/*
 * Turns a count into localized display text, switching to an "over" format above a cap set at
 * construction; results are cached per instance, while both format strings are loaded on first use
 * and shared by all instances.
 */
using System;
using System.Collections.Generic;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
    public class NumberFormatter
    {
        private static string format=null, formatForMax=null;
        private readonly long maxValue;
        private readonly IDictionary<long, string> cache = new Dictionary<long, string>();

        public NumberFormatter(long maxValue)
        {
            this.maxValue = maxValue;
        }

        public string Format(long value)
        {
            return FormatWithCache(value);
        }

        private string FormatWithCache(long value)
        {
            if (cache.ContainsKey(value))
            {
                return cache[value];
            }
            else
            {
                cache[value] = FormatCore(value);
                // Recurses one level only, because this call finds the entry just stored.
                return FormatWithCache(value);
            }
        }

        private string FormatCore(long value)
        {
            // With maxValue 99, a value of 150 formats 99 with the "over" format, while 99 itself
            // uses the normal one.
            return string.Format(value <= maxValue ? GetFormat() : GetFormatForMax(), Math.Min(value, maxValue));
        }

        private static string GetFormat()
        {
            return format ?? (format = GetTextByLabel("UICommon/LabelCollectionNum"));
        }

        private static string GetFormatForMax()
        {
            return formatForMax ?? (formatForMax = GetTextByLabel("UICommon/LabelCollectionNumOver"));
        }

        private static string GetTextByLabel(string label)
        {
            string value;

            if (LocalizationManager.TryGetTermTranslation(label, out value))
            {
                // A missing or null translation yields an empty format, so Format then returns an
                // empty string.
                return value ?? string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
