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
		ushort val = ReadUInt16 (0);
		return val;
	}
	public ushort ReadFontId()
	{
		ushort val = ReadUInt16 (2);
		return val;
	}
	public ushort ReadFormatId()
	{
		ushort val = ReadUInt16 (4);
		return val;
	}
	public ushort ReadAlignment()
	{
		ushort val = ReadUInt16 (6);
		return val;
	}
	public XfKind ReadXfKind()
	{
		XfKind val = (XfKind)ReadUInt16 (8);
		return val;
	}
	public ushort ReadIndentLevel()
	{
		ushort val = ReadUInt16 (10);
		return val;
	}
	public ushort ReadBorderId()
	{
		ushort val = ReadUInt16 (12);
		return val;
	}
	public ushort ReadFillId()
	{
		ushort val = ReadUInt16 (14);
		return val;
	}
	public ushort ReadProtection()
	{
		ushort val = ReadUInt16 (16);
		return val;
	}
}
