using System;
using System.Text;

static class ColumnLabelNormalizer
{
	/// <summary>
	/// Keep only digits and Latin letters, in upper case.
	/// </summary>
	/// <param name="input">The string to be normalized.</param>
	/// <returns>The normalized string.</returns>
	public static string NormalizeLabel(string input)
	{
		StringBuilder builder = new StringBuilder();
		foreach (var c in input)
		{
			// Only ASCII letters and char.IsDigit digits are kept, so "a-1 b" becomes "A1B".
			// Non-ASCII decimal digits also pass.
			if (char.IsDigit(c) || c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z')
			{
				builder.Append(char.ToUpper(c));
			}
		}
		return builder.ToString();
	}

}
