/*
 * Holds one colour in two forms, RGB channels from 0 to 255 and HSV with hue in degrees and
 * saturation and brightness as percentages, and converts between them. Building from a Color fills
 * the channels and derives HSV through ColorMax, ColorMin and the three Get methods. Building from
 * four ints fills HSV and derives the channels through GetColor. The two forms are brought into
 * step only in the constructors and in GetColor, so after changing HSV values a caller must call
 * GetColor to refresh the channels. ColorMax and ColorMin leave their results in shared fields
 * that the Get methods read straight after calling them.
 */
#define LOCALIZE
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using System.Data.SqlClient;
using System.Security;
using System.Security.Cryptography;

namespace MyLibrary
{
    public class MBColor
    {

        /// <summary>
        /// Labels the channel that ColorMax picks as largest.
        /// </summary>
        public enum MB_Color
        {
            RED = 0,
            GREEN = 1,
            BLUE = 2,
            NONE = 3
        }
        /// <summary>
        /// Set only by ColorMax; until it runs, this holds RED, the enum's zero value.
        /// </summary>
        private MB_Color dominantColor;

        /// <summary>
        /// maxValue and minValue are scratch results of ColorMax and ColorMin, valid only right
        /// after those calls.
        /// </summary>
        private int alpha = 0,
            red = 0,
            green = 0,
            blue = 0,
            hue = 0,
            saturation = 0,
            brightness = 0,
            maxValue = 0,
            minValue = 0;
        
        /// <summary>
        /// The channels are copied before UpdateHsv because it derives hue, saturation and
        /// brightness from them.
        /// </summary>
        public MBColor(Color color)
        {
            red = color.R;
            green = color.G;
            blue = color.B;
            alpha = color.A;
            UpdateHsv();
        }
        
        /// <summary>
        /// The fields are written directly, so nothing is clamped here. r, g and b are stored as
        /// hue, saturation and brightness. GetColor is called only to fill the channels, and the
        /// Color it returns is dropped.
        /// </summary>
        public MBColor(int a, int r, int g, int b)
        {
            hue = (int)r;
            saturation = (int)g;
            brightness = (int)b;
            alpha = (int)a;
            GetColor();
        }
        public int Alpha
        {
            get
            {
                return alpha;
            }
            set
            {
                // Only the upper bound is enforced. A negative value is stored as given, and
                // Color.FromArgb in GetColor throws ArgumentException on it.
                alpha = Math.Min(value, 255);
            }
        }
        public int Red
        {
            get
            {
                return red;
            }
            set
            {
                // Same upper-only cap as Alpha; GetColor writes the channels through these
                // setters.
                red = Math.Min(value, 255);
            }
        }
        public int Green
        {
            get
            {
                return green;
            }
            set
            {
                green = Math.Min(value, 255);
            }
        }
        public int Blue
        {
            get
            {
                return blue;
            }
            set
            {
                blue = Math.Min(value, 255);
            }
        }

        /// <summary>
        /// Brightness sets the top channel, and saturation sets how far the lowest channel sits
        /// below it. Hue picks a 60-degree sector that decides which channel is top, which is
        /// lowest and which one ramps between them. The channel fields are overwritten as a side
        /// effect.
        /// </summary>
        public Color GetColor()
        {
            int f = 0;
            double g = 0,
                h = 0;
            g = 0;
            f = 0;
            // g and h are saturation and brightness as fractions of 1.
            g = Convert.ToSingle(saturation / 100f);
            h = Convert.ToSingle(brightness / 100f);
            Color result;
            // Gray example: brightness 50 gives 255 * 0.5 = 127.5, truncated to 127 on all three
            // channels.
            if (saturation == 0)
            {
                // A gray result keeps alpha, as the coloured one does.
                f = (int)(255 * h);
                red = green = blue = f;
                result = Color.FromArgb(alpha, red, green, blue);
            }
            else
            {
                // f is the lowest channel. Example with hue 30, saturation 50, brightness 100: f =
                // (int)127.5 = 127, sector 0, Red 255, Green (255 - 127) * 0.5 + 127 = 191, Blue
                // 127.
                f = (int)(255 * (1 - g) * h);
                // Sector index; hues 0 to 359 map to 0 to 5.
                int e = (int)(hue / 60f);
                switch (e)
                {
                    case 0:
                        Red = (int)(255 * h);
                        // In sector 0 Hue is below 60, so Hue / 60f equals the Hue % 60 fraction
                        // that the other cases use.
                        Green = (int)((255 * h - f) * (Hue / 60f) + f);
                        Blue = f;
                        break;
                    case 1:
                        Red = (int)((255 * h - f) * (1f - (Hue % 60) / 60f) + f);
                        Green = (int)(255 * h);
                        Blue = f;
                        break;
                    case 2:
                        Red = f;
                        Green = (int)(255 * h);
                        Blue = (int)((255 * h - f) * ((Hue % 60) / 60f) + f);
                        break;
                    case 3:
                        Red = f;
                        Green = (int)((255 * h - f) * (1f - (Hue % 60) / 60f) + f);
                        Blue = (int)(255 * h);
                        break;
                    case 4:
                        Red = (int)((255 * h - f) * ((Hue % 60) / 60f) + f);
                        Green = f;
                        Blue = (int)(255 * h);
                        break;
                    case 5:
                        Red = (int)(255 * h);
                        Green = f;
                        Blue = (int)((255 * h - f) * (1f - (Hue % 60) / 60f) + f);
                        break;
                }
                result = Color.FromArgb(alpha, red, green, blue);
            }
            return result;
        }
        public int Hue
        {
            get
            {
                return hue;
            }
            set
            {
                // The cap of 359 keeps the sector index in GetColor at 5 or below.
                hue = Math.Min(value, 359);
                // After the cap, negatives are raised to 0; the getter returns the field that was
                // just capped.
                hue = Math.Max(Hue, 0);
            }
        }
        public int Saturation
        {
            get
            {
                return saturation;
            }
            set
            {
                // Kept within the 0 to 100 range, which GetColor divides by 100.
                saturation = Math.Min(value, 100);
                saturation = Math.Max(Saturation, 0);
            }
        }
        public int Brightness
        {
            get
            {
                return brightness;
            }
            set
            {
                brightness = Math.Min(value, 100);
                brightness = Math.Max(Brightness, 0);
            }
        }

