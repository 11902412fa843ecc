using System.Collections.Generic;

sealed class SharedStringTable : BiffRecordBase
{
	private readonly List<string> strings;
	private readonly List<uint> offsets = new List<uint> ();
	private uint size;

	internal SharedStringTable(byte[] raw, uint pos, Mylibrary.Excel.ExcelBinaryReader owner) : base(raw, pos, owner)
	{
		size = ReadDataSize();
		strings = new List<string>();
	}

	public uint ReadTotalRefs()
	{
		uint val = ReadUInt32 (0);
		return val;
	}

	public uint ReadUniqueCount()
	{
		uint val = ReadUInt32 (4);
		return val;
	}

	public string GetString(uint t)
	{
		string val120;
		bool flag52 = t < strings.Count;
		if (!flag52)
		{
			val120 = string.Empty;
		}
		else
		{
			val120 = strings [(int)t];
		};
		return val120;
	}

	/// <summary>
	/// Add a record to string table.
	/// </summary>
	/// <param name="record">The record to add.</param>
	public void AppendEntry(RecordWriter record)
	{
		offsets.Add ((uint)record.Offset());
		size += (uint)record.Length();
	}
}
