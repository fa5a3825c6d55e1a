// Stand-in for I2 Localization's LocalizationManager: the current language and term lookup from
// the game's language source, a CSV file (Key,Type,Desc, then one column a language, headed
// "Name [code]") read from I2Languages.csv beside the program. An unknown term translates to null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public const string SourceFileName = "I2Languages.csv";

        private static List<string> languageNames;
        private static List<string> languageCodes;
        private static Dictionary<string, string[]> terms;
        private static string currentLanguage;
        private static string currentLanguageCode;

        public static string CurrentLanguageCode
        {
            get
            {
                LoadSource();
                return currentLanguageCode;
            }
        }

        public static void SetLanguageAndCode(string LanguageName, string LanguageCode, bool RemoveRegion = true, bool Force = false)
        {
            LoadSource();
            if (!Force && currentLanguage == LanguageName && currentLanguageCode == LanguageCode)
            {
                return;
            }
            // Only the stored language changes here; Localize components already showing text are
            // not refreshed, whereas I2 re-localizes them when the language changes.
            currentLanguage = LanguageName;
            currentLanguageCode = LanguageCode;
        }

        public static bool TryGetTermTranslation(string Term, out string Translation)
        {
            LoadSource();
            Translation = null;
            if (Term == null || !terms.TryGetValue(Term, out var translations))
            {
                return false;
            }
            var index = languageCodes.IndexOf(currentLanguageCode);
            if (index < 0)
            {
                index = languageNames.IndexOf(currentLanguage);
            }
            if (index < 0 || index >= translations.Length || string.IsNullOrEmpty(translations[index]))
            {
                return false;
            }
            Translation = translations[index];
            return true;
        }

        public static string GetTermTranslation(string Term)
        {
            TryGetTermTranslation(Term, out var translation);
            return translation;
        }

        private static void LoadSource()
        {
            if (terms != null)
            {
                return;
            }
            languageNames = new List<string>();
            languageCodes = new List<string>();
            terms = new Dictionary<string, string[]>();
            var path = Path.Combine(AppContext.BaseDirectory, SourceFileName);
            if (!File.Exists(path))
            {
                return;
            }
            var rows = ReadCsv(File.ReadAllText(path, Encoding.UTF8));
            if (rows.Count == 0)
            {
                return;
            }
            for (var column = 3; column < rows[0].Count; column++)
            {
                var header = rows[0][column];
                var open = header.IndexOf('[');
                var close = header.IndexOf(']');
                var hasCode = open >= 0 && close > open;
                languageNames.Add((hasCode ? header.Substring(0, open) : header).Trim());
                languageCodes.Add(hasCode ? header.Substring(open + 1, close - open - 1).Trim() : header.Trim());
            }
            for (var row = 1; row < rows.Count; row++)
            {
                if (rows[row].Count > 0 && rows[row][0].Length > 0)
                {
                    terms[rows[row][0]] = rows[row].GetRange(3, Math.Max(0, rows[row].Count - 3)).ToArray();
                }
            }
            if (languageNames.Count > 0)
            {
                // The first language column becomes current, whereas I2 starts from the saved
                // choice or the device language.
                currentLanguage = languageNames[0];
                currentLanguageCode = languageCodes[0];
            }
        }

        /// <summary>Splits CSV text into rows of fields; quoted fields may hold commas, quotes ("") and line breaks.</summary>
        private static List<List<string>> ReadCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        field.Append(c);
                    }
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    row.Add(field.ToString());
                    field.Clear();
                }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    row.Add(field.ToString());
                    field.Clear();
                    rows.Add(row);
                    row = new List<string>();
                }
                else
                {
                    field.Append(c);
                }
            }
            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }
    }
}
