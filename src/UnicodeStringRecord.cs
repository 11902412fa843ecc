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
		return encoding;
	}
	public void Encoding (Encoding value)
	{
		encoding = value;
	}

	/// <summary>
	/// Get the length of the string.
	/// </summary>
	public ushort ReadCharacterCount()
	{
		// The count is at offset 6 in both layouts. It counts characters, not bytes.
		return ReadUInt16 (6);
	}
	/// <summary>
	/// Get the string.
	/// </summary>
	public string ReadText()
	{
		byte[] raw;
		// The text starts at offset 9 for V8 and at 2 otherwise. Bytes are characters times 1 for
		// single-byte encodings and times 2 otherwise: 5 UTF-16 characters read 10 bytes.
		if (ExcelVersion.isV8 ())
		{
			raw = this.ReadBytes (9, this.ReadCharacterCount() * (NumberHelper.IsSingleByte(encoding) ? 1 : 2));
		}
		else
		{
			raw = this.ReadBytes (2, this.ReadCharacterCount() * (NumberHelper.IsSingleByte(encoding) ? 1 : 2));
		}
		return encoding.GetString (raw, 0, raw.Length);
	}
}
