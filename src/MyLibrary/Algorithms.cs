using System;

namespace MyLibrary.Algorithms
{
    /// <summary>
    /// Number checks used by cMyValide: spaces are ignored, null or any other character fails.
    /// </summary>
    internal static class Luhn
    {
        internal static string Clean(string number)
        {
            return number == null ? string.Empty : number.Replace(" ", string.Empty).ToUpperInvariant();
        }

        internal static bool IsDigits(string number, int length)
        {
            if (number.Length == 0 || (length > 0 && number.Length != length)) return false;
            foreach (char c in number) if (c < '0' || c > '9') return false;
            return true;
        }

        internal static bool Check(string digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                int d = digits[digits.Length - 1 - i] - '0';
                if (i % 2 == 1) { d *= 2; if (d > 9) d -= 9; }
                sum += d;
            }
            return sum % 10 == 0;
        }

        /// <summary>The remainder modulo 97 of a long number written in digits.</summary>
        internal static int Modulo97(string digits)
        {
            int r = 0;
            foreach (char c in digits) r = (r * 10 + (c - '0')) % 97;
            return r;
        }
    }

    /// <summary>SIREN: 9 digits with the Luhn key.</summary>
    public static class Siren
    {
        public static bool Check(string siren)
        {
            string s = Luhn.Clean(siren);
            return Luhn.IsDigits(s, 9) && Luhn.Check(s);
        }
    }

    /// <summary>SIRET: 14 digits with the Luhn key.</summary>
    public static class Siret
    {
        public static bool Check(string siret)
        {
            string s = Luhn.Clean(siret);
            return Luhn.IsDigits(s, 14) && Luhn.Check(s);
        }
    }

    /// <summary>Card number: digits passing Luhn.</summary>
    public static class CreditCardNumber
    {
        public static bool Check(string number)
        {
            string s = Luhn.Clean(number);
            return Luhn.IsDigits(s, 0) && Luhn.Check(s);
        }
    }

    /// <summary>
    /// RIB: bank (5), branch (5), account (11, letters allowed) and key (2); the key is 97 minus
    /// the bank, branch and account numbers taken modulo 97.
    /// </summary>
    public static class RIB
    {
        public static bool Check(string rib)
        {
            string s = Luhn.Clean(rib);
            if (s.Length != 23) return false;
            char[] digits = s.ToCharArray();
            for (int i = 0; i < digits.Length; i++)
            {
                char c = digits[i];
                if (c >= 'A' && c <= 'Z' && i >= 10 && i < 21)
                    digits[i] = "12345678912345678923456789"[c - 'A'];
            }
            string number = new string(digits);
            if (!Luhn.IsDigits(number, 23)) return false;
            int key = int.Parse(number.Substring(21));
            return key == 97 - Luhn.Modulo97(number.Substring(0, 21) + "00");
        }
    }

    /// <summary>IBAN: valid when its rearranged number modulo 97 is 1.</summary>
    public static class IBAN
    {
        public static bool Check(string iban)
        {
            string s = Luhn.Clean(iban);
            if (s.Length < 5) return false;
            string digits = string.Empty;
            foreach (char c in s.Substring(4) + s.Substring(0, 4))
            {
                if (c >= '0' && c <= '9') digits += c;
                else if (c >= 'A' && c <= 'Z') digits += (c - 'A' + 10).ToString();
                else return false;
            }
            return Luhn.Modulo97(digits) == 1;
        }
    }
}
