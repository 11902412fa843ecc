/*
 * Exercises the custom WinForms controls, mostly by drawing them into bitmaps and reading pixels.
 * It covers the button in every render type, state and enabled flag, the progress cursor, the
 * three menu strips, the system hot key, the owner-drawn list box and the HSB colour model. Draw
 * and Pixels are the shared drawing helpers, and non-public members such as WndProc, OnDrawItem
 * and m_HotKeys are reached through Ui. The class shares the "UI" collection with BuilderTests, so
 * their forms are never open at the same time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MyLibrary;
using MyLibrary.Common;
using MyLibrary.Grid.Buttons;
using Xunit;

namespace MyLibrary.Tests
{
    [Collection("UI")]
    public class ControlsTests
    {
        static Bitmap Draw(Control c)
        {
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(Point.Empty, c.Size));
            return bmp;
        }

        /// <summary>
        /// Yields every pixel of r, column by column. r must lie inside bmp, or GetPixel throws.
        /// </summary>
        static IEnumerable<Color> Pixels(Bitmap bmp, Rectangle r) =>
            Enumerable.Range(r.Left, r.Width).SelectMany(x => Enumerable.Range(r.Top, r.Height).Select(y => bmp.GetPixel(x, y)));

        [Fact]
        public void ButtonIsDrawnInEachStateAndStyleAndClosesADialog()
        {
            using var form = new Form { ClientSize = new Size(200, 100) };
            var button = new MyExButton { Text = "OK", DialogResult = DialogResult.OK, IsSplitButton = true, Location = new Point(10, 10) };
            form.Controls.Add(button);
            form.AcceptButton = button;
            var looks = new HashSet<string>();
            // For every render type the renderer must stay an OfficeButtonRenderer. mPart is set
            // through reflection to force each State without mouse input.
            foreach (EnRenderType style in Enum.GetValues(typeof(EnRenderType)))
            {
                button.RenderType = style;
                Assert.IsType<OfficeButtonRenderer>(button.Renderer);
                foreach (MyExButton.State state in Enum.GetValues(typeof(MyExButton.State)))
                    foreach (bool enabled in new[] { true, false })
                    {
                        button.Enabled = enabled;
                        typeof(MyExButton).GetField("mPart", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(button, state);
                        var bmp = Draw(button);
                        // A pixel a third of the way across and halfway down must not be fully
                        // transparent, so something is painted in every combination.
                        Assert.NotEqual(0, bmp.GetPixel(button.Width / 3, button.Height / 2).A);
                        // Three pixels of column 5, near the top, middle and bottom, are joined
                        // into one key per look, and the set keeps only the distinct ones.
                        looks.Add(string.Join(",", new[] { 3, 12, 20 }.Select(y => bmp.GetPixel(5, y).ToArgb())));
                    }
            }
            // the styles, states and the disabled look each differ
            Assert.True(looks.Count >= 7, string.Join(" ", looks));
            // the designer's converter turns the name it offers into a renderer
            var converter = System.ComponentModel.TypeDescriptor.GetProperties(button)["Renderer"].Converter;
            // The first name that GetStandardValues offers must convert back into an
            // OfficeButtonRenderer.
            Assert.IsType<OfficeButtonRenderer>(converter.ConvertFrom(converter.GetStandardValues().Cast<string>().First()));

            button.Enabled = true;
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            // ShowDialog blocks, so the timer fires inside the modal loop. The click must end the
            // dialog with OK. The Close is only a fallback, and it would make ShowDialog return
            // Cancel and fail the check.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                button.PerformClick();
                if (form.Visible) form.Close();
            };
            timer.Start();
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void ProgressCursorAdvancesAndEnds()
        {
            // Max 10 with IncrementTo(5) gives a first drawn ratio of 0.5. IncrementWith(20) would
            // reach 25, but Current stops at Max, so it reads 10 and the second ratio is 1.0.
            // Handled is false on the first paint and true on the second, so both values reach the
            // cursor.
            var cursor = new MyProgressCursor { Max = 10 };
            var seen = new List<double>();
            cursor.CustomDrawCursor += (s, e) => { seen.Add(e.Value / e.Max); e.Handled = seen.Count > 1; };
            IProgressCursor progress = cursor.IncrementTo(5);
            Assert.NotNull(cursor.CurrentCursor);
            Assert.Equal(cursor.CurrentCursor, Cursor.Current);
            Assert.True(cursor.Etat());
            progress.IncrementWith(20);
            Assert.Equal(10, cursor.Current);
            Assert.Equal(new[] { 0.5, 1.0 }, seen);
            // End must bring back Cursors.Default and turn Etat false.
            cursor.End();
            Assert.Equal(Cursors.Default, Cursor.Current);
            Assert.False(cursor.Etat());

            // the default ring of a cursor whose host has not set Max yet is empty, not NaN
            Bitmap Ring(double max)
            {
                var bmp = new Bitmap(32, 32);
                new MyProgressCursor.CursorPaintEventArgs { Graphics = Graphics.FromImage(bmp), Value = 0, Max = max }.DrawDefault();
                return bmp;
            }
            var all = new Rectangle(0, 0, 32, 32);
            // Both rings are drawn at Value 0. Max 10 gives an empty ring, so Max 0 must draw
            // pixel for pixel the same.
            Assert.Equal(Pixels(Ring(10), all), Pixels(Ring(0), all));
        }

        [Fact]
        public void MenuStripsDrawThroughTheRenderer()
        {
            // Each strip type must come with MyMenuRendere. Each iteration uses its own form,
            // which is disposed when the iteration ends.
            foreach (ToolStrip strip in new ToolStrip[] { new MyMenuStrip(), new MyMenuToolStrip(), new MyMenuStatusStrip() })
            {
                Assert.IsType<global::MyMenuToolStrip.MyMenuRendere>(strip.Renderer);
                var item = new ToolStripMenuItem("Fichier");
                strip.Items.Add(item);
                strip.Size = new Size(200, 30);
                using var form = new Form();
                form.Controls.Add(strip);
                form.Show();
                // The item is selected before the strip is drawn, so it is painted in the selected
                // style.
                item.Select();
                // the selected item has the renderer's gold background
                Assert.Contains(Pixels(Draw(strip), item.Bounds), p => p.R == 255 && p.G > 200 && p.B < 100);
                // an item without an image draws none
                using var g = Graphics.FromImage(new Bitmap(10, 10));
                // The check passes if this call returns: a null image with an empty rectangle must
                // not throw.
                strip.Renderer.DrawItemImage(new ToolStripItemImageRenderEventArgs(g, item, null, Rectangle.Empty));
            }
        }

        [Fact]
        public void HotKeyIsAddedRaisedAndRemoved()
        {
            using var hotKeys = new MySystemHotKey.MySystemHotKey();
            Assert.True(hotKeys.AddHotKey("Ctrl+Shift+F5"));
            // "Nothing" is not a Keys name, so this add fails and m_HotKeys keeps a single entry
            // for Single to find.
            Assert.False(hotKeys.AddHotKey("Ctrl+Nothing"));
            var ids = Ui.Get<Dictionary<int, string>>(hotKeys, "m_HotKeys");
            int id = ids.Single().Key;
            string pressed = null;
            hotKeys.HotKeyPressed += (s, e) => pressed = e.HotKey;
            // 0x312 is WM_HOTKEY, with the registration id in WParam. Calling WndProc directly
            // delivers it without a real key press, and the event must report the key text as it
            // was added.
            var message = Message.Create(hotKeys.Handle, 0x312, (IntPtr)id, IntPtr.Zero);
            Ui.Call(hotKeys, "WndProc", message);
            Assert.Equal("Ctrl+Shift+F5", pressed);
            hotKeys.RemoveKey("Ctrl+Shift+F5");
            // ids is the control's own dictionary, so it is empty once RemoveKey returns.
            Assert.Empty(ids);
            // once removed, the key can be taken again
            Assert.True(hotKeys.AddHotKey("Ctrl+Shift+F5"));
            // Releases the key registered again above, so it is not left held after the test.
            hotKeys.RemoveAllKeys();
        }

        [Fact]
        public void ListBoxItemsKeepTheirLooks()
        {
            using var form = new Form();
            var images = new ImageList();
            images.Images.Add(new Bitmap(16, 16));
            var list = new MyListBox { ImageList = images, Numerotation = true, Multiligne = true, Size = new Size(150, 120) };
            form.Controls.Add(list);
            var bold = new Font(list.Font, FontStyle.Bold);
            list.ItemAdd("un", 0, bold, Color.Red);
            list.ItemAddTag("deux", "t2");
            list.ItemAdd("trois\nlignes", Color.Blue);
            // Inserting at 1 shifts deux and its tag to index 2. Items added without an image
            // report -1.
            list.ItemInsertAt(1, "inséré", 0, bold, Color.Green);
            Assert.Equal(new object[] { "un", "inséré", "deux", "trois\nlignes" }, list.Items.Cast<object>());
            Assert.Equal(new[] { 0, 0, -1, -1 }, Enumerable.Range(0, 4).Select(list.GetImageIndice));
            Assert.Equal("t2", list.GetTag(2));
            Assert.Equal(Color.Blue, list.GetColor(3));
            list.ItemColor(2, Color.Purple);
            list.ItemFont(2, bold);
            list.ItemImage(2, 0);
            // Removing item 0 moves every look up by one: Green for inséré, Purple set on deux,
            // then Blue. deux's tag t2 moves to index 1.
            list.ItemRemoveAt(0);
            Assert.Equal(new[] { Color.Green, Color.Purple, Color.Blue }, Enumerable.Range(0, 3).Select(list.GetColor));
            // An item added with no font reports the list's own Font.
            Assert.Equal(new[] { bold, bold, list.Font }, Enumerable.Range(0, 3).Select(list.GetFont));
            Assert.Equal("t2", list.GetTag(1));
            form.Show();
            var drawn = Draw(list);
            // Items 0 and 2 must show their own colour somewhere inside their rectangles.
            foreach (int i in new[] { 0, 2 })
                Assert.Contains(Pixels(drawn, list.GetItemRectangle(i)), p => p.ToArgb() == list.GetColor(i).ToArgb());

            // scrolled to the side, an item's text still follows its image
            var shifted = new Bitmap(300, 20);
            using (var g = Graphics.FromImage(shifted))
                Ui.Call(list, "OnDrawItem", new DrawItemEventArgs(g, list.Font, new Rectangle(40, 0, 250, 20), 0, DrawItemState.None));
            Assert.DoesNotContain(Pixels(shifted, new Rectangle(0, 0, 57, 20)), p => p.ToArgb() == Color.Green.ToArgb());
            Assert.Contains(Pixels(shifted, new Rectangle(57, 0, 243, 20)), p => p.ToArgb() == Color.Green.ToArgb());

            // wrapped rows are measured again when the list gets wider
            list.ItemAdd("une ligne assez longue pour passer sur plusieurs lignes", Color.Blue);
            // Widening the list to 600 must lower the long item's height, so wrapped rows are
            // measured again and not kept from the first layout.
            int tall = list.GetItemHeight(3);
            list.Width = 600;
            Assert.True(list.GetItemHeight(3) < tall, list.GetItemHeight(3) + " " + tall);
        }

        [Fact]
        public void ColourModelConvertsBothWays()
        {
            // Traced for RGB (191, 255, 127): the max is 255, giving brightness 100, and the range
            // is 128, giving saturation 128/255, about 50. Green is the max, so hue = 120 + 60 ×
            // (127 − 191) / 128 = 90.
            var colour = new MBColor(Color.FromArgb(255, 191, 255, 127));
            Assert.Equal((90, 50, 100), (colour.Hue, colour.Saturation, colour.Brightness));
            colour.Hue = 90; colour.Saturation = 50; colour.Brightness = 100;
            Assert.Equal(Color.FromArgb(255, 191, 255, 127), colour.GetColor());
            colour.SetBrightness(50);
            Assert.Equal(50, colour.Brightness);
            // the hues past 310 are reached, and a gray keeps its alpha
            colour.Hue = 330; colour.Saturation = 100; colour.Brightness = 100;
            // Hue 330 at full saturation and brightness gives R 255 and G 0, with B = 255 × (360 −
            // 330) / 60 = 127.5, which comes out as 127.
            Assert.Equal(Color.FromArgb(255, 255, 0, 127), colour.GetColor());
            // Saturation 0 gives a gray. Brightness 50 turns into 127 on each channel, and the 128
            // passed first comes back as alpha.
            Assert.Equal(Color.FromArgb(128, 127, 127, 127), new MBColor(128, 0, 0, 50).GetColor());
        }
    }
}
