/*
 * Recolours the text whenever it changes or a new scheme is set: everything returns to the fore
 * colour, then each range the scheme's decorations find takes that decoration's colour.
 */
using System;
using System.Windows.Forms;
using MyLibrary.Decorations;

namespace MyLibrary.CreateSQL
{
    /// <summary>
    /// A text box for code, coloured by its decoration scheme as the text changes.
    /// </summary>
    public class MyRichTextCodeBox : RichTextBox
    {
        private DecorationScheme decorationScheme;
        private bool colouring;

        public DecorationScheme DecorationScheme
        {
            get { return decorationScheme; }
            set
            {
                decorationScheme = value;
                Colour();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Colour();
            base.OnTextChanged(e);
        }

        private void Colour()
        {
            // The flag stops Colour from re-entering while it is already selecting and colouring.
            if (colouring) return;
            colouring = true;
            // The user's selection is saved and restored at the end, because colouring moves the
            // selection over each range.
            int start = SelectionStart, length = SelectionLength;
            // Resetting all text first clears colour from text that no longer matches.
            SelectAll();
            SelectionColor = ForeColor;
            var decorations = new DecorationCollection();
            decorations.Add(decorationScheme);
            foreach (var decorated in decorations.Apply(Text))
                foreach (var range in decorated.Value)
                {
                    Select(range.Index, range.Length);
                    SelectionColor = decorated.Key.Color;
                }
            Select(start, length);
            colouring = false;
        }
    }
}
