// Stand-in for PublicDomain's TzTimeZone (not served): a time zone of the system's tz database by its offset.
using System;
using System.Globalization;
using System.Linq;

namespace PublicDomain
{
    public class TzTimeZone
    {
        private TzTimeZone(string p_strName)
        {
            DaylightName = p_strName;
        }

        /// <summary>The zone's tz database name, such as "Asia/Kolkata".</summary>
        public string DaylightName { get; private set; }

        /// <summary>A zone whose standard offset is the given "+hh:mm" or "-hh:mm"; null when none has it.</summary>
        public static TzTimeZone GetTimeZoneByOffset(string p_strOffset)
        {
            TimeSpan l_objOffset = TimeSpan.ParseExact(p_strOffset.TrimStart('+', '-'), @"hh\:mm", CultureInfo.InvariantCulture);
            if (p_strOffset.StartsWith("-"))
                l_objOffset = l_objOffset.Negate();
            TimeZoneInfo l_objZone = TimeZoneInfo.GetSystemTimeZones().Where(z => z.BaseUtcOffset == l_objOffset && z.Id.Contains("/") && !z.Id.StartsWith("Etc/"))
                                                 .OrderBy(z => z.Id, StringComparer.Ordinal).FirstOrDefault();
            return l_objZone == null ? null : new TzTimeZone(l_objZone.Id);
        }
    }
}
