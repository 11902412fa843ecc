/*
 * Holds a shared-string record's header counts and a string list. GetString returns an empty
 * string for any index past the list. AppendEntry records each added record's offset and grows
 * size by its length.
 */
using System.Collections.Generic;

sealed class SharedStringTable : BiffRecordBase
{
	private readonly List<string> strings;
	private readonly List<uint> offsets = new List<uint> ();
	private uint size;

	internal SharedStringTable(byte[] raw, uint pos, Mylibrary.Excel.ExcelBinaryReader owner) : base(raw, pos, owner)
	{
		// Size starts at the record's own data size, and appended lengths are added on top.
		size = ReadDataSize();
		strings = new List<string>();
	}

	public uint ReadTotalRefs()
	{
		return ReadUInt32 (0);
	}

	public uint ReadUniqueCount()
	{
		return ReadUInt32 (4);
	}

	public string GetString(uint index)
	{
		string val;
		if (index >= strings.Count)
		{
			val = string.Empty;
		}
		else
		{
			val = strings [(int)index];
		}
		return val;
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
