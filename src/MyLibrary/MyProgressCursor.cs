/*
 * Builds a 32x32 ring-shaped progress cursor and makes it the current Windows Forms cursor
 * whenever progress advances. IncrementTo and IncrementWith cap the new value at Max, store it in
 * Current, then render a bitmap. That drawing is first offered to CustomDrawCursor subscribers
 * through CursorPaintEventArgs, and DrawDefault runs unless one of them sets Handled. The bitmap
 * becomes a cursor hotspotted at its centre, is kept as CurrentCursor and is assigned to
 * Cursor.Current; End restores the default cursor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyLibrary
{
    public class MyProgressCursor : IProgressCursor
    {
        public MyProgressCursor()
        {

        }

        private EventHandler<CursorPaintEventArgs> CustomDrawCursorEvent;
        public event EventHandler<CursorPaintEventArgs> CustomDrawCursor
        {
            add { CustomDrawCursorEvent += value; }
            remove { CustomDrawCursorEvent -= value; }
        }

        /// <summary>
        /// Reads the icon info of the bitmap's icon handle, moves the hotspot to focalPoint and
        /// clears fIcon, so the handle rebuilt by CreateIconIndirect is a cursor rather than an
        /// icon.
        /// </summary>
        private Cursor GetCursor(Bitmap bmp, Point focalPoint)
        {
            IntPtr ptr = bmp.GetHicon();
            IconInfo tmp = new IconInfo();
            UnManagedMethodWrapper.GetIconInfo(ptr, ref tmp);
            tmp.xHotspot = focalPoint.X;
            tmp.yHotspot = focalPoint.Y;
            tmp.fIcon = false;
            ptr = UnManagedMethodWrapper.CreateIconIndirect(ref tmp);

            return new Cursor(ptr);
        }
        private Bitmap GetBitmapCircularProgression(double step, double count)
        {
            Bitmap bmp = new Bitmap(32, 32);
            Graphics g = Graphics.FromImage(bmp);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Handlers draw on this Graphics, which wraps the fresh bitmap and is disposed once
            // drawing ends, so they must finish inside the event call.
            var e = new CursorPaintEventArgs() { Graphics = g, Handled = false, Max = this.Max, Value = this.Current };
            this.OnCustomDrawCursorEvent(e);

            if (!e.Handled)
                e.DrawDefault();

            g.Dispose();
            return bmp;
        }
        private void OnCustomDrawCursorEvent(CursorPaintEventArgs e)
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list even if a subscriber is removed in between.
            var h = CustomDrawCursorEvent;
            if (h != null)
                h(this, e);
        }

        private void SetProgressCircularCursor(Bitmap prog)
        {
            // (16, 16) is the centre of the 32x32 bitmap, so the pointer's click position sits in
            // the middle of the ring.
            SetCursor(GetCursor(prog, new Point(16, 16)));
            prog.Dispose();

            Cursor.Current = CurrentCursor;
        }

        private double _Current = 0;
        public double Current
        {
            get { return _Current; }
            set { _Current = value; }
        }

        private Cursor _Cursor = null;
        public Cursor CurrentCursor
        {
            get { return _Cursor; }
        }
        private void SetCursor(Cursor cursor)
        {
            _Cursor = cursor;
        }

        private double _Max = 0;
        public double Max
        {
            get { return _Max; }
            set { _Max = value; }
        }
        public void End()
        {
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// True while any non-default cursor is current, including one set by other code.
        /// </summary>
        public bool Etat()
        {
            if (Cursor.Current == Cursors.Default)
                return false;

            return true;
        }
        public IProgressCursor IncrementTo(double value)
        {
            // Caps upward only: with Max 100, a value of 150 stores 100; values below zero are
            // stored as given.
            if (value > Max)
                value = Max;

            Current = value;
            SetProgressCircularCursor(GetBitmapCircularProgression(Current, Max));

            return this;
        }
        public IProgressCursor IncrementWith(double value)
        {
            // The step shrinks so the sum lands on Max: with Current 80 and Max 100, a step of 30
            // becomes 20, leaving Current at 100.
            if (value + Current > Max)
                value = Max - Current;

            Current = Current + value;
            SetProgressCircularCursor(GetBitmapCircularProgression(Current, Max));

            return this;
        }

        /// <summary>
        /// Starts with a slate-gray border pen and a lime-green fill brush, which a handler may
        /// replace before calling DrawDefault.
        /// </summary>
        public class CursorPaintEventArgs : EventArgs
        {
            public CursorPaintEventArgs()
            {
                this.BorderPen = new Pen(Color.LightSlateGray);
                this.FillPen = new SolidBrush(Color.LimeGreen);
            }

            private Graphics _Graphics;
            public Graphics Graphics
            {
                get { return _Graphics; }
                set { _Graphics = value; }
            }

            private Pen _BorderPen;
            public Pen BorderPen
            {
                get { return _BorderPen; }
                set { _BorderPen = value; }
            }

            private Brush _FillPen;
            public Brush FillPen
            {
                get { return _FillPen; }
                set { _FillPen = value; }
            }

            private double _Value;
            public double Value
            {
                get { return _Value; }
                set { _Value = value; }
            }

            private double _Max;
            public double Max
            {
                get { return _Max; }
                set { _Max = value; }
            }

            private bool _Handled;
            public bool Handled
            {
                get { return _Handled; }
                set { _Handled = value; }
            }

            public void DrawDefault()
            {
                int width = (int)this.Graphics.VisibleClipBounds.Width, height = (int)this.Graphics.VisibleClipBounds.Height;
                int m_offset = 2;
                // On the 32x32 bitmap: m_offset 2, k_offset (int)6.04 = 6, outer ring at (2,2)
                // sized 28x28, inner disc at (8,8) sized (16-8)*2 = 16x16.
                int k_offset = (int)(width * 0.1887);
                int border = width - m_offset * 2, border2 = height - m_offset * 2;

                Size size = new Size(border, border2);
                Size size2 = new Size((width / 2 - (m_offset + k_offset)) * 2, (width / 2 - (m_offset + k_offset)) * 2);
                Point point = new Point(m_offset, m_offset), point2 = new Point(point.X + k_offset, point.Y + k_offset);

                Rectangle rect = new Rectangle(point, size), rect2 = new Rectangle(point2, size2);

                // A host sets Max before it advances the cursor; until then the ring stays empty.
                double ratio = this.Max > 0 ? this.Value / this.Max : 0;
                // With Value 25 and Max 100, the ratio is 0.25, so the pie sweeps 90 degrees
                // clockwise from three o'clock and the label reads "25 %".
                int angleProgression = (int)(ratio * 360);

                Font font = new Font(SystemFonts.DefaultFont.FontFamily, 7, FontStyle.Regular);
                string text = String.Format("{0} %", (int)(ratio * 100));
                SizeF textSize = Graphics.MeasureString(text, font);
                // Centres the measured label inside the inner disc.
                PointF textLocation = new PointF((point2.X + (size2.Width - textSize.Width) / 2), (point2.Y + (size2.Height - textSize.Height) / 2));

                // Clearing to transparent leaves the corners outside the ring see-through in the
                // cursor.
                Graphics.Clear(Color.Transparent);

                Graphics.DrawEllipse(BorderPen, rect);
                Graphics.FillPie(FillPen, rect, 0, angleProgression);

                // The white disc covers the pie's centre, so the fill shows only as a ring around
                // the label.
                Graphics.FillEllipse(Brushes.White, rect2);
                Graphics.DrawEllipse(BorderPen, rect2);

                Graphics.DrawString(text, font, FillPen, textLocation);
                font.Dispose();
            }
        }
    }
}
