using System.Text;
using Mylibrary.Excel;

sealed class UnicodeStringRecord : CellRecordBase
{
	/// <summary>
	/// Create a new UnicodeStringRecord.
	/// </summary>
	/// <param name="raw">Raw data.</param>
	/// <param name="pos">Offset on raw data.</param>
	internal UnicodeStringRecord(byte[] raw, uint pos, ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}
	private Encoding encoding = System.Text.Encoding.Default;

	public Encoding Encoding()
	{
		Encoding val = encoding;
		return val;
	}
	public void Encoding (Encoding fe)
	{
		encoding = fe;
	}

	/// <summary>
	/// Get the length of the string.
	/// </summary>
	public ushort ReadCharacterCount()
	{
		ushort val = ReadUInt16 (6);
		return val;
	}
	/// <summary>
	/// Get the string.
	/// </summary>
	public string ReadText()
	{
		byte[] raw;
		bool flag52;
		flag52 = !ExcelVersion.isV8 ();
		if (!flag52)
		{
			raw = this.ReadBytes (9, this.ReadCharacterCount() * (NumberHelper.IsSingleByte(encoding) ? 1 : 2));
		}
		else
		{
			raw = this.ReadBytes (2, this.ReadCharacterCount() * (NumberHelper.IsSingleByte(encoding) ? 1 : 2));
		}
		string val170 = encoding.GetString (raw, 0, raw.Length);
		return val170;
	}
}
