/*
 * Collects decorations into one ordered list, whether they are added one at a time, in batches, or
 * taken from schemes, and Apply runs them all over a text. A null argument is ignored, and
 * duplicates are kept, so a decoration added twice is applied twice.
 */
using System.Collections.Generic;
using MyLibrary.Decorations;

namespace MyLibrary
{
    internal sealed class DecorationCollection
    {
        private List<Decoration> decorations = new List<Decoration>();

        public DecorationCollection() { }

        /// <summary>
        /// The scheme's decorations are copied into this list when it is added, so later changes to
        /// the scheme's list have no effect here.
        /// </summary>
        public void Add(DecorationScheme scheme)
        {
            if (scheme != null)
                foreach (Decoration d in scheme.Decorations)
                    decorations.Add(d);
        }
        public void Add(Decoration decoration)
        {
            if (decoration != null)
                decorations.Add(decoration);
        }
        public void Add(IEnumerable<Decoration> decorations)
        {
            if (decorations != null)
                foreach (Decoration d in decorations)
                    this.decorations.Add(d);
        }
        /// <summary>
        /// Each scheme goes through Add(DecorationScheme), so null schemes in the sequence are
        /// skipped.
        /// </summary>
        public void Add(IEnumerable<DecorationScheme> schemes)
        {
            if (schemes != null)
                foreach (DecorationScheme s in schemes)
                    Add(s);
        }
        /// <summary>
        /// Asks every decoration for its ranges in the given text, in insertion order, and gathers
        /// the results in a fresh DecorationRanges for each call.
        /// </summary>
        public DecorationRanges Apply(string text)
        {
            DecorationRanges c = new DecorationRanges();
            foreach (Decoration d in decorations)
                c.Add(d, d.Ranges(text));
            return c;
        }

    }

}
