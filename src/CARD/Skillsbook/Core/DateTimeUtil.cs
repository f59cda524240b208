/*
 * Static date helpers that reset the framework's cached current time and time zone by reflection,
 * build values from parts of other DateTime values, give English day-of-month suffixes, and
 * convert between DateTime and milliseconds since the Unix epoch.
 */
using System;
using System.Reflection;

namespace CARD.Skillsbook.Core
{
	public static class DateTimeUtil
	{
        /// <summary>
        /// Looks up a non-public static field named last_now on DateTime and sets it to
        /// Int64.MinValue. If the runtime has no such field, the method returns without effect.
        /// </summary>
        public static void ResetDateTimeCache()
        { 
            FieldInfo field = typeof(DateTime).GetField("last_now", BindingFlags.NonPublic | BindingFlags.Static);
            if (field == null)
                return;
            field.SetValue(null, Int64.MinValue);
        }

        /// <summary>
        /// Same approach for a timezone_check field on TimeZone, with the same silent return when
        /// the field is absent.
        /// </summary>
        public static void ResetTimeZoneCache()
        {
            FieldInfo field = typeof(TimeZone).GetField("timezone_check", BindingFlags.NonPublic | BindingFlags.Static);
            if (field == null)
                return;
            field.SetValue(null, Int64.MinValue);
        }

        public static DateTime CombineDateAndTime(DateTime date, DateTime time)
        {
            // Year, month and day come from date; hour through millisecond come from time. The
            // result has Kind Unspecified whatever the inputs' kinds: 2 May 08:00 UTC combined
            // with 3 June 14:30 local gives 2 May 14:30 Unspecified.
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
        }

        public static DateTime GetNowConstrained(DateTime date)
        {
            var now = DateTime.Now;
            // Moves the current local clock time onto the given date.
            return CombineDateAndTime(date, now);
        }

        /// <summary>
        /// Replaces the milliseconds. Example: 10:00:01.900 with 50 gives
        /// 10:00:01.050. Outside 0–999, it throws.
        /// </summary>
        public static DateTime SetMilliseconds(DateTime datetime, int milliseconds)
        {
            return new DateTime(datetime.Year, datetime.Month, datetime.Day, datetime.Hour, datetime.Minute, datetime.Second, milliseconds);
        }

        public static DateTime TruncateToMinutes(DateTime time)
        {
            // Drops seconds and milliseconds, e.g. 10:42:59.900 becomes 10:42:00; Kind becomes
            // Unspecified.
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
        }

        public static string GetDaySuffix(int day)
        {
            // Returns null outside 1–31. Otherwise 1, 21 and 31 give st; 2 and 22 give nd; 3 and
            // 23 give rd; all others, including 11, 12 and 13, give th.
            if (day < 1 || day > 31)
                return null;
            string suffix = null;
            switch (day)
            {
                case 1:
                case 21:
                case 31:
                    suffix = "st";
                    break;
                case 2:
                case 22:
                    suffix = "nd";
                    break;
                case 3:
                case 23:
                    suffix = "rd";
                    break;
                default:
                    suffix = "th";
                    break;
            }
            return suffix;
        }

        private static DateTime FromUnixTime(long unixTime)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The input is in milliseconds. Integer division drops the sub-second part, so 1500
            // gives one second past the epoch, converted to local time.
            return epoch.AddSeconds(unixTime / 1000).ToLocalTime();
        }
        private static long ToUnixTime(DateTime date)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Gives milliseconds since the epoch. A local or Unspecified input is converted to UTC
            // first, and Convert.ToInt64 rounds any fractional millisecond.
            return Convert.ToInt64((date.ToUniversalTime() - epoch).TotalSeconds * 1000);
        }
	}
}