        /// <summary>
        /// Writes the fields directly, so the setters' clamps do not apply, and GetHue can yield
        /// values above 359.
        /// </summary>
        private void UpdateHsv()
        {
            // Each Get call reruns ColorMax and ColorMin on the current channels, so the order of
            // these three calls does not change the results.
            hue = GetHue();
            saturation = GetSaturation();
            brightness = GetBrightness();
        }

        /// <summary>
        /// On ties, red equal to blue resolves to red. Red equal to green falls to the else
        /// branches and resolves to green, or to blue if blue is larger.
        /// </summary>
        public void ColorMax()
        {
            if (red > green)
            {
                if (red < blue)
                {
                    maxValue = blue;
                    dominantColor = MB_Color.BLUE;
                }
                else
                {
                    maxValue = red;
                    dominantColor = MB_Color.RED;
                }
            }
            else if (green < blue)
            {
                maxValue = blue;
                dominantColor = MB_Color.BLUE;
            }
            else
            {
                maxValue = green;
                dominantColor = MB_Color.GREEN;
            }
        }
        /// <summary>
        /// Mirrors ColorMax for the smallest channel but does not record which channel it is.
        /// </summary>
        public void ColorMin()
        {
            if (red < green)
            {
                if (red > blue)
                {
                    minValue = blue;
                }
                else
                {
                    minValue = red;
                }
            }
            else if (green > blue)
            {
                minValue = blue;
            }
            else
            {
                minValue = green;
            }
        }

        public int GetBrightness()
        {
            ColorMax();
            // Integer division truncates: a top channel of 191 gives 19100 / 255 = 74.
            int result = (int)(100 * maxValue / 255);
            return result;
        }

        public int GetSaturation()
        {
            ColorMax();
            ColorMin();
            double num;
            int result;

            // When all channels are equal, black included, saturation is 0, which also keeps a
            // zero maxValue out of the division.
            if (dominantColor == MB_Color.NONE)
                result = 0;
            else if (maxValue != minValue)
            {
                // Computes (1 - min / max) * 100 in decimal. Convert.ToUInt16 rounds to the
                // nearest integer, with ties to even. Example with max 255 and min 127: 50.196
                // becomes 50.
                num = (double)Decimal.Divide(minValue, maxValue);
                num = (double)Decimal.Subtract(1, (decimal)num);
                num = (double)Decimal.Multiply((decimal)num, 100);
                result = Convert.ToUInt16(num);
            }
            else
                result = 0;
            return result;
        }

        /// <summary>
        /// The dominant channel fixes the base angle: red 0, green 120, blue 240. It is offset by
        /// 60 times the difference of the other two channels over max minus min. Example (255, 191,
        /// 127): red is dominant, 60 * 64 / 128 = 30.
        /// </summary>
        public ushort GetHue()
        {
            ColorMax();
            ColorMin();
            decimal val;
            ushort result;
            if (maxValue == minValue)
                result = 0;
            else if (dominantColor == MB_Color.RED)
            {
                if (Green >= Blue)
                {
                    val = Decimal.Divide(Green - Blue, maxValue - minValue);
                    result = Convert.ToUInt16(60 * val);
                }
                else
                {
                    val = Decimal.Divide(Blue - Green, maxValue - minValue);
                    val = 60 * val;
                    // Channels (255, 0, 1) give 360 - 0.235 = 359.76, which rounds to 360.
                    result = Convert.ToUInt16(360 - val);
                }

            }
            else if (dominantColor == MB_Color.GREEN)
            {
                if (Blue >= Red)
                {
                    val = Decimal.Divide(Blue - Red, maxValue - minValue);
                    val = 60 * val;
                    result = Convert.ToUInt16(120 + val);
                }
                else
                {
                    val = Decimal.Divide(Red - Blue, maxValue - minValue);
                    val = 60 * val;
                    result = Convert.ToUInt16(120 - val);
                }
            }
            else if (dominantColor == MB_Color.BLUE)
            {
                if (Red >= Green)
                {
                    val = Decimal.Divide(Red - Green, maxValue - minValue);
                    val = 60 * val;
                    result = Convert.ToUInt16(240 + val);
                }
                else
                {
                    val = Decimal.Divide(Green - Red, maxValue - minValue);
                    val = 60 * val;
                    result = Convert.ToUInt16(240 - val);
                }
            }
            else
                result = 0;
            return result;
        }
        /// <summary>
        /// The value goes through the Brightness setter, so it is clamped to 0 to 100. The channels
        /// are not recomputed until GetColor runs.
        /// </summary>
        public void SetBrightness(int val)
        {
            Brightness = val;
        }
    }
	
}
