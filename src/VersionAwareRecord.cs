/*
 * Reads cell fields at offsets that depend on IsBiff8, which defaults to true. The narrower
 * layout, with 16-bit row and column at offsets 0 and 2, needs IsBiff8 set false first.
 */
using Mylibrary.Excel;

sealed class VersionAwareRecord : BiffRecordBase
{
	bool isBiff8 = true;

	internal VersionAwareRecord(byte[] raw, uint pos, ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}
	public bool IsBiff8()
	{
		return isBiff8;
	}
	public void IsBiff8 (bool value)
	{
		isBiff8 = value;
	}
	/// <summary>
	/// Get the row index.
	/// </summary>
	public uint ReadRowIndex()
	{
		uint val;
		if (!isBiff8)
		{
			val = ReadUInt16 (0);
		}
		else
		{
			val = ReadUInt32 (0);
		}
		return val;
	}
	/// <summary>
	/// Get the column index.
	/// </summary>
	public uint ReadColumnIndex()
	{
		uint val;
		if (!isBiff8)
		{
			val = ReadUInt16 (2);
		}
		else
		{
			val = ReadUInt32 (4);
		}
		return val;
	}
	public ushort ReadFontIndex()
	{
		ushort val;
		if (!isBiff8)
		{
			val = ReadUInt16 (4);
		}
		else
		{
			val = ReadUInt16 (8);
		}
		return val;
	}

	public ushort ReadFormatIndex()
	{
		ushort val;
		if (!isBiff8)
		{
			val = ReadUInt16 (6);
		}
		else
		{
			// This takes the high byte of the 16-bit value at offset 9 and adds one, so 0x0500
			// gives 6.
			val = (ushort)((ReadUInt16 (9) >> 8) + 1);
		}
		return val;
	}

}
