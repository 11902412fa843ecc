using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MyLibrary
{
    /// <summary>
    /// A cursor that shows a progression between 0 and Max.
    /// </summary>
    public interface IProgressCursor
    {
        event EventHandler<MyProgressCursor.CursorPaintEventArgs> CustomDrawCursor;
        double Current { get; set; }
        double Max { get; set; }
        Cursor CurrentCursor { get; }
        void End();
        bool Etat();
        IProgressCursor IncrementTo(double value);
        IProgressCursor IncrementWith(double value);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct IconInfo
    {
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }

    /// <summary>
    /// The icon calls of user32, done with managed calls so that they also run where user32 is
    /// missing: the image stays with its handle, and the cursor is built in memory as a .cur file.
    /// </summary>
    public static class UnManagedMethodWrapper
    {
        private static readonly Dictionary<IntPtr, Bitmap> Images = new Dictionary<IntPtr, Bitmap>();
        private static readonly List<Cursor> Cursors = new List<Cursor>();

        /// <summary>Fills info with the icon's image (hbmColor) as an icon with no hotspot.</summary>
        public static bool GetIconInfo(IntPtr hIcon, ref IconInfo info)
        {
            Bitmap image = Icon.FromHandle(hIcon).ToBitmap();
            info.fIcon = true;
            info.xHotspot = image.Width / 2;
            info.yHotspot = image.Height / 2;
            info.hbmColor = info.hbmMask = hIcon;
            lock (Images) Images[hIcon] = image;
            return true;
        }

        /// <summary>A cursor (or icon when fIcon is set) made of info's image, with its hotspot; its handle.</summary>
        public static IntPtr CreateIconIndirect(ref IconInfo info)
        {
            Bitmap image;
            lock (Images)
            {
                image = Images[info.hbmColor];
                Images.Remove(info.hbmColor);
            }
            var data = new MemoryStream();
            var w = new BinaryWriter(data);
            int size = 40 + image.Width * image.Height * 4 + ((image.Width + 31) / 32) * 4 * image.Height;
            // ICONDIR and its one ICONDIRENTRY (type 2 is a cursor, whose planes and bit count
            // fields hold the hotspot)
            w.Write((short)0); w.Write((short)(info.fIcon ? 1 : 2)); w.Write((short)1);
            w.Write((byte)image.Width); w.Write((byte)image.Height); w.Write((byte)0); w.Write((byte)0);
            w.Write((short)(info.fIcon ? 1 : info.xHotspot)); w.Write((short)(info.fIcon ? 32 : info.yHotspot));
            w.Write(size); w.Write(22);
            // BITMAPINFOHEADER (height counts the colour and mask rows), 32-bit rows bottom up,
            // then an empty AND mask: the alpha channel gives the shape
            w.Write(40); w.Write(image.Width); w.Write(image.Height * 2); w.Write((short)1); w.Write((short)32);
            w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            for (int y = image.Height - 1; y >= 0; y--)
                for (int x = 0; x < image.Width; x++)
                    w.Write(image.GetPixel(x, y).ToArgb());
            w.Write(new byte[((image.Width + 31) / 32) * 4 * image.Height]);
            data.Position = 0;
            if (info.fIcon) return new Icon(data).Handle;
            var cursor = new Cursor(data);
            // The handle lives as long as its cursor: the last ones are kept.
            lock (Cursors)
            {
                Cursors.Add(cursor);
                if (Cursors.Count > 2) Cursors.RemoveAt(0);
            }
            return cursor.Handle;
        }
    }
}
