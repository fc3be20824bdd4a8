/*
 * Runs the sign-in sequence against a separate ActivationService process listening on a loopback
 * port. The test asks for a PIN and reads it from the process's printed output. It checks that a
 * malformed phone and a wrong PIN are refused and that line data is withheld until activation,
 * then activates and reads the SIP data. StandIn owns the process and a queue of its output lines.
 * WaitFor consumes that queue in order, so a line taken by one call is not seen by a later one.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text.RegularExpressions;
using LorreVia.SimpleLogIn;
using Xunit;

namespace LorreVia.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// The sign-in job as WebServicesHandler runs it (SendLogData, SendActivationPin,
        /// CheckActivationStatus, GetLineConfig), through the program's own ActivationClient against
        /// the service stand-in. The PIN is read where a person would find it: the stand-in's "mail",
        /// its console.
        /// </summary>
        [Fact]
        public void PinActivatesTheLineAndGivesItsSipData()
        {
            using (var service = new StandIn())
            {
                var client = new ActivationClient(new BasicHttpBinding(), new EndpointAddress(service.Address + "Activation"));
                const string phone = "5512345678", device = "CPU-0001";

                getPinActivationResp pinResp = client.WSGetPinActivation(phone, device);
                Assert.Equal(1, pinResp.status);
                Assert.Equal(phone + "@correo.example", pinResp.mail);
                // Group 1 of the pattern captures the four digits printed for this phone number.
                string pin = service.WaitFor(@"PIN (\d{4}) for " + phone);

                // A five-digit phone must be refused with a status other than 1 or 0 and with a
                // description.
                getPinActivationResp badPhone = client.WSGetPinActivation("55123", device);
                Assert.NotEqual(1, badPhone.status);
                Assert.NotEqual(0, badPhone.status);
                Assert.NotEmpty(badPhone.statusDescription);

                // Choosing 0001 when the real PIN is 0000 makes sure the PIN sent here is always
                // wrong.
                startActivationResp wrong = client.WSStartActivation(phone, pin == "0000" ? "0001" : "0000", device);
                Assert.NotEqual(0, wrong.status);
                Assert.NotEmpty(wrong.statusDescription);
                // Before a correct PIN the OSS status stays 0 and the line data request fails.
                Assert.Equal(0, client.WSGetOSSStatus(phone, device).status);
                Assert.NotEqual(0, client.WSGetLineSipData(phone, 1, device).status);

                // The same PIN read from the output now activates the line, and the OSS status
                // turns 1.
                Assert.Equal(0, client.WSStartActivation(phone, pin, device).status);
                Assert.Equal(1, client.WSGetOSSStatus(phone, device).status);

                getLineSipDataResp line = client.WSGetLineSipData(phone, 1, device);
                Assert.Equal(0, line.status);
                Assert.Equal(phone, line.phoneNbr);
                // The SIP domain returned is the loopback host the service runs on.
                Assert.Equal("127.0.0.1", line.sipDomain);
                Assert.NotEmpty(line.sipUser);
                Assert.NotEmpty(line.sipPassword);
                Assert.NotEmpty(line.prinelioKey);
                client.Close();
            }
        }

        /// <summary>
        /// Runs stubs/ActivationService (built by the solution beside this project) on a free
        /// port of 127.0.0.1 and keeps the lines it prints.
        /// </summary>
        private sealed class StandIn : IDisposable
        {
            /// <summary>
            /// The dotnet host running the service; Dispose kills it.
            /// </summary>
            private readonly Process process;
            /// <summary>
            /// Filled by the output event on another thread and drained by WaitFor, which blocks
            /// until a line arrives.
            /// </summary>
            private readonly BlockingCollection<string> output = new BlockingCollection<string>();
            /// <summary>
            /// Base URL with a trailing slash, built from the port chosen in the constructor.
            /// </summary>
            public readonly string Address;

            public StandIn()
            {
                // Port 0 makes the system pick a free port. The listener is stopped right after so
                // the child process can bind that port.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                Address = "http://127.0.0.1:" + port + "/";

                // tests/LorreVia.Tests/bin/<configuration>/<framework>/ -> stubs/ActivationService/bin/<configuration>/<framework>/
                var outDir = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
                // From the test output folder, five Parent steps climb past the framework,
                // configuration, bin, LorreVia.Tests and tests folders to the repository root. The
                // same configuration and framework names then locate the service's build.
                string dll = Path.Combine(outDir.Parent.Parent.Parent.Parent.Parent.FullName, "stubs", "ActivationService",
                    "bin", outDir.Parent.Name, outDir.Name, "ActivationService.dll");
                var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
                // ArgumentList passes each argument separately, so the path needs no quoting.
                start.ArgumentList.Add(dll);
                start.ArgumentList.Add("--urls");
                start.ArgumentList.Add(Address);
                process = Process.Start(start);
                // A null Data value marks the end of the stream and is not queued.
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) output.Add(e.Data); };
                process.BeginOutputReadLine();
                // The constructor blocks until the service prints its listening line, so no
                // request is sent before it can answer.
                WaitFor("Now listening on: (.*)");
            }

            /// <summary>Returns the first group of the next printed line that matches.</summary>
            public string WaitFor(string pattern)
            {
                string line;
                // The 30-second limit applies to each line taken. Lines that do not match are
                // dropped for good.
                while (output.TryTake(out line, TimeSpan.FromSeconds(30)))
                {
                    Match match = Regex.Match(line, pattern);
                    if (match.Success)
                        return match.Groups[1].Value;
                }
                // Reached when no line arrives within 30 seconds.
                throw new TimeoutException("The stand-in printed no line like " + pattern);
            }

            public void Dispose()
            {
                // Passing true kills the whole process tree started by the dotnet host, not only
                // that process.
                process.Kill(true);
                process.WaitForExit();
                process.Dispose();
            }
        }
    }
}
