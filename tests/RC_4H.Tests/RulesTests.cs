/*
 * Checks DataLogger's static conversions directly, and the decoding of a download from a
 * temperature-only model. For delay bytes the asserts expect 0x15 to read 1.5 and 0x60 to read
 * 6.0, while 0x61 falls back to 0.0. Fahrenheit follows F = C × 9/5 + 32, so 35 gives 95 and the
 * 90 maximum becomes 194.
 */
using System;
using System.Linq;
using EmailSettings;
using Xunit;

namespace RC_4H.Tests
{
    public class RulesTests
    {
        [Fact]
        public void DelayByteReadsWholeAndHalfHours()
        {
            Assert.Equal("0.0", DataLogger.DelayValue(0x00));
            Assert.Equal("1.5", DataLogger.DelayValue(0x15));
            Assert.Equal("6.0", DataLogger.DelayValue(0x60));
            Assert.Equal("0.0", DataLogger.DelayValue(0x61));
        }

        [Fact]
        public void FahrenheitConvertsBothWaysAndCelsiusStays()
        {
            Assert.Equal(95f, DataLogger.CtoF(35f, "°F"));
            Assert.Equal(-40f, DataLogger.FtoC(-40f, "°F"));
            Assert.Equal(35f, DataLogger.CtoF(35f, "°C"));
            DataLogger.SetTempV("°F");
            Assert.Equal(194f, DataLogger.maxT);
            // SetTempV changes shared static limits, so the test sets °C again before it ends.
            DataLogger.SetTempV("°C");
            Assert.Equal(90f, DataLogger.maxT);
        }

        [Fact]
        public void TemperatureOnlyLoggerReadingsBelowZeroDecodeAsNegative()
        {
            DataTests.Download("--model 40 --readings 30 --temp -15");
            Assert.Equal("RC-4", DataLogger.Model);
            Assert.Equal(30, Comm.table1.Rows.Count);
            // Every reading must decode below zero, from -39.9 to -0.1; the stored value is
            // unboxed as a float, then widened to double.
            Assert.All(Comm.table1.Rows.Cast<System.Data.DataRow>(), r => Assert.InRange((double)(float)r["temp"], -39.9, -0.1));
            // A temperature-only model leaves humidity empty in every row.
            Assert.All(Comm.table1.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal(DBNull.Value, r["hum"]));
        }
    }
}
