/*
 * Reads an identifier and a sheet reference at fixed offsets. Each of four trailing fields is read
 * only when the data size covers its last byte, and reads as 0 otherwise.
 */
using Mylibrary.Excel;

sealed class ExtendedHeaderRecord : BiffRecordBase
{
	/// <summary>
	/// Create a new ExtendedHeaderRecord.
	/// </summary>
	/// <param name="raw">Raw data.</param>
	/// <param name="pos">Offset on raw data.</param>
	internal ExtendedHeaderRecord(byte[] raw, uint pos, ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}

	public ushort ReadIdentifier()
	{
		return ReadUInt16 (0);
	}
	public ExternSheetRef ReadSheetReference()
	{
		return (ExternSheetRef)ReadUInt16 (2);
	}
	public ushort ReadOptionalFlags()
	{
		ushort val;
		// A data size of 10 yields flags and mask, but the count reads as 0 because it needs bytes
		// 8 to 11.
		if (ReadDataSize() < 6)
		{
			val = 0;
		}
		else
		{
			val = ReadUInt16 (4);
		}
		return val;
	}
	public ushort ReadOptionalMask()
	{
		ushort val;
		if (ReadDataSize() < 8)
		{
			val = 0;
		}
		else
		{
			val = ReadUInt16 (6);
		}
		return val;
	}
	public uint ReadOptionalCount()
	{
		uint val;
		if (ReadDataSize() < 12)
		{
			val = 0;
		}
		else
		{
			val = ReadUInt32 (8);
		}
		return val;
	}
	public uint ReadOptionalOffset()
	{
		uint val;
		if (ReadDataSize() < 16)
		{
			val = 0u;
		}
		else
		{
			val = ReadUInt32 (12);
		}
		return val;
	}
}
