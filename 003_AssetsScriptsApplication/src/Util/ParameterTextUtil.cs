/*
 * Turns numbers, names and card story conditions into display text. Each method fetches a
 * localized template by its term key and fills it with string.Format. Several methods clamp or
 * special-case values first. Counts are capped at fixed maximums, switching to an over template
 * where one exists, and zero or negative values can give an empty string. LevelAndMaxLevel and
 * DearpointThisTerm build on Fraction and Dearpoint rather than formatting directly.
 */
using System;
using I2.Loc;
using Quanonia;

namespace Assets.Scripts.Application.Util
{
    public class ParameterTextUtil
    {
        public static string SeparatorValue(long value)
        {
            // Each method repeats this double cast: the term key converts to LocalizedString,
            // whose string conversion gives the template. string.Format throws FormatException if
            // the template uses a placeholder index that the arguments don't supply.
            return string.Format((string)(LocalizedString)"UICommon/LabelSeparatorValue", value);
        }

        public static string HiddenSecret()
        {
            return (string)(LocalizedString)"UICommon/LabelHiddenSecret";
        }

        public static string Level(long level)
        {
            return string.Format((string)(LocalizedString)"UICommon/LabelLv", level);
        }

        public static string LevelAndMaxLevel(long level, long maxLevel)
        {
            // The LabelLv term has one placeholder, so it is given the level and max level as
            // one Fraction.
            return string.Format((string)(LocalizedString)"UICommon/LabelLv", Fraction(level, maxLevel));
        }

        public static string ScoreAttribute(long scoreAttribute)
        {
            return string.Format((string)(LocalizedString)"UICommon/LabelScoreAttributeValue", scoreAttribute);
        }

        public static string ScoreAttributePlus(long scoreAttributePlus)
        {
            return string.Format((string)(LocalizedString)"UICommon/LabelScoreAttributeValuePlus", scoreAttributePlus);
        }

        /// <summary>
        /// A rank of 0 gives an empty string instead of a label. Negative ranks are still
        /// formatted.
        /// </summary>
        public static string LimitbreakRank(long limitbreakRank)
        {
            if (limitbreakRank == 0)
            {
                return string.Empty;
            }
            return string.Format((string)(LocalizedString)"UICommon/LabelLimitbreakRank", limitbreakRank);
        }

        public static string Dearpoint(long dearpoint)
        {
            // Caps the value at 999,999,999 before formatting, so 1,234,567,890 shows as
            // 999999999. Negative values pass through unchanged.
            return string.Format((string)(LocalizedString)"UICommon/LabelDearpointValue", Math.Min(dearpoint, 999999999));
        }

        /// <summary>
        /// Values up to 999,999 go through Dearpoint. Values of 1,000,000 or more get the over
        /// template filled with 999999, not the real value.
        /// </summary>
        public static string DearpointThisTerm(long dearpoint)
        {
            const int maxValue = 999999;
            if (dearpoint <= maxValue)
            {
                return Dearpoint(dearpoint);
            }

            return string.Format((string)(LocalizedString)"UICommon/LabelDearpointValueThisTermOver", maxValue);
        }

        public static string CollectionNum(long collectionNum)
        {
            const int maxValue = 9999;
            // The number is capped but the template is chosen from the uncapped value. Example:
            // 12000 uses LabelCollectionNumOver filled with 9999, while exactly 9999 uses the
            // normal template.
            var num = Math.Min(collectionNum, maxValue);
            return string.Format((string)(LocalizedString)(collectionNum > maxValue ? "UICommon/LabelCollectionNumOver" : "UICommon/LabelCollectionNum"), num);
        }

        public static string DearpointPlus(long deapointPlus)
        {
            return string.Format((string)(LocalizedString)"UICommon/LabelDearpointValuePlus", deapointPlus);
        }

        /// <summary>
        /// Negative counts return an empty string, but zero is formatted.
        /// </summary>
        public static string ItemNum(long itemNum)
        {
            if (itemNum < 0)
            {
                return string.Empty;
            }
            return string.Format((string)(LocalizedString)"UICommon/LabelItemIconNum", itemNum);
        }

        public static string DiamondNum(long diamondNum)
        {
            return string.Format((string)(LocalizedString)"UICommon/LabelDiamondValue", diamondNum);
        }

        /// <summary>
        /// The last name fills {0} and the first name fills {1}. The template decides the order in
        /// which they are shown.
        /// </summary>
        public static string MemberFullName(string lastName, string FirstName)
        {
            return string.Format((string)(LocalizedString)"UICommon/LabelMemberFullName", lastName, FirstName);
        }

        /// <summary>
        /// The two values fill {0} and {1} as given. No division or capping happens here.
        /// </summary>
        public static string Fraction(long molecule, long denominator)
        {
            return string.Format((string)(LocalizedString)"UICommon/LabelFraction", molecule, denominator);
        }

        public static string Fraction3(long molecule, long denominator)
        {
            var format = (string)(LocalizedString)"UICommon/LabelFraction3";

            // Each side is capped at 999 on its own, so 1500 of 2000 becomes 999 and 999.
            var cappedMolecule = Math.Min(molecule, 999);
            var cappedDenominator = Math.Min(denominator, 999);
            return string.Format(format, cappedMolecule, cappedDenominator);
        }

        /// <summary>
        /// Picks the text from awakening_type and card_lv. Type 1 at level 1 gives the acquisition
        /// label, and type 1 at any other level gives the reached-level label. Types 2 and 3 give
        /// their awaken label, followed on a new line by the reached-level label unless card_lv is
        /// 0. Any other type returns an empty string.
        /// </summary>
        public static string CardStoryCondition(Story story)
        {
            const string CardAcquisition = "Member/LabelCardAcquisition";
            const string ReachedLevel = "Member/LabelReachedLevel";
            const string KiramekiAwakens = "Member/LabelKiramekiAwakens";
            const string TokimekiAwakens = "Member/LabelTokimekiAwakens";
            const string BreakthroughLimit = "Member/LabelBreakthroughLimit";

            if (story.awakening_type == 1)
            {
                if (story.card_lv == 1)
                {
                    return (string)(LocalizedString)CardAcquisition;
                }
                var format = (string)(LocalizedString)ReachedLevel;
                return string.Format(format, story.card_lv);
            }
            if (story.awakening_type == 2 || story.awakening_type == 3)
            {
                if (story.card_lv == 0)
                {
                    return (string)(LocalizedString)(story.awakening_type == 2 ? KiramekiAwakens : TokimekiAwakens); ;
                }
                // Example: type 3 with card_lv 40 gives the TokimekiAwakens text, a newline, then
                // ReachedLevel filled with 40.
                return string.Format("{0}\n{1}"
                    , (string)(LocalizedString)(story.awakening_type == 2 ? KiramekiAwakens : TokimekiAwakens)
                    , string.Format((string)(LocalizedString)ReachedLevel, story.card_lv)
                    );
            }

            return string.Empty;
        }
    }
}
