// Stand-in for the maker's shared library MWPP.Shared.Utils (time zones), which can't be had here.
// Only the members the library calls; the work is handed on to System.TimeZoneInfo, so zone names
// are the ids the OS knows (IANA ids such as Europe/Berlin under Mono on Linux).
using System;

namespace MWPP.Shared.Utils
{
    public class TimeZoneManager
    {
        public static readonly TimeZoneManager Instance = new TimeZoneManager();

        /// <summary>Returns null for an unknown or empty zone name.</summary>
        public TimeZoneInfo GetTimeZoneInfo(string name)
        {
            try { return new TimeZoneInfo(System.TimeZoneInfo.FindSystemTimeZoneById(name)); }
            catch (Exception) { return null; }
        }
    }

    public class TimeZoneInfo
    {
        private readonly System.TimeZoneInfo m_Zone;

        public TimeZoneInfo(System.TimeZoneInfo zone) { m_Zone = zone; }

        /// <summary>The fields of dt are read as wall-clock time in the zone, whatever dt.Kind says.</summary>
        public static DateTime ConvertTimeZoneToUtc(DateTime dt, TimeZoneInfo tzi)
        {
            return System.TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), tzi.m_Zone);
        }

        public static DateTime ConvertUtcToTimeZone(DateTime dt, TimeZoneInfo tzi)
        {
            return System.TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(dt, DateTimeKind.Utc), tzi.m_Zone);
        }
    }
}
