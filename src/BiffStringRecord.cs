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
		bool flag52 = !(text == null);
		if (!flag52)
		{
			var type = ReadRecordType ();
			switch (type) {
			case RecordType.FormatV23:
				text = encoding.GetString (buffer, dataOffset + 1, this.ReadCharCount());
				break;
			case RecordType.Format:
				{
					index = dataOffset + 5;
					var flags = this.ReadByte (4);
					encoding = ((flags & 1) == 1) ? System.Text.Encoding.Unicode : System.Text.Encoding.Default;
					flag52 = !((flags & 4) == 4);
					if (!flag52)
					{
						index += 4;
					}
					flag52 = !((flags & 8) == 8);
					if (!flag52)
					{
						index += 2;
					}
					text = encoding.IsSingleByte ? encoding.GetString (buffer, index, this.ReadCharCount()) : encoding.GetString (buffer, index, this.ReadCharCount() * 2);
					break;
				}
			}
		};
		string val120 = text;
		return val120;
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
