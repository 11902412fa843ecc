using System.Drawing;
using System.Windows.Forms;

namespace MyLibrary.CreateSQL
{
    /// <summary>
    /// A combo box that draws each item's image from its ImageList before its text.
    /// </summary>
    public class MyComboBoxImage : ComboBox
    {
        public MyComboBoxImage()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                var item = Items[e.Index] as ImageComboItem;
                int left = e.Bounds.Left;
                if (item != null && ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                {
                    ImageList.Draw(e.Graphics, left, e.Bounds.Top, item.ImageIndex);
                    left += ImageList.ImageSize.Width + 2;
                }
                using (var font = new Font(e.Font, item != null && item.Mark ? FontStyle.Bold : FontStyle.Regular))
                    TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), font, new Point(left, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// An item of MyComboBoxImage: its text, the index of its image, and whether it is shown in bold.
    /// </summary>
    public class ImageComboItem
    {
        public ImageComboItem(string text, int imageIndex, bool mark)
        {
            Text = text;
            ImageIndex = imageIndex;
            Mark = mark;
        }

        public string Text { get; private set; }
        public int ImageIndex { get; private set; }
        public bool Mark { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
