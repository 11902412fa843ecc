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
			int val = string.Format(CultureInfo.InvariantCulture, ResourceStrings.wg(-1029307917), int.MaxValue).Length - 1;
			return val;
		}
	}

	public string ValidCharacters {
		get {
			string val = (ResourceStrings.wg(-1029307961));
			return val;
		}
	}

	public Size MeasureDigitSize(Graphics dc, Font font, CharacterCasing preferedCase) {
		bool flag52;
		char c;
		Size val = new Size (0, 0);
		c = '0';
		while (c <= '9')
		{
			Size size = TextRenderer.MeasureText (dc, new string (c, 10), font, new Size (0, 0), flags);
			size.Width = (int)Math.Ceiling (size.Width / 10.0);
			flag52 = size.Width <= val.Width;
			if (!flag52)
			{
				val.Width = size.Width;
			}
			flag52 = size.Height <= val.Height;
			if (!flag52)
			{
				val.Height = size.Height;
			}
			c += (char)1;
		}
		Size val120;
		val120 = val;
		return val120;
	}

	public bool IsDigitKey(KeyEventArgs keyEventArgs) {
		bool val;
		bool flag52 = keyEventArgs.KeyCode >= Keys.NumPad0 && keyEventArgs.KeyCode <= Keys.NumPad9;
		if (!flag52)
		{
			flag52 = keyEventArgs.KeyCode >= Keys.D0 && keyEventArgs.KeyCode <= Keys.D9;
		}
		val = flag52;
		return val;
	}

	public int ClampToDigits(int number) {
		int num = 0;
		number = Math.Min (number, MaxDigits);
		var x_19 = new string ('9', number);
		int result;
		bool flag52 = !int.TryParse(x_19, NumberStyles.Integer, CultureInfo.InvariantCulture, out num);
		if (!flag52)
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
		int num,val120;
		bool flag52 = text == null;
		if (!flag52)
		{
			num = 0;
			flag52 = !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out num);
			if (!flag52)
			{
				val120 = num;
			}
			else
			{
				val120 = 0;
			}
		}
		else
		{
			val120 = 0;
		};
		return val120;
	}

	public string FormatValue(int a, CharacterCasing b) {
		string value = a.ToString (CultureInfo.InvariantCulture);
		return value;
	}

}
