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
		ushort val = ReadUInt16 (0);
		return val;
	}
	public ExternSheetRef ReadSheetReference()
	{
		ExternSheetRef val = (ExternSheetRef)ReadUInt16 (2);
		return val;
	}
	public ushort ReadOptionalFlags()
	{
		ushort val120;
		bool flag52 = ReadDataSize() >= 6;
		if (!flag52)
		{
			val120 = 0;
		}
		else
		{
			val120 = ReadUInt16 (4);
		};
		return val120;
	}
	public ushort ReadOptionalMask()
	{
		ushort val120;
		bool flag52 = ReadDataSize() >= 8;
		if (!flag52)
		{
			val120 = 0;
		}
		else
		{
			val120 = ReadUInt16 (6);
		};
		return val120;
	}
	public uint ReadOptionalCount()
	{
		uint val120;
		bool flag52 = ReadDataSize() >= 12;
		if (!flag52)
		{
			val120 = 0;
		}
		else
		{
			val120 = ReadUInt32 (8);
		};
		return val120;
	}
	public uint ReadOptionalOffset()
	{
		uint val120;
		bool flag52 = ReadDataSize() >= 16;
		if (!flag52)
		{
			val120 = 0u;
		}
		else
		{
			val120 = ReadUInt32 (12);
		};
		return val120;
	}
}
