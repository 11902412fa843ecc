/*
 * Integer helpers for a text control: they measure the largest digit cell, recognize digit keys,
 * and parse and format with the invariant culture. ClampToDigits builds the largest all-nines
 * number for a digit count.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

sealed class NumericTextBox : TextControlBase
{
	private TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
	public NumericTextBox()
	{
	}

	public int MaxDigits {
		get {
			// MaxDigits depends on the format string loaded from ResourceStrings, so the cap used
			// by ClampToDigits follows that string.
			return string.Format(CultureInfo.InvariantCulture, ResourceStrings.wg(-1029307917), int.MaxValue).Length - 1;
		}
	}

	public string ValidCharacters {
		get {
			return ResourceStrings.wg(-1029307961);
		}
	}

	public Size MeasureDigitSize(Graphics dc, Font font, CharacterCasing preferedCase) {
		char c;
		Size val = new Size (0, 0);
		c = '0';
		while (c <= '9')
		{
			Size size = TextRenderer.MeasureText (dc, new string (c, 10), font, new Size (0, 0), flags);
			// Ten copies of a digit are measured and divided by ten, rounding up, so a 73-pixel
			// run gives 8.
			size.Width = (int)Math.Ceiling (size.Width / 10.0);
			if (size.Width > val.Width)
			{
				val.Width = size.Width;
			}
			if (size.Height > val.Height)
			{
				val.Height = size.Height;
			}
			c++;
		}
		return val;
	}

	public bool IsDigitKey(KeyEventArgs keyEventArgs) {
		return keyEventArgs.KeyCode >= Keys.NumPad0 && keyEventArgs.KeyCode <= Keys.NumPad9
			|| keyEventArgs.KeyCode >= Keys.D0 && keyEventArgs.KeyCode <= Keys.D9;
	}

	public int ClampToDigits(int number) {
		int num = 0;
		number = Math.Min (number, MaxDigits);
		var nines = new string ('9', number);
		int result;
		// A count of 3 gives 999 and a count of 0 gives 0. Ten nines overflow int, so TryParse
		// fails and 0 is returned.
		if (int.TryParse(nines, NumberStyles.Integer, CultureInfo.InvariantCulture, out num))
		{
			result = num;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	public int ParseValue(string text) {
		int num,result;
		if (text != null)
		{
			num = 0;
			// Null, non-numeric and overflowing text all give 0, the same result as "0".
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out num))
			{
				result = num;
			}
			else
			{
				result = 0;
			}
		}
		else
		{
			result = 0;
		}
		return result;
	}

	public string FormatValue(int value, CharacterCasing casing) {
		return value.ToString (CultureInfo.InvariantCulture);
	}

}
