using Mylibrary.Excel;

sealed class SheetIndexRecord : CellRecordBase
{
	/// <summary>
	/// Create a new SheetIndexRecord.
	/// </summary>
	/// <param name="raw">Raw data.</param>
	/// <param name="pos">Offset on raw data.</param>
	internal SheetIndexRecord(byte[] raw, uint pos, ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}


	/// <summary>
	/// Get the sheet index.
	/// </summary>
	public uint ReadSheetIndex()
	{
		// A 16-bit value at data offset 6, widened to uint, so at most 65535.
		return ReadUInt16(6);
	}
}
