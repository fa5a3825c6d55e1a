/*
 * Resolves a label key to localized text by assigning it to an I2 LocalizedString and reading it
 * back as a string; the ref overload leaves the caller's LocalizedString set to the label.
 */
using System;
using I2.Loc;

namespace Assets.Scripts.Application.Localizations
{
    public static class Localization
    {
        public static string ResolveLabel(string label)
        {
            LocalizedString localizedString = new LocalizedString();
            return ResolveLabel(ref localizedString, label);
        }

        public static string ResolveLabel(ref LocalizedString localizedString, string label)
        {
            if (label == null) {
                throw new ArgumentNullException("label");
            }

            localizedString = label;
            return localizedString;
        }
    }
}
