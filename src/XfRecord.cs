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
		ushort val = dqs (0);
		return val;
	}
	public ushort ReadFontId()
	{
		ushort val = dqs (2);
		return val;
	}
	public ushort ReadFormatId()
	{
		ushort val = dqs (4);
		return val;
	}
	public ushort ReadAlignment()
	{
		ushort val = dqs (6);
		return val;
	}
	public XfKind ReadXfKind()
	{
		XfKind val = (XfKind)dqs (8);
		return val;
	}
	public ushort ReadIndentLevel()
	{
		ushort val = dqs (10);
		return val;
	}
	public ushort ReadBorderId()
	{
		ushort val = dqs (12);
		return val;
	}
	public ushort ReadFillId()
	{
		ushort val = dqs (14);
		return val;
	}
	public ushort ReadProtection()
	{
		ushort val = dqs (16);
		return val;
	}
}
