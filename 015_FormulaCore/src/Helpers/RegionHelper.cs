/*
 * Reads locale data from the current machine: a region name from the UI culture and an IANA
 * time-zone id converted from the local Windows zone.
 */
using System;
using System.Globalization;
using TimeZoneConverter;

namespace Formula.Core.Helpers
{
    public static class RegionHelper
    {
        public static string GetCountryCode()
        {
            var code = new RegionInfo(CultureInfo.CurrentUICulture.LCID).Name;
            return code;
        }

        public static string GetCLDRStringFromTimeZone()
        {
            string timeZone = string.Empty;
            TZConvert.TryWindowsToIana(TimeZoneInfo.Local.Id, out timeZone);

            // When the Windows zone has no IANA mapping the id is empty, so "Etc/UTC" is used
            // instead.
            if (string.IsNullOrEmpty(timeZone))
            {
                timeZone = "Etc/UTC";
            }

            return timeZone;
        }
    }
}
