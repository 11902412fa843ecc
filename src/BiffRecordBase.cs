using System;
using System.IO;
using System.Text;

namespace Mylibrary.Excel
{
	/// <summary>
	/// The reader whose workbook the records come from.
	/// </summary>
	internal sealed class ExcelBinaryReader
	{
	}
}

/// <summary>
/// A spreadsheet (BIFF) record in a raw buffer: a 2-byte record id and a 2-byte data size, then the
/// data, read little-endian at offsets from the start of the data.
/// </summary>
abstract class BiffRecordBase
{
	/// <summary>The raw buffer.</summary>
	protected readonly byte[] buffer;
	/// <summary>The offset of the record's data in the raw buffer.</summary>
	protected readonly int dataOffset;
	protected readonly Mylibrary.Excel.ExcelBinaryReader owner;

	protected BiffRecordBase(byte[] raw, uint pos, Mylibrary.Excel.ExcelBinaryReader owner)
	{
		buffer = raw;
		dataOffset = (int)pos + 4;
		this.owner = owner;
	}

	/// <summary>The record id.</summary>
	protected RecordType ReadRecordType() { return (RecordType)BitConverter.ToUInt16(buffer, dataOffset - 4); }

	/// <summary>The size of the record's data.</summary>
	protected ushort ReadDataSize() { return BitConverter.ToUInt16(buffer, dataOffset - 2); }

	protected byte ReadByte(int offset) { return buffer[dataOffset + offset]; }

	protected byte[] ReadBytes(int offset, int count)
	{
		var bytes = new byte[count];
		Buffer.BlockCopy(buffer, dataOffset + offset, bytes, 0, count);
		return bytes;
	}

	protected ushort ReadUInt16(int offset) { return BitConverter.ToUInt16(buffer, dataOffset + offset); }

	protected uint ReadUInt32(int offset) { return BitConverter.ToUInt32(buffer, dataOffset + offset); }
}

/// <summary>
/// A record of one cell: row, column and format index come first in its data.
/// </summary>
abstract class CellRecordBase : BiffRecordBase
{
	protected CellRecordBase(byte[] raw, uint pos, Mylibrary.Excel.ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}
}

enum RecordType : ushort
{
	FormatV23 = 0x1E,
	Format = 0x41E
}

/// <summary>An index into the workbook's external sheet references.</summary>
enum ExternSheetRef : ushort
{
}

/// <summary>The type and protection bits of an extended format record.</summary>
enum XfKind : ushort
{
}

static class NumberHelper
{
	/// <summary>Whether the encoding writes one byte a character.</summary>
	public static bool IsSingleByte(Encoding encoding) { return encoding.IsSingleByte; }

	/// <summary>The double whose bits these are.</summary>
	public static double Int64BitsToDouble(long bits) { return BitConverter.Int64BitsToDouble(bits); }
}

static class ExcelVersion
{
	/// <summary>Excel 97 and later write BIFF8, the version the readers expect.</summary>
	public static bool isV8() { return true; }
}

/// <summary>
/// A record written to the workbook stream: where it starts and how long it is.
/// </summary>
sealed class RecordWriter
{
	private readonly long offset;
	private readonly int length;

	public RecordWriter(long offset, int length)
	{
		this.offset = offset;
		this.length = length;
	}

	public long Offset() { return offset; }
	public int Length() { return length; }
}

/// <summary>
/// The compound file that holds the workbook: its sector size and its stream.
/// </summary>
sealed class WorkbookStream
{
	private readonly Stream stream;
	private readonly int sectorSize;

	public WorkbookStream(Stream stream, int sectorSize)
	{
		this.stream = stream;
		this.sectorSize = sectorSize;
	}

	public int SectorSize() { return sectorSize; }
	public Stream GetStream() { return stream; }
}

/// <summary>The owner of the stream cache that a sector index reads through.</summary>
sealed class StreamCacheOwner
{
}
