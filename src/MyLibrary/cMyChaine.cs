using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MyLibrary
{
    /// <summary>
    /// String helpers for connection entries and schema values.
    /// </summary>
    public static class cMyChaine
    {
        /// <summary>The n-th field of s (from 1) between separators; "" when there is none.</summary>
        public static string Extraitchaine(string s, int n, string separator)
        {
            string[] champs = (s ?? string.Empty).Split(new[] { separator }, System.StringSplitOptions.None);
            return n >= 1 && n <= champs.Length ? champs[n - 1] : string.Empty;
        }

        /// <summary>The n-th field of a connection entry.</summary>
        public static string Extraitchaine(string s, int n)
        {
            return Extraitchaine(s, n, cConstCommande.SEPARATEUR);
        }

        /// <summary>
        /// In an INSERT statement, the place (start, end) of the value that belongs to the column
        /// at the caret, or of the column that belongs to the value at the caret; false elsewhere.
        /// </summary>
        public static bool PositionChampsInsertSQL(string text, int caret, ref int start, ref int end)
        {
            var insert = Regex.Match(text, @"^\s*INSERT\s+INTO\s+[^(]*\(", RegexOptions.IgnoreCase);
            if (!insert.Success) return false;
            var colonnes = ElementsListe(text, insert.Index + insert.Length - 1, out int fin);
            var values = Regex.Match(text.Substring(fin + 1), @"^\s*VALUES\s*\(", RegexOptions.IgnoreCase);
            if (!values.Success) return false;
            var valeurs = ElementsListe(text, fin + values.Length, out fin);
            int i = colonnes.FindIndex(e => caret >= e[0] && caret <= e[1]);
            var autre = valeurs;
            if (i < 0)
            {
                i = valeurs.FindIndex(e => caret >= e[0] && caret <= e[1]);
                autre = colonnes;
            }
            if (i < 0 || i >= autre.Count) return false;
            start = autre[i][0];
            end = autre[i][1];
            return true;
        }

        /// <summary>The items (start, end) of the list opened at position open, and where it closes.</summary>
        private static List<int[]> ElementsListe(string text, int open, out int close)
        {
            var elements = new List<int[]>();
            int depth = 0, debut = open + 1;
            char quote = '\0';
            for (close = open + 1; close < text.Length; close++)
            {
                char c = text[close];
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (c == '\'' || c == '"' || c == '`') quote = c;
                else if (c == '(') depth++;
                else if (c == ')' && depth > 0) depth--;
                else if (c == ',' || c == ')')
                {
                    string item = text.Substring(debut, close - debut);
                    int gauche = debut + item.Length - item.TrimStart().Length;
                    elements.Add(new[] { gauche, debut + item.TrimEnd().Length });
                    debut = close + 1;
                    if (c == ')') break;
                }
            }
            return elements;
        }

        /// <summary>The number written in s; 0 when s holds none.</summary>
        public static int ConvertInteger(string s)
        {
            int value;
            return int.TryParse(s, out value) ? value : 0;
        }

        /// <summary>True for "YES" (as schemas write it), "TRUE" or "1"; false for "NO", null or anything else.</summary>
        public static bool ConvertToBool(string s)
        {
            switch ((s ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "YES":
                case "TRUE":
                case "1":
                    return true;
                default:
                    return false;
            }
        }
    }
}
