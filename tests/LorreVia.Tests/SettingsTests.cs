/*
 * Checks that Configuration and InetProxy each persist as a single record. Values read from a
 * fresh database are changed in memory, written with update or add, and read back to confirm the
 * stored values.
 */
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ConfigurationChangesAreSavedTogether()
        {
            TestDatabase.Fresh();
            Configuration config = Configuration.getConfiguration();
            // These are the defaults of a freshly upgraded database, in the order dialing, pbx,
            // sproxy, iproxy, tunnel, audio.
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 1 },
                new[] { config.dialing, config.pbx, config.sproxy, config.iproxy, config.tunnel, config.audio });

            // As Settings.btnOk_Click saves it.
            config.tunnel = 1;
            config.iproxy = 1;
            config.audio = 0;
            // One update call writes all three changed fields together.
            config.update();

            Configuration stored = Configuration.getConfiguration();
            Assert.Equal(new[] { 1, 0, 0, 1, 1, 0 },
                new[] { stored.dialing, stored.pbx, stored.sproxy, stored.iproxy, stored.tunnel, stored.audio });

            // Nothing changed: nothing is written.
            stored.update();
            // The second update leaves tunnel at 1 and the database version at 3.0.
            Assert.Equal(1, Configuration.getConfiguration().tunnel);
            Assert.Equal(3.0, VersionControl.getVersion());
        }

        [Fact]
        public void InternetProxyIsKeptAsOneRecord()
        {
            TestDatabase.Fresh();
            InetProxy proxy = InetProxy.getProxy();
            Assert.Equal("", proxy.proxy);

            proxy.proxy = "proxy.lorrevia.test";
            proxy.port = 3128;
            proxy.user = "ana";
            proxy.password = "pw";
            proxy.add();
            proxy.port = 8080;
            // The second add changes the port; getProxy then returns 8080 rather than the first
            // add's 3128.
            proxy.add();

            InetProxy stored = InetProxy.getProxy();
            Assert.Equal(8080, stored.port);
            stored.user = "luis";
            stored.password = "pw2";
            // update replaces the user and password, and the host and port read back unchanged.
            stored.update();

            stored = InetProxy.getProxy();
            Assert.Equal(new[] { "proxy.lorrevia.test", "luis", "pw2" }, new[] { stored.proxy, stored.user, stored.password });
            Assert.Equal(8080, stored.port);
        }
    }
}
