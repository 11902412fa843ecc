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
			bool flag52 = !(char.IsDigit(c) || c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z');
			if (!flag52)
			{
				builder.Append(char.ToUpper(c));
			}
		}
		string val = builder.ToString();
		return val;
	}

}
