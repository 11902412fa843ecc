using System;

static class DateDefaults
{
	public static DateTime? DefaultDate = null;

	public static DateTime GetDateOrNow()
	{
		DateTime val, val43 = DefaultDate ?? DateTime.Now;
		val = val43;
		return val;
	}
}
