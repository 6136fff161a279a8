using System;
using MILATIA.BDF;
using Xunit;

namespace MILATIA.Tests.BDF
{
    public class JulianischesDatumTests
    {
        [Fact]
        public void ConvertsADateBothWays()
        {
            Assert.Equal(1, JulianischesDatum.ToJulian(new DateTime(1, 1, 1)));
            Assert.Equal(739000, JulianischesDatum.ToJulian(new DateTime(2024, 4, 24)));
            Assert.Equal(new DateTime(2024, 4, 24), JulianischesDatum.ToDateTime(739000));
        }

        [Fact]
        public void EndsOfYearsCenturiesAndLeapDaysConvertBack()
        {
            DateTime[] tage = { new DateTime(2024, 2, 29), new DateTime(2024, 3, 1), new DateTime(2024, 12, 30), new DateTime(2024, 12, 31),
                                new DateTime(2023, 12, 31), new DateTime(1900, 3, 1), new DateTime(1900, 12, 31),
                                new DateTime(2000, 12, 30), new DateTime(2000, 12, 31), new DateTime(2001, 1, 1) };
            foreach (DateTime tag in tage)
            {
                Assert.Equal(tag, JulianischesDatum.ToDateTime(JulianischesDatum.ToJulian(tag)));
            }
        }
    }
}
