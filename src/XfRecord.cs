/*
 * Reads nine consecutive 16-bit fields of a format record at even offsets 0 through 16, one field
 * per method.
 */
using Mylibrary.Excel;

sealed partial class XfRecord : BiffRecordBase
{
	/// <summary>
	/// Create a new XfRecord.
	/// </summary>
	internal XfRecord(byte[] raw, uint pos, ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}
	public ushort ReadParentStyle()
	{
		return ReadUInt16 (0);
	}
	public ushort ReadFontId()
	{
		return ReadUInt16 (2);
	}
	public ushort ReadFormatId()
	{
		return ReadUInt16 (4);
	}
	public ushort ReadAlignment()
	{
		return ReadUInt16 (6);
	}
	public XfKind ReadXfKind()
	{
		// The cast keeps any raw value, including values that XfKind does not name.
		return (XfKind)ReadUInt16 (8);
	}
	public ushort ReadIndentLevel()
	{
		return ReadUInt16 (10);
	}
	public ushort ReadBorderId()
	{
		return ReadUInt16 (12);
	}
	public ushort ReadFillId()
	{
		return ReadUInt16 (14);
	}
	public ushort ReadProtection()
	{
		return ReadUInt16 (16);
	}
}
