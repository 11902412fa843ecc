using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace MyLibrary.Decorations
{
    /// <summary>
    /// A colour given to the parts of a text that a pattern finds.
    /// </summary>
    public class Decoration
    {
        private readonly Regex pattern;

        public Decoration(string pattern, Color color)
        {
            this.pattern = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            Color = color;
        }

        public Color Color { get; private set; }

        /// <summary>The parts of the text that this decoration colours.</summary>
        public List<Match> Ranges(string text)
        {
            return pattern.Matches(text).Cast<Match>().ToList();
        }
    }

    /// <summary>
    /// The decorations of one language, applied in order: a later one colours over an earlier one.
    /// </summary>
    public class DecorationScheme
    {
        public DecorationScheme(params Decoration[] decorations)
        {
            Decorations = new List<Decoration>(decorations);
        }

        public List<Decoration> Decorations { get; private set; }
    }

    public static class DecorationSchemes
    {
        /// <summary>SQL: keywords in blue, numbers in dark red, strings in red, comments in green.</summary>
        public static readonly DecorationScheme SQL = new DecorationScheme(
            new Decoration(@"\b(SELECT|DISTINCT|FROM|WHERE|AND|OR|NOT|IN|IS|NULL|LIKE|BETWEEN|AS|ON|JOIN|INNER|LEFT|RIGHT|FULL|OUTER|CROSS|NATURAL|GROUP|ORDER|BY|ASC|DESC|HAVING|INSERT|INTO|VALUES|UPDATE|SET|DELETE|CREATE|TABLE|DROP|ALTER|COUNT|SUM|AVG|MIN|MAX)\b", Color.Blue),
            new Decoration(@"\b\d+(\.\d+)?\b", Color.DarkRed),
            new Decoration(@"'([^']|'')*'", Color.Red),
            new Decoration(@"--.*$|/\*[\s\S]*?\*/", Color.Green));
    }

    /// <summary>
    /// The ranges that each decoration found in a text, in the order the decorations apply.
    /// </summary>
    internal sealed class DecorationRanges : List<KeyValuePair<Decoration, List<Match>>>
    {
        public void Add(Decoration decoration, List<Match> ranges)
        {
            Add(new KeyValuePair<Decoration, List<Match>>(decoration, ranges));
        }
    }
}
