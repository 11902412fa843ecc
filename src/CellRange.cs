using System;

/// <summary>
/// Range of cells, delimited like "A1:C5".
/// </summary>
sealed class CellRange
{
	private int firstRow;
	private int lastRow;
	private int firstColumn;
	private int lastColumn;

	/// <summary>
	/// Create a range from string like "A1:C5".
	/// </summary>
	/// <param name="range">The string to parse.</param>
	public CellRange(string range)
	{
		this.ParseRange(range);
	}

	/// <summary>
	/// Create a range from the first cell to the row and col specified.
	/// </summary>
	/// <param name="row">The row index.</param>
	/// <param name="col">The column index.</param>
	public CellRange(int row, int col)
	{
		// Rows and columns are 1-based, so this spans from the top-left cell to (row, col).
		this.FirstRow(1);
		this.LastRow(row);
		this.FirstColumn(1);
		this.LastColumn(col);
	}
	/// <summary>
	/// Get the position where the range starts(row).
	/// </summary>
	public int FirstRow()
	{
		return firstRow;
	}
	public void FirstRow (int value)
	{
		firstRow = value;
	}
	/// <summary>
	/// Get the position where the range ends(row).
	/// </summary>
	public int LastRow()
	{
		return lastRow;
	}
	public void LastRow (int value)
	{
		lastRow = value;
	}
	/// <summary>
	/// Get the position where the range starts(column).
	/// </summary>
	public int FirstColumn()
	{
		return firstColumn;
	}
	public void FirstColumn (int value)
	{
		firstColumn = value;
	}
	/// <summary>
	/// Get the position where the range ends(column).
	/// </summary>
	public int LastColumn()
	{
		return lastColumn;
	}
	public void LastColumn (int value)
	{
		lastColumn = value;
	}
	/// <summary>
	/// Parse range string like "A1" or "A1:C5" etc.
	/// </summary>
	/// <param name="range">String to be parsed.</param>
	public void ParseRange(string range)
	{
		string text = range;
		string[] strArray = text.Split(':');
		// Only the first two ':' parts are used. Any further parts are ignored.
		ParseCellReference(strArray [0], out int col, out int row);
		FirstColumn(col);
		this.FirstRow(row);
		// single is true when a second part exists. Without one, the range is a single cell.
		bool single = !(strArray.Length == 1);
		if (!single)
		{
			LastColumn(FirstColumn());
			LastRow(this.FirstRow());
		}
		else
		{
			ParseCellReference(strArray [1], out int endCol, out int endRow);
			LastColumn(endCol);
			LastRow(endRow);
		}
	}

	/// <summary>
	/// Parse position string.
	/// </summary>
	/// <param name="range">The string to be parsed.(eg.A1)</param>
	/// <param name="col">Column of the range.Letters will be converted to index.</param>
	/// <param name="row">Row of the range.Output as it is.</param>
	public static void ParseCellReference(string range, out int col, out int row)
	{
		int index = 0;
		col = 0;
		// At least one row digit must follow the letters. An empty string throws here.
		int[] letters = new int [range.Length - 1];
		while (index < range.Length)
		{
			if (char.IsDigit(range [index]))
				break;
			// Letters are expected in upper case: 'A' is 1 through 'Z' is 26.
			letters [index] = (int)range [index] - 64;
			index = index + 1;
		}
		int i = 0;
		while (i < index)
		{
			// Base 26 with no zero digit: "AB" gives 1*26 + 2 = 28.
			col = col + (int)(letters [i] * (Math.Pow(26, index - i - 1)));
			i = i + 1;
		}
		// The row is taken as written, without conversion. int.Parse throws on a missing or
		// non-numeric row.
		row = int.Parse(range.Substring (index));
	}

}
