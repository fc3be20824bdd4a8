/*
 * Tests the SIP wrapper against the running engine library. The SipCore fixture, shared by every
 * SipTests instance, stores two lines, starts the single PrinelioCore and waits for both accounts
 * to reach state 2. Each SipTests constructor then calls StoreLines again, so history rows and new
 * lines from one test are gone before the next. Tests place calls through the core or through the
 * library's native exports, record call events in a locked list, and check the history row written
 * after the ended event. Dispose hangs up a call that a test left running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Braletor.SQLite.LorreVia;
using Xunit;
using ZenveVel;

namespace LorreVia.Tests
{
    /// <summary>
    /// Starts the wrapper's single core once, as MainWindow.LoadCore does, on two stored lines; the
    /// run loop it starts drives the SIP engine stand-in (stubs/linphone).
    /// </summary>
    public class SipCore : IDisposable
    {
        /// <summary>
        /// Home is stored as the active line; Office registers on the "oficina." subdomain of this
        /// domain.
        /// </summary>
        public const string Domain = "sip.lorrevia.test";
        public const string Home = "4492517123";
        public const string Office = "4492757000";

        public readonly PrinelioCore Core;
        /// <summary>
        /// Sources of every register event, added under a lock and read under the same lock.
        /// </summary>
        public readonly List<object> Registered = new List<object>();
        /// <summary>
        /// The accounts as they stood right after initialize, kept for
        /// StoredLinesRegisterAtInitialize.
        /// </summary>
        public readonly List<PrinelioSipAccount> AtStart;

        public SipCore()
        {
            StoreLines();
            Core = PrinelioCore.getInstance();
            // The handler is attached before initialize so that registrations raised during it are
            // recorded.
            Core.OnSipRegister += (source, message) => { lock (Registered) Registered.Add(source); };
            Core.initialize();
            Core.setUserAgent("PrinelioConmigo/Linux", "3.0");
            // The lines initialize registered, given time to get their answer before any test
            // registers them anew.
            AtStart = Core.getAccounts().Cast<PrinelioSipAccount>().ToList();
            // SpinUntil gives up after 10 seconds without failing; the states are asserted by the
            // tests themselves.
            SpinWait.SpinUntil(() => AtStart.All(a => a.State == 2), 10000);
        }

        /// <summary>
        /// A fresh database holding the two lines, the first one active, as the activation stores
        /// them (WebServicesHandler.GetLineConfig).
        /// </summary>
        public static void StoreLines()
        {
            TestDatabase.Fresh();
            // Arguments are user, password, domain, an empty key, the line's number and its label.
            SIPAccount home = new SIPAccount(Home, "secreto", Domain, "", Home, "Casa");
            // Only Home is active, so it becomes the default line the core dials from.
            home.active = 1;
            home.add();
            new SIPAccount(Office, "secreto", "oficina." + Domain, "", Office, "Oficina").add();
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Polls every 10 ms for up to 10 seconds and fails the test with "timed out" once the
            // limit passes.
            DateTime limit = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < limit, "timed out");
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            Core.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so events, heard and call start empty every time,
    /// while the core comes from the shared fixture.
    /// </summary>
    public class SipTests : IClassFixture<SipCore>, IDisposable
    {
        /// <summary>
        /// Cdecl signature of the DTMF callback the native export calls back into.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DtmfHeard(sbyte dtmf);

        // The stand-in's one test-only export: a call from `from` reaches the running core.
        [DllImport("liblinphone-5.dll")]
        private static extern IntPtr linphone_standin_incoming_call(string from, byte video, string userAgent, DtmfHeard heard);
        [DllImport("liblinphone-5.dll")]
        private static extern IntPtr linphone_call_get_core(IntPtr call);
        [DllImport("liblinphone-5.dll")]
        private static extern byte linphone_core_is_mic_muted(IntPtr lc);

        private readonly SipCore sip;
        private readonly PrinelioCore core;
        private readonly List<string> events = new List<string>();
        private readonly List<char> heard = new List<char>();
        /// <summary>
        /// Keeps the delegate passed to native code referenced so the garbage collector does not
        /// reclaim it while the library may still call it.
        /// </summary>
        private readonly DtmfHeard hear;
        /// <summary>
        /// Set by Follow from either an outgoing or an incoming call event.
        /// </summary>
        private PrinelioCall call;

        public SipTests(SipCore sip)
        {
            this.sip = sip;
            core = sip.Core;
            // Each DTMF byte is stored as a char, under a lock because the native callback may run
            // on another thread.
            hear = dtmf => { lock (heard) heard.Add((char)dtmf); };
            // Resets the database for this test, keeping the two stored lines.
            SipCore.StoreLines();
        }

        /// <summary>
        /// A call a failed test left up is hung up, so the next test starts with none.
        /// </summary>
        public void Dispose()
        {
            // Hangs up only a call whose ended event was not seen, and waits for it so the history
            // row is written before the next test.
            if (call != null && !Seen("ended"))
            {
                call.terminate();
                SipCore.WaitFor(() => Seen("ended"));
            }
        }

        private void Follow(object value)
        {
            // The value parameter lets this method serve both as the incoming and as the outgoing
            // call handler.
            call = (PrinelioCall)value;
            call.OnCallOutgoingRinging += m => Add("ringing");
            call.OnCallConnected += m => Add("connected");
            call.OnCallStreamsRunning += m => Add("streams");
            call.OnCallEnded += m => Add("ended");
        }

        private void Add(string e)
        {
            lock (events) events.Add(e);
        }

        private bool Seen(string e)
        {
            lock (events) return events.Contains(e);
        }

        private PrinelioSipAccount Line(string user)
        {
            // Returns null when the core has no account with that user name.
            return core.getAccounts().Cast<PrinelioSipAccount>().FirstOrDefault(a => a.UserName == user);
        }

        /// <summary>
        /// A call from `from` reaches the core; returns the stand-in's call once the wrapper has
        /// raised OnIncomingCall with it.
        /// </summary>
        private IntPtr Ring(string from, byte video, string agent)
        {
            // The handler is attached before the native call is triggered so the event cannot be
            // missed. It is removed afterwards so a later incoming call does not replace call.
            CallState.IncomingReceivedEventHandler incoming = Follow;
            core.OnIncomingCall += incoming;
            IntPtr native = linphone_standin_incoming_call(from, video, agent, hear);
            // Waits until Follow has stored the wrapper's call.
            SipCore.WaitFor(() => call != null);
            core.OnIncomingCall -= incoming;
            return native;
        }

        /// <summary>
        /// The call's one history row, written after the ended event has been raised.
        /// </summary>
        private static Call AssertHistory(int dir, string from, string to, int status, bool isPrinelioUser)
        {
            List<Call> calls = null;
            // Polls because the row is written after the ended event and getCalls may still return
            // null or an empty list.
            SipCore.WaitFor(() => (calls = Call.getCalls()) != null && calls.Count > 0);
            // Assert.Single fails if the test produced more than one history row.
            Call row = Assert.Single(calls);
            Assert.Equal(dir, row.dir);
            Assert.Equal(from, row.from);
            Assert.Equal(to, row.to);
            Assert.Equal(status, row.status);
            Assert.Equal(isPrinelioUser, row.isPrinelioUser);
            return row;
        }

        [Fact]
        public void StoredLinesRegisterAtInitialize()
        {
            Assert.Equal(new[] { SipCore.Home, SipCore.Office }, sip.AtStart.Select(a => a.UserName).OrderBy(u => u));
            PrinelioSipAccount home = sip.AtStart.First(a => a.UserName == SipCore.Home);
            PrinelioSipAccount office = sip.AtStart.First(a => a.UserName == SipCore.Office);
            Assert.Equal(2, home.State);
            Assert.Equal(2, office.State);
            Assert.True(home.IsDefault);
            Assert.False(office.IsDefault);
            // The account address takes the form sip:user@domain with the line's own domain.
            Assert.Equal("sip:" + SipCore.Office + "@oficina." + SipCore.Domain, office.SipAccount);
            lock (sip.Registered)
            {
                Assert.Contains(home, sip.Registered);
                Assert.Contains(office, sip.Registered);
            }
        }

        [Fact]
        public void NewLineIsStoredOnFirstOkAndRejectedOneDropped()
        {
            PrinelioSipAccount line = new PrinelioSipAccount("4492757001", "clave", SipCore.Domain, false);
            line.SipPhoneNumber = "4492757001";
            line.Description = "Bodega";
            line.doRegister();
            // A new line has no stored row until its registration succeeds.
            Assert.Null(SIPAccount.getAccount("4492757001", SipCore.Domain));
            SipCore.WaitFor(() => line.State == 2);
            SIPAccount row = SIPAccount.getAccount("4492757001", SipCore.Domain);
            Assert.Equal("Bodega", row.label);
            Assert.Equal("449", row.area);
            // A line stored on its first successful registration gets the area of its number and
            // is not made active.
            Assert.Equal(0, row.active);

            // No password: the registrar refuses it, and the new line leaves the core.
            PrinelioSipAccount rejected = new PrinelioSipAccount("4492757002", "", SipCore.Domain, false);
            rejected.SipPhoneNumber = "4492757002";
            rejected.doRegister();
            SipCore.WaitFor(() => rejected.State == 4);
            // The refused line is removed from the core, and no row is written for it.
            Assert.DoesNotContain(rejected, core.getAccounts());
            Assert.Null(SIPAccount.getAccount("4492757002", SipCore.Domain));
        }

        [Fact]
        public void NewLineMadeDefaultBeforeItIsStored()
        {
            // No row until the line's first Ok: the default goes into the row it then gets.
            PrinelioSipAccount line = new PrinelioSipAccount("4492757003", "clave", SipCore.Domain, false);
            line.SipPhoneNumber = "4492757003";
            // Made default before any row exists; the row written on the first successful
            // registration is then the active one.
            line.setDefaultProxy();
            Assert.True(line.IsDefault);
            line.doRegister();
            SipCore.WaitFor(() => line.State == 2);
            Assert.Equal("4492757003", SIPAccount.getActive().user);
            // Makes Home the default again, since the core and its accounts carry over to the next
            // test.
            Line(SipCore.Home).setDefaultProxy();
        }

        [Fact]
        public void EditedPasswordAndKeyAreStored()
        {
            // A stored line as the program builds it (PrinelioCore.registerAccounts).
            PrinelioSipAccount line = new PrinelioSipAccount(SipCore.Office, "secreto", "oficina." + SipCore.Domain, false);
            // The changes between edit and done reach both the account and its stored row.
            line.edit();
            line.Password = "nueva";
            line.PrinelioKey = "llave";
            line.done();
            Assert.Equal("nueva", line.Password);
            Assert.Equal("llave", line.PrinelioKey);
            SIPAccount row = SIPAccount.getAccount(SipCore.Office, "oficina." + SipCore.Domain);
            Assert.Equal("nueva", row.password);
            Assert.Equal("llave", row.key);
        }

        [Fact]
        public void SwitchedDefaultLineStaysAfterTheLinesAreChecked()
        {
            PrinelioSipAccount home = Line(SipCore.Home), office = Line(SipCore.Office);
            office.setDefaultProxy();
            // LogStatus.SetLogStatus: the stored line whose account IsDefault is made the default.
            foreach (SIPAccount stored in SIPAccount.getAccounts())
            {
                PrinelioSipAccount line = Line(stored.user);
                if (line.IsDefault)
                    line.setDefaultProxy();
            }
            Assert.True(office.IsDefault);
            Assert.False(home.IsDefault);
            // The stored active line follows the account made default.
            Assert.Equal(SipCore.Office, SIPAccount.getActive().user);
            // Restores Home as default for the tests that follow.
            home.setDefaultProxy();
        }

        [Fact]
        public void RestartedLinesRegisterAgain()
        {
            List<PrinelioSipAccount> lines = core.getAccounts().Cast<PrinelioSipAccount>().ToList();
            List<object> ok = new List<object>();
            // Records only events raised while the account is at state 2.
            RegisterState.SipRegisterEventHandler heard = (source, message) =>
            {
                if (((PrinelioSipAccount)source).State == 2) lock (ok) ok.Add(source);
            };
            core.OnSipRegister += heard;
            // MainWindow.mnRestart_Click.
            foreach (PrinelioSipAccount line in lines)
            {
                line.doUnregister();
                line.doRegister();
            }
            // Waits until every line has reported state 2 after its unregister and register.
            SipCore.WaitFor(() => { lock (ok) return lines.All(ok.Contains); });
            core.OnSipRegister -= heard;
            Assert.All(lines, line => Assert.Equal(2, line.State));
        }

        [Fact]
        public void DialANumber()
        {
            CallState.OutgoingInitEventHandler outgoing = Follow;
            core.OnOutgoingCall += outgoing;
            // Dials from the default line Home; the outgoing event stores the call through Follow.
            core.invite("5563201234");
            core.OnOutgoingCall -= outgoing;

            // 55 is another area than the line's 449 and the series is mobile: 045 goes in front.
            Assert.Equal("0455563201234", call.getRemoteAddress());
            // An outgoing call cannot be accepted from this side.
            Assert.Throws<NotSupportedException>(() => call.accept());
            SipCore.WaitFor(() => Seen("streams"));
            // Duration is shown as two digits, a colon and two digits.
            Assert.Matches("^[0-9]{2}:[0-9]{2}$", call.getDuration());
            call.terminate();
            SipCore.WaitFor(() => Seen("ended"));
            // The events must arrive in exactly this order.
            Assert.Equal(new[] { "ringing", "connected", "streams", "ended" }, events);

            // The dialled call's row has dir 0, comes from Home, holds the number with its prefix,
            // has status 0 and is not marked as a user of the service.
            AssertHistory(0, SipCore.Home, "0455563201234", 0, false);
        }

        [Fact]
        public void ReceiveACall()
        {
            // The native call pointer leads to the engine's core, which is used below to read the
            // microphone state.
            IntPtr lc = linphone_call_get_core(Ring("sip:5563611234@" + SipCore.Domain, 0, "PrinelioConmigo/Windows 10"));

            // Only the user part of the SIP address is kept as the remote address.
            Assert.Equal("5563611234", call.getRemoteAddress());
            Assert.False(call.isVideoCall());
            call.accept();
            SipCore.WaitFor(() => Seen("streams"));

            call.sendDtmf('5');
            call.sendDtmf('#');
            // The digits are checked right after sending, without waiting, so the native callback
            // is expected to have run by the time sendDtmf returns.
            lock (heard) Assert.Equal(new[] { '5', '#' }, heard);

            // The assertions check the volume after six steps down and after ten steps up; the
            // last four steps down are not checked.
            for (int i = 0; i < 6; i++) call.decrementVolume();
            Assert.Equal(-12f, call.getCurrentVolume());
            for (int i = 0; i < 10; i++) call.incrementVolume();
            Assert.Equal(12f, call.getCurrentVolume());
            for (int i = 0; i < 4; i++) call.decrementVolume();

            call.mute();
            // Mute and unmute act on the engine core's microphone, read here through the native
            // export.
            Assert.Equal(1, linphone_core_is_mic_muted(lc));
            call.unmute();
            Assert.Equal(0, linphone_core_is_mic_muted(lc));

            call.terminate();
            SipCore.WaitFor(() => Seen("ended"));
            // A received call's row has dir 1 and runs from the caller to Home. This caller's user
            // agent leads the row to be marked as a user of the service, while the OtherPhone
            // agents in the tests below do not.
            AssertHistory(1, "5563611234", SipCore.Home, 0, true);
        }

        [Fact]
        public void RejectACall()
        {
            // The caller is given with a display name, and video is requested.
            Ring("Ana <sip:5563611235@" + SipCore.Domain + ">", 1, "OtherPhone/1.0");

            Assert.True(call.isVideoCall());
            call.reject();
            SipCore.WaitFor(() => Seen("ended"));
            // A rejected call never raises the connected event.
            Assert.DoesNotContain("connected", events);
            // Declined, never connected.
            Assert.Equal(0, AssertHistory(1, "5563611235", SipCore.Home, 3, false).duration);
        }

        [Fact]
        public void RejectARingingCallWhileOnAnother()
        {
            CallState.OutgoingInitEventHandler outgoing = Follow;
            core.OnOutgoingCall += outgoing;
            core.invite("5563201234");
            core.OnOutgoingCall -= outgoing;
            SipCore.WaitFor(() => Seen("streams"));
            // Keeps the first call and clears the field so that Ring waits for the new incoming
            // call rather than returning at once.
            PrinelioCall onCall = call;
            call = null;

            Ring("sip:5563611236@" + SipCore.Domain, 0, "OtherPhone/1.0");
            Assert.Equal("5563611236", call.getRemoteAddress());
            call.reject();
            // The first call has not ended, so this ended event can only come from the rejected
            // call.
            SipCore.WaitFor(() => Seen("ended"));
            // The ringing call is the one declined; the call in progress goes on.
            AssertHistory(1, "5563611236", SipCore.Home, 3, false);
            // Its row too is written before the next test's fresh database.
            onCall.terminate();
            // The ?. operator covers a null result from getCalls. The wait ends once both calls
            // have rows; Dispose skips the first call because the field now holds the rejected
            // one.
            SipCore.WaitFor(() => Call.getCalls()?.Count == 2);
        }

        [Fact]
        public void TunnelAndProxyOnOffAreRecorded()
        {
            // Each tunnel switch is written at once to the stored configuration.
            Assert.True(core.enableTunnel());
            Assert.Equal(1, Configuration.getConfiguration().tunnel);
            Assert.True(core.disableTunnel());
            Assert.Equal(0, Configuration.getConfiguration().tunnel);

            // Without a stored proxy user and password nothing changes.
            Assert.False(core.enableProxy());
            Assert.Equal(0, Configuration.getConfiguration().iproxy);
            InetProxy.add("127.0.0.1", 3128, "usuario", "clave");
            Assert.True(core.enableProxy());
            Assert.Equal(1, Configuration.getConfiguration().iproxy);
            // Enabling the proxy also sets the stored tunnel flag to 1.
            Assert.Equal(1, Configuration.getConfiguration().tunnel);
            core.disableProxy();
            Assert.Equal(0, Configuration.getConfiguration().iproxy);

            core.disableTunnel();
            // Turns the tunnel off and waits for both lines to be back at state 2, so the next
            // test starts from registered lines.
            SipCore.WaitFor(() => Line(SipCore.Home).State == 2 && Line(SipCore.Office).State == 2);
        }
    }
}
