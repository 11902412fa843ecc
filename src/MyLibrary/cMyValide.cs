using System;
using System.Windows.Forms;
using MyLibrary.Algorithms;
using System.Security.Cryptography;

namespace MyLibrary
{
    /// <summary>
    /// Static text checks: most return false on null or empty input; IsSpaces, IsRepeatedChar and
    /// IsEmpty return true for it, and IsPalindrome and GetDataType throw on null before catching.
    /// </summary>
    public static class cMyValide
    {
        /// <summary>
        /// Contrôle si une variable chaîne peut être valide pour une donnée au format titre en casse alternative
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsAlternateCases(string input)
        {
            // Null, empty and single-character strings all return false, so alternating case needs
            // at least two characters.
            if (!string.IsNullOrEmpty(input) && input.Length > 1)
            {
                bool blnCap = char.IsUpper(input[0]);
                for (int intI = 1; intI < input.Length; intI++)
                {
                    // A letter whose case matches the previous expected case fails, while a
                    // non-letter flips the expectation without being checked, so "A1b" passes and
                    // "Ab1" passes too.
                    if (blnCap) { if (char.IsUpper(input[intI])) { return false; } }
                    else { if (char.IsLower(input[intI])) { return false; } }
                    blnCap = !blnCap;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Contrôle si une variable chaîne au format titre : première lettre en capitale
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsCapitale(string input)
        {
            return (!string.IsNullOrEmpty(input)) && char.IsUpper(input[0]);
        }

        /// <summary>
        /// Contrôle si une variable chaîne est entièrement en minuscule : exemple : il fait beau.
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsMinuscule(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                for (int intI = 0; intI < input.Length; intI++)
                {
                    // Only letters are judged, so digits, spaces and punctuation never make the
                    // string fail; "il fait 2 beaux jours." passes, and a string with no letters
                    // at all, such as "123", also passes.
                    if (!char.IsLower(input[intI]) && char.IsLetter(input[intI]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Contrôle si une variable est chaîne entièrement en majuscule exemple : IL FAIT BEAU.
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsMajuscule(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                for (int intI = 0; intI < input.Length; intI++)
                {
                    // As in IsMinuscule, non-letters are ignored, so "123" counts as upper case.
                    if (!char.IsUpper(input[intI]) && char.IsLetter(input[intI]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Contrôle si une chaîne est vérifier une voyelle
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsHasVoyelle(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                for (int intI = 0; intI < input.Length; intI++)
                {
                    // Only unaccented a, e, i, o, u in either case count; accented letters and y
                    // are not vowels here.
                    if (input[intI] == 'a' || input[intI] == 'A' || input[intI] == 'e' || input[intI] == 'E' || input[intI] == 'i' || input[intI] == 'I' || input[intI] == 'o' || input[intI] == 'O' || input[intI] == 'u' || input[intI] == 'U')
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Contrôle si une chaîne contient uniquement des espaces.
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsSpaces(string input)
        {
            // Only the ASCII space is removed, so tabs or other white space make the result false;
            // null and empty return true.
            return (!string.IsNullOrEmpty(input) && input.Replace(" ", string.Empty).Length == 0) || string.IsNullOrEmpty(input);
        }

        /// <summary>
        /// Contrôle si une chaîne contient un seul caractère… ou plusieurs ! Si c’est un espace cela retourne False mais True pour IsSpaces.
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsRepeatedChar(string input)
        {
            // Every character is compared with the first one, so "aaa" and " " give true, "aab"
            // gives false, and null or empty gives true.
            return (!string.IsNullOrEmpty(input) && input.Replace(input[0].ToString(), string.Empty).Length == 0) || string.IsNullOrEmpty(input);
        }

        /// <summary>
        /// Contrôle si une variable est un nombre 
        /// </summary>
        /// <param name="stream">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsNumber(string stream)
        {
            try
            {
                if (stream == null || stream == String.Empty) { return false; }

                String caractere = String.Empty;
                String caracteres = "1234567890";

                for (int e = 0; e < stream.Length; e++)
                {
                    caractere = stream.Substring(e, 1);
                    // Accepts only the ten ASCII digits, so signs, separators, decimal points and
                    // non-ASCII digits all fail.
                    if (!caracteres.Contains(caractere)) { return false; }
                }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Contrôle si une variable est une décimal 
        /// </summary>
        /// <param name="stream">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsDouble(string stream)
        {
            try
            {
                if (stream == null || stream == String.Empty) { return false; }
                if (!IsNumber(stream.Replace(",", string.Empty))) { return false; }
                if (stream.Contains(","))
                {
                    return true;
                }
                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Contrôle si une variable est un nombre
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsNumeric(string input)
        {

            if (!string.IsNullOrEmpty(input))
            {
                for (int intI = 0; intI < input.Length; intI++)
                {
                    // char.IsNumber also accepts Unicode digits and numeric symbols such as other
                    // scripts' digits or fractions, so this is broader than IsNumber.
                    if (!char.IsNumber(input[intI])) { return false; }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Contrôle si une variable contient au moins un chiffre
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsHasNumeric(string input)
        {

            if (!string.IsNullOrEmpty(input))
            {
                for (int intI = 0; intI < input.Length; intI++)
                {
                    // Same Unicode rule as IsNumeric: any char.IsNumber character counts, not only
                    // 0-9.
                    if (char.IsNumber(input[intI])) { return true; }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Contrôle si une variable peut représenter une donnée alphanumérique
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsAlphaNumeric(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                for (int intI = 0; intI < input.Length; intI++)
                {
                    // Letters and Unicode numbers only; a space, hyphen or underscore makes the
                    // result false.
                    if (!char.IsLetter(input[intI]) && !char.IsNumber(input[intI]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Contrôle si une variable peut représenter des lettres uniquement.
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsLetters(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                for (int intI = 0; intI < input.Length; intI++)
                {
                    if (!char.IsLetter(input[intI])) { return false; }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Contrôle si une variable est du type "Titre" donc première lettre de chaque mot en capitale
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsTitre(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                // Splitting on single spaces leaves empty entries for repeated spaces; those are
                // skipped by the length test, so "Le  Chat" passes.
                String[] mots = input.Split(new Char[] { ' ' });
                for (int i = 0; i < mots.Length; i++)
                {
                    // Only the first character of each word is checked, so "LE CHAT" passes and a
                    // word starting with a digit fails.
                    if (mots[i].Length > 0 && !char.IsUpper(mots[i][0]))
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Contrôle si une variable est du type "Titre" donc première lettre de chaque mot en capitale
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <param name="separator">Le séparateur de mots</param>
        /// <returns></returns>
        public static bool IsTitre(string input, string separator)
        {
            if (!string.IsNullOrEmpty(input))
            {
                // Every character of separator is its own split point, so " -" splits on both
                // space and hyphen.
                String[] mots = input.Split(separator.ToCharArray());
                for (int i = 0; i < mots.Length; i++)
                {
                    if (mots[i].Length > 0 && !char.IsUpper(mots[i][0]))
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Contrôle si une variable peut être une adresse mail
        /// </summary>
        /// <param name="input">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsEmailAddress(string input)
        {
            // Needs an '@' and at least five characters; nothing else about the local part or
            // domain is checked.
            if (!string.IsNullOrEmpty(input) && input.IndexOf('@') != -1 && input.Length >= 5)
            {
                int intDot = input.LastIndexOf('.');
                if (intDot > input.IndexOf('@'))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Contrôle si la chaîne passé en paramètre est un palindrome. Un palindrome est un mot ou une phrase qui possède la particularité de pouvoir se lire indifféremment de droite à gauche ou de gauche à droite
        /// </summary>
        /// <param name="strParam">chaine à vérifier</param>
        /// <returns></returns>
        public static bool IsPalindrome(string strParam)
        {
            // Comparison is exact and case-sensitive, including spaces, so "Kayak" fails; with a
            // length of 5, intLength is 4 and indices 0 to 2 are compared with 4 down to 2.
            int intLength = strParam.Length - 1;
            int intLeftLength = intLength / 2;
            // The middle character is compared with itself for odd lengths, which is harmless; an
            // empty string skips the loop and returns true.
            for (int intBoucle = 0; intBoucle <= intLeftLength && intBoucle <= intLength; intBoucle++)
            {
                if (strParam.Substring(intBoucle, 1) != strParam.Substring(intLength - intBoucle, 1))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Contrôle si la variable est un boolean "true" ou "false"
        /// </summary>
        /// <param name="stream">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsStandardBool(string stream)
        {
            try
            {
                if (stream == null || stream == string.Empty) { return false; }

                // Trim and ToLower use the current culture, so leading or trailing white space and
                // upper case are accepted.
                stream = stream.Trim().ToLower();

                switch (stream)
                {
                    case "false": { return true; }
                    case "f": { return true; }
                    case "true": { return true; }
                    case "t": { return true; }
                }
                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Contrôle si la variable est un boolean "true" ou "false" ou "vrai" ou "faux" ou "v" ou "f" ou …
        /// </summary>
        /// <param name="stream">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsFriendlyBool(string stream)
        {
            try
            {
                if (stream == null || stream == string.Empty) { return false; }

                stream = stream.Trim().ToLower();

                switch (stream)
                {
                    case "false": { return true; }
                    case "f": { return true; }
                    case "true": { return true; }
                    case "t": { return true; }
                    case "vrai": { return true; }
                    case "v": { return true; }
                    case "faux": { return true; }
                    // Only these eight words are recognised; "négatif" is a listed word and its
                    // match depends on the accented é being preserved by ToLower.
                    case "négatif": { return true; }
                }
                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Contrôle si la variable est vide ou null
        /// </summary>
        /// <param name="stream">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsEmpty(string stream)
        {
            try
            {
                // White space only also counts as empty, unlike IsSpaces, which removes only the
                // ASCII space.
                if (stream == null || stream == String.Empty || stream.Trim() == String.Empty) { return true; }

                return false;

            }
            catch { return false; }
        }

        /// <summary>
        /// Contrôle si la variable contient des sigles comme : espaces , - / . etc...
        /// </summary>
        /// <param name="stream">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsFormattedNumber(string stream)
        {
            try
            {
                if (stream == null || stream == String.Empty) { return false; }

                string caractere = String.Empty;
                string caracteres = "1234567890";
                string sigle = ",;°+-/_§. ";

                for (int e = 0; e < stream.Length; e++)
                {
                    caractere = stream.Substring(e, 1);
                    if (!caracteres.Contains(caractere) && !sigle.Contains(caractere)) { return false; }
                }

                for (int e = 0; e < stream.Length; e++)
                {
                    if (sigle.Contains(stream.Substring(e, 1))) { return true; }
                }

                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Contrôle si la variable est une date 
        /// </summary>
        /// <param name="stream">Chaine a vérifier</param>
        /// <returns></returns>
        public static bool IsDate(string stream)
        {
            try
            {
                if (stream == null || stream == String.Empty) { return false; }
                DateTime dteGet = new DateTime();
                bool bln = true;
                try
                {
                    // DateTime.Parse follows the current culture, so "03/04/2020" is read
                    // according to the machine's date order.
                    dteGet = DateTime.Parse(stream);
                }
                catch { bln = false; }
                return bln;
            }
            catch { return false; }
        }

        /// <summary>
        /// Contrôle si la variable est un Siren valide
        /// </summary>
        /// <param name="sirenToCheck">Siren a vérifier</param>
        /// <returns></returns>
        public static bool IsSiren(string sirenToCheck)
        {
            // The checks for Siren, Siret, RIB, IBAN and card numbers are delegated to
            // MyLibrary.Algorithms, so their rules on null, spaces and formatting are set there.
            return Algorithms.Siren.Check(sirenToCheck);
        }

        /// <summary>
        /// Contrôle si la variable est un Siret valide
        /// </summary>
        /// <param name="siretToCheck">Siret a vérifier</param>
        /// <returns></returns>
        public static bool IsSiret(string siretToCheck)
        {
            return Siret.Check(siretToCheck);
        }

        /// <summary>
        /// Contrôle si la variable est un RIB valide
        /// </summary>
        /// <param name="RIBToCheck">RIB a vérifier</param>
        /// <returns></returns>
        public static bool IsRIB(string RIBToCheck)
        {
            return Algorithms.RIB.Check(RIBToCheck);
        }

        /// <summary>
        /// Contrôle si la variable est un IBAN valide
        /// </summary>
        /// <param name="IBANToCheck">IBAN a vérifier</param>
        /// <returns></returns>
        public static bool IsIBAN(string IBANToCheck)
        {
            return Algorithms.IBAN.Check(IBANToCheck);
        }

        /// <summary>
        /// Contrôle si la variable de type Carte de crédit est valide
        /// </summary>
        /// <param name="CreditCardToCheck">CreditCard a vérifier</param>
        /// <returns></returns>
        public static bool IsCreditCard(string CreditCardToCheck)
        {
            return Algorithms.CreditCardNumber.Check(CreditCardToCheck);
        }

        /// <summary>
        /// Get the TypeCode enum that corresponds to the string argument
        /// </summary>
        /// <param name="dataTypeString">string representing a TypeCode</param>
        /// <returns>The TypeCode that corresponds to the aString parameter</returns>
        public static TypeCode GetDataType(string dataTypeString)
        {
            TypeCode typCode;
            try
            {
                // Matching is case-insensitive, and any unknown name, or an exception, gives
                // TypeCode.Empty.
                switch (dataTypeString.ToLower())
                {
                    case "object": { typCode = TypeCode.Object; break; } case "system.object": { typCode = TypeCode.Object; break; }
                    case "boolean": { typCode = TypeCode.Boolean; break; } case "bool": { typCode = TypeCode.Boolean; break; }
                    case "byte": { typCode = TypeCode.Byte; break; } case "system.byte": { typCode = TypeCode.Byte; break; }
                    case "char": { typCode = TypeCode.Char; break; } case "system.char": { typCode = TypeCode.Char; break; }
                    case "datetime": { typCode = TypeCode.DateTime; break; } case "system.datetime": { typCode = TypeCode.DateTime; break; }
                    case "dbnull": { typCode = TypeCode.DBNull; break; } case "system.dbnull": { typCode = TypeCode.DBNull; break; }
                    case "decimal": { typCode = TypeCode.Decimal; break; } case "system.decimal": { typCode = TypeCode.Decimal; break; }
                    case "double": { typCode = TypeCode.Double; break; } case "system.double": { typCode = TypeCode.Double; break; }
                    case "empty": { typCode = TypeCode.Empty; break; } case "system.empty": { typCode = TypeCode.Empty; break; }
                    case "short": { typCode = TypeCode.Int16; break; } case "int16": { typCode = TypeCode.Int16; break; }
                    case "integer": { typCode = TypeCode.Int32; break; } case "int": { typCode = TypeCode.Int32; break; } case "int32": { typCode = TypeCode.Int32; break; }
                    case "long": { typCode = TypeCode.Int64; break; } case "int64": { typCode = TypeCode.Int64; break; }
                    // A bare "system" maps to Object, the same as "object".
                    case "system": { typCode = TypeCode.Object; break; }
                    case "sbyte": { typCode = TypeCode.SByte; break; } case "system.sbyte": { typCode = TypeCode.SByte; break; }
                    case "single": { typCode = TypeCode.Single; break; } case "system.single": { typCode = TypeCode.Single; break; }
                    case "string": { typCode = TypeCode.String; break; } case "system.string": { typCode = TypeCode.String; break; }
                    case "ushort": { typCode = TypeCode.UInt16; break; } case "uint16": { typCode = TypeCode.UInt16; break; }
                    case "uint": { typCode = TypeCode.UInt32; break; } case "uinteger": { typCode = TypeCode.UInt32; break; } case "uint32": { typCode = TypeCode.UInt32; break; }
                    case "ulong": { typCode = TypeCode.UInt64; break; } case "uint64": { typCode = TypeCode.UInt64; break; }
                    default: { typCode = TypeCode.Empty; break; }
                }
                return typCode;
            }
            catch
            {
                return TypeCode.Empty;
            }
        }

    }
}
