/*
 * Returns DefaultDate when it is set, otherwise the current local time.
 */
using System;

static class DateDefaults
{
	public static DateTime? DefaultDate = null;

	public static DateTime GetDateOrNow()
	{
		return DefaultDate ?? DateTime.Now;
	}
}
