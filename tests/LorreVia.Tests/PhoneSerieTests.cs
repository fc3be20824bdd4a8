using System;
using System.IO;
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class PhoneSerieTests
    {
        private static int[] Parts(PhoneSerie s)
        {
            return new[] { s.nir, s.serie, (int)s.begin, (int)s.end, s.type };
        }

        [Fact]
        public void SeriesOfTwoAndThreeDigitAreas()
        {
            TestDatabase.Fresh();

            // Area 55 has two digits, so the series is the next four (6320). Its range 1000–9999
            // holds 1234.
            Assert.Equal(new[] { 55, 6320, 1000, 9999, 1 }, Parts(PhoneSerie.getPhoneSerie("5563201234")));
            // The leading 045 is dropped: the next ten digits give area 449 and series 275.
            Assert.Equal(new[] { 449, 275, 0, 9999, 1 }, Parts(PhoneSerie.getPhoneSerie("0454492757123")));
        }

        [Fact]
        public void LocalNumberIsCompletedWithTheAreaOfTheActiveLine()
        {
            TestDatabase.Fresh();
            Assert.Null(PhoneSerie.getPhoneSerie("2757123"));

            TestDatabase.AddLine();
            Assert.Equal(new[] { 449, 275, 0, 9999, 1 }, Parts(PhoneSerie.getPhoneSerie("2757123")));
            // Eight digits is neither the seven of a local number nor the ten of a full one.
            Assert.Null(PhoneSerie.getPhoneSerie("27571234"));
        }

        [Fact]
        public void NumberOutsideTheTableGetsAWholeSeriesOfTypeZero()
        {
            TestDatabase.Fresh();

            Assert.Equal(new[] { 495, 111, 0, 9999, 0 }, Parts(PhoneSerie.getPhoneSerie("4951117123")));
            // Series 0001 comes back as the number 1.
            Assert.Equal(new[] { 55, 1, 0, 9999, 0 }, Parts(PhoneSerie.getPhoneSerie("5500011234")));
            Assert.Null(PhoneSerie.getPhoneSerie("44999971AB"));
        }

        [Fact]
        public void EveryLineOfASeriesFileIsLoaded()
        {
            TestDatabase.Fresh();
            string file = Path.Combine(AppContext.BaseDirectory, "series.csv");
            // Each line is area,series,begin,end,type.
            File.WriteAllLines(file, new[] { "449,251,0,9999,1", "664,123,5000,5999,1" });

            PhoneSerie.update(file);

            Assert.Equal(new[] { 449, 251, 0, 9999, 1 }, Parts(PhoneSerie.getPhoneSerie("4492517123")));
            Assert.Equal(new[] { 664, 123, 5000, 5999, 1 }, Parts(PhoneSerie.getPhoneSerie("6641235123")));
        }
    }
}
