/*
 * Pins the behaviour of the static cMyValide checks with accepted and refused inputs for each.
 * They cover letter case and titles, spaces and repeats, number shapes, mail, booleans, dates and
 * type names, plus French company, bank and card numbers. Most refused inputs differ from an
 * accepted one by a single character, so each pair shows the rule that decides.
 */
using MyLibrary;
using Xunit;

namespace MyLibrary.Tests
{
    public class ValidatorTests
    {
        [Fact]
        public void CaseAndLetters()
        {
            Assert.True(cMyValide.IsAlternateCases("AbCd")); Assert.False(cMyValide.IsAlternateCases("AAb"));
            Assert.True(cMyValide.IsCapitale("Bonjour")); Assert.False(cMyValide.IsCapitale("bonjour"));
            Assert.True(cMyValide.IsMinuscule("il fait beau.")); Assert.False(cMyValide.IsMinuscule("Il"));
            Assert.True(cMyValide.IsMajuscule("IL FAIT")); Assert.False(cMyValide.IsMajuscule("IL fait"));
            Assert.True(cMyValide.IsHasVoyelle("brr a")); Assert.False(cMyValide.IsHasVoyelle("brr"));
            Assert.True(cMyValide.IsLetters("abc")); Assert.False(cMyValide.IsLetters("ab1"));
            Assert.True(cMyValide.IsAlphaNumeric("ab1")); Assert.False(cMyValide.IsAlphaNumeric("ab 1"));
            // A doubled space between capitalised words still passes, while a word starting in
            // lowercase fails. The second argument sets the word separator.
            Assert.True(cMyValide.IsTitre("Le  Chat")); Assert.False(cMyValide.IsTitre("Le chat"));
            Assert.True(cMyValide.IsTitre("Jean-Pierre", "-")); Assert.False(cMyValide.IsTitre("Jean-pierre", "-"));
            // Case matters, so Kayak fails, and the empty string counts as a palindrome.
            Assert.True(cMyValide.IsPalindrome("kayak")); Assert.False(cMyValide.IsPalindrome("Kayak")); Assert.True(cMyValide.IsPalindrome(""));
        }

        [Fact]
        public void SpacesRepeatsAndEmpty()
        {
            Assert.True(cMyValide.IsSpaces("   ")); Assert.False(cMyValide.IsSpaces(" a "));
            Assert.True(cMyValide.IsRepeatedChar("aaa")); Assert.False(cMyValide.IsRepeatedChar("aab"));
            // Whitespace alone, tab included, counts as empty.
            Assert.True(cMyValide.IsEmpty(" \t")); Assert.False(cMyValide.IsEmpty("a"));
        }

        [Fact]
        public void Numbers()
        {
            // Leading zeros pass but a sign does not.
            Assert.True(cMyValide.IsNumber("0123")); Assert.False(cMyValide.IsNumber("-1"));
            // A decimal needs a comma, so 314 without one is refused, as is a letter after the
            // comma.
            Assert.True(cMyValide.IsDouble("3,14")); Assert.False(cMyValide.IsDouble("314")); Assert.False(cMyValide.IsDouble("3,a"));
            Assert.True(cMyValide.IsNumeric("42")); Assert.False(cMyValide.IsNumeric("4a"));
            Assert.True(cMyValide.IsHasNumeric("a4")); Assert.False(cMyValide.IsHasNumeric("ab"));
            // Digit groups split by a space, with a comma before the decimals, pass, while an
            // ungrouped 1234 is refused.
            Assert.True(cMyValide.IsFormattedNumber("1 234,5")); Assert.False(cMyValide.IsFormattedNumber("1234"));
            Assert.False(cMyValide.IsFormattedNumber("1 2a4"));
        }

        [Fact]
        public void MailBooleansDatesAndTypes()
        {
            Assert.True(cMyValide.IsEmailAddress("a@b.fr")); Assert.False(cMyValide.IsEmailAddress("a.b@fr"));
            // Surrounding spaces are ignored, and the French word vrai is not a standard boolean;
            // the friendly check takes Vrai but not oui.
            Assert.True(cMyValide.IsStandardBool(" True ")); Assert.False(cMyValide.IsStandardBool("vrai"));
            Assert.True(cMyValide.IsFriendlyBool("Vrai")); Assert.False(cMyValide.IsFriendlyBool("oui"));
            Assert.True(cMyValide.IsDate("2020-04-03")); Assert.False(cMyValide.IsDate("demain"));
            // An unknown type name gives TypeCode.Empty rather than an error.
            Assert.Equal(System.TypeCode.Int32, cMyValide.GetDataType("Integer"));
            Assert.Equal(System.TypeCode.Empty, cMyValide.GetDataType("nothing"));
        }

        [Fact]
        public void FrenchIdentifiersAndCards()
        {
            // Spaces between digit groups are allowed, while a changed last digit or a missing
            // digit is refused.
            Assert.True(cMyValide.IsSiren("732 829 320")); Assert.False(cMyValide.IsSiren("732829321"));
            Assert.False(cMyValide.IsSiren("73282932"));
            // Each of SIRET, RIB, IBAN and card number fails when only its last digit changes, so
            // more than the layout is checked.
            Assert.True(cMyValide.IsSiret("73282932000074")); Assert.False(cMyValide.IsSiret("73282932000075"));
            Assert.True(cMyValide.IsRIB("30006 00001 12345678901 89")); Assert.False(cMyValide.IsRIB("30006 00001 12345678901 88"));
            // Letters are accepted in the account part of a RIB, as they are in the GB IBAN below.
            Assert.True(cMyValide.IsRIB("30006 00001 ABCDEFGHIJK 56"));
            Assert.True(cMyValide.IsIBAN("FR76 3000 6000 0112 3456 7890 189")); Assert.True(cMyValide.IsIBAN("GB82 WEST 1234 5698 7654 32"));
            Assert.False(cMyValide.IsIBAN("FR76 3000 6000 0112 3456 7890 188"));
            Assert.True(cMyValide.IsCreditCard("4111 1111 1111 1111")); Assert.False(cMyValide.IsCreditCard("4111 1111 1111 1112"));
        }
    }
}
