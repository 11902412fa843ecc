using System;
using Mylibrary.Excel;

/// <summary>
/// Cell record holding an RK value.
/// </summary>
sealed class RkNumberRecord : CellRecordBase
{
	/// <summary>
	/// Create a new RkRecord.
	/// </summary>
	internal RkNumberRecord(byte[] raw, uint pos, ExcelBinaryReader owner) : base(raw, pos, owner)
	{
	}

	/// <summary>
	/// Get the rk value of the cell.
	/// </summary>
	public double ReadRkValue()
	{
		return DecodeRkValue (ReadUInt32(6));
	}
	/// <summary>
	/// Convert the rk value to value.
	/// </summary>
	/// <param name="rk">RK value.</param>
	/// <returns>Actual value.</returns>
	public static double DecodeRkValue(uint rk)
	{
		double val;
		// When bit 1 is set, the upper 30 bits are a signed integer, sign-extended by setting the
		// top two bits. 0x0000000A gives 2.
		if ((rk & 2) == 2)
		{
			uint value1 = (rk >> 2);
			int value2 = ((rk & 0x80000000) != 0) ? unchecked((int)0xC0000000) : 0;
			val = (int)(value1 | value2);
		}
		else
		{
			// Otherwise the upper 30 bits become the high half of a double whose low bits are
			// zero.
			val = NumberHelper.Int64BitsToDouble((long)(rk & 0xfffffffc) << 32);
		}
		// Bit 0 divides by 100: 0x0000000B gives 2 / 100 = 0.02.
		if ((rk & 1) == 1)
		{
			val /= 100.0;
		}
		return val;
	}

}
