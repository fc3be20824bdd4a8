using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class StartTests
    {
        [Fact]
        public void TemplateIsUpgradedTo3()
        {
            TestDatabase.Fresh();

            Assert.Equal(3.0, VersionControl.getVersion());
            Assert.NotNull(PhoneSerie.getPhoneSerie("4492517123"));
            Assert.NotNull(Configuration.getConfiguration());
        }
    }
}
