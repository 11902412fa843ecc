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
