/*
 * Decodes a string record's text from the raw buffer, with the byte layout chosen by record type.
 * ReadCharCount gives the character count that ReadText uses to size the byte span. ReadText keeps
 * its first result, so a later change of encoding has no effect on text already read.
 */
using System.Text;
using Mylibrary.Excel;

sealed class BiffStringRecord : BiffRecordBase
{
	/// <summary>
	/// Create a new BiffStringRecord.
	/// </summary>
	/// <param name="raw">Raw data.</param>
	/// <param name="pos">Offset on raw data.</param>
	internal BiffStringRecord(byte[] raw, uint pos, ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}
	/// <summary>
	/// FormatV23 records decode with this value, but reading a Format record replaces it with the
	/// encoding picked from the flags byte.
	/// </summary>
	private Encoding encoding = System.Text.Encoding.Default;

	public Encoding Encoding()
	{
		return encoding;
	}
	public void Encoding (Encoding value)
	{
		encoding = value;
	}

	string text = null;

	/// <summary>
	/// Get the length of string.
	/// </summary>
	public ushort ReadCharCount()
	{
		ushort val;
		RecordType type = ReadRecordType();
		if (type == RecordType.FormatV23)
		{
			val = this.ReadByte (0);
		}
		else
		{
			val = ReadUInt16(2);
		}
		return val;
	}
	/// <summary>
	/// Get the string of content.
	/// </summary>
	public string ReadText()
	{
		int index;
		if (text == null)
		{
			var type = ReadRecordType ();
			switch (type) {
			case RecordType.FormatV23:
				// With a count of 5, this decodes bytes dataOffset+1 through dataOffset+5.
				text = encoding.GetString (buffer, dataOffset + 1, this.ReadCharCount());
				break;
			case RecordType.Format:
				{
					index = dataOffset + 5;
					var flags = this.ReadByte (4);
					// Flag bit 1 picks UTF-16, and bits 4 and 8 skip 4 and 2 bytes ahead of the
					// text. Flags 0x0D start the text at dataOffset+11 and read twice the count in
					// bytes.
					encoding = ((flags & 1) == 1) ? System.Text.Encoding.Unicode : System.Text.Encoding.Default;
					if ((flags & 4) == 4)
					{
						index += 4;
					}
					if ((flags & 8) == 8)
					{
						index += 2;
					}
					text = encoding.IsSingleByte ? encoding.GetString (buffer, index, this.ReadCharCount()) : encoding.GetString (buffer, index, this.ReadCharCount() * 2);
					break;
				}
			}
		}
		// Any other record type leaves text null, so null is returned and decoding is retried on
		// every call.
		return text;
	}

	public ushort ReadShortLength()
	{
		ushort val;
		RecordType type = ReadRecordType();
		if (type == RecordType.FormatV23)
		{
			val = 0;
		}
		else
		{
			val = ReadUInt16 (0);
		}
		return val;
	}

}
