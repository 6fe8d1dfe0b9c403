/*
 * Gives the next local time at hour:minute: today unless already passed, else tomorrow.
 */
using System;

namespace OKToWake
{
	public static class TimeCalc
	{
		public static DateTime NextTime (int hour, int minute)
		{
			DateTime wt;
			DateTime now = DateTime.Now;
			DateTime day = now.Date;
			wt = day.AddHours (hour).AddMinutes (minute);
			if (wt < now)
				wt = wt.AddDays (1);

			return wt;
		}
	}
}
