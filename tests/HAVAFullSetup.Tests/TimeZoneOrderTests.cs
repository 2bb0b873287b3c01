using System.Collections;
using HAVAFullSetup.Utils;
using Xunit;
using static HAVAFullSetup.Utils.TimeZoneUtils;

namespace HAVAFullSetup.Tests
{
    // The time-zone list of the clock page is sorted with ZonesSort: west of UTC (positive bias)
    // first, the larger bias first; zones of one bias by name, reversed where they are west.
    public class TimeZoneOrderTests
    {
        static TIME_ZONE_INFO Zone(string display, int bias)
        {
            TIME_ZONE_INFO z = new TIME_ZONE_INFO();
            z.Display = display;
            z.tzi.Bias = bias;
            return z;
        }

        [Fact]
        public void ZonesSortOrdersByBiasThenName()
        {
            ArrayList zones = new ArrayList { Zone("(UTC+01:00) Paris", -60), Zone("(UTC-05:00) New York", 300),
                Zone("(UTC) London", 0), Zone("(UTC-08:00) Los Angeles", 480), Zone("(UTC) Dublin", 0) };
            zones.Sort(new ZonesSort());

            string[] names = new string[zones.Count];
            for (int i = 0; i < zones.Count; i++)
                names[i] = ((TIME_ZONE_INFO)zones[i]).Display;
            Assert.Equal(new[] { "(UTC-08:00) Los Angeles", "(UTC-05:00) New York", "(UTC) Dublin",
                "(UTC) London", "(UTC+01:00) Paris" }, names);
        }
    }
}
