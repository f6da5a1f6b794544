/*
 * Starts an upload service on a loopback port and checks that a confirmed upload sends the session
 * and its reading, then deletes both from the phone. It also checks that a missing service, or one
 * that refuses or drops a reading, leaves the session and reading in place and not marked
 * uploaded. The port is picked once for the class and placed in an environment variable before the
 * app reads its endpoint. Sessions records what the service received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using WCFMobileService;
using Xunit;

namespace VeltaRa.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// Static field initializers run before the static constructor's body, so the port is set
        /// by the time it is used there.
        /// </summary>
        static readonly int port = FreePort();

        /// <summary>
        /// The setting points the app at the service stand-in on this machine, before Globals is
        /// first read.
        /// </summary>
        static UploadTests()
        {
            Environment.SetEnvironmentVariable("VELTARA_HTTPS_ENDPOINT", $"https://localhost:{port}//service/wcfmobile.svc");
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free port. It is read and then released so the
            // service can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }

        [Theory]
        [InlineData("Piezometer", "0", "piezoNumber=P-7|totalLength=12345|depthToWater=2500|heightAboveSlime=300")]
        [InlineData("Drain", "1", "drainNumber=D-1|duration=135.5")]
        [InlineData("Freeboard", "2", "freeboardNumber=F-3|elevationDaywall=12.5|elevationBasin=10|elevationPenstock=9.75")]
        public async Task UploadSendsTheSessionThenItsReadingsAndDeletesTheLocalCopy(string type, string sessionType, string reading)
        {
            var service = new UploadService();
            // await using disposes the service even when an assert fails.
            await using var app = service.Create(port);
            await app.StartAsync();
            var phone = ReadingTests.WithReading(type);

            Assert.Contains("dialog: Confirm Upload: Are you sure you want to UPLOAD this session? [Upload] [Cancel]", phone.Do("menu menu_upload"));
            Assert.Contains("toast: Upload Cancelled!", phone.Do("press Cancel"));
            // Cancel sent nothing.
            Assert.Empty(service.Sessions);

            var screen = phone.Do("menu menu_upload", "press Upload");
            Assert.StartsWith("== Home ==", screen);
            Assert.Contains("toast: Uploaded...", screen);
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM Session"));
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM " + ReadingTests.types[type].Table));

            var session = Assert.Single(service.Sessions).Value;
            // The session type arrives as a number: Piezometer 0, Drain 1, Freeboard 2. The date
            // arrives with a midnight time.
            Assert.Equal(new[] { "Acme", "Pit 4", sessionType, "2026-11-30T00:00:00" }, new[] { "clientName", "siteName", "sessionType", "sessionDate" }.Select(k => session.Values[k]));
            var values = Assert.Single(session.Readings).Value;
            // Drain's duration is sent in seconds: 2 minutes and 15.5 seconds gives 2·60 + 15.5 =
            // 135.5. Each pair is compared as "key=value" so that a failure names the key.
            Assert.All((reading + "|latitude=-26.2041|longitude=28.0473").Split('|'), pair =>
            {
                var key = pair.Split('=')[0];
                Assert.Equal(pair, key + "=" + values[key]);
            });
            await app.StopAsync();
        }

        /// <summary>
        /// The service stand-in receiving sessions but answering false to each reading, or
        /// dropping the call.
        /// </summary>
        class RefusingReadings(bool drop) : UploadService
        {
            /// <summary>
            /// UploadSession passes through, so the session is recorded. Every other call either
            /// throws, which drops it, or answers false.
            /// </summary>
            public override bool Receive(string operation, Dictionary<string, string> values) =>
                operation == "UploadSession" ? base.Receive(operation, values) : drop ? throw new IOException("dropped") : false;
        }

        [Theory]
        [InlineData(null)]
        [InlineData(false)]
        [InlineData(true)]
        public async Task UploadFailsAndKeepsTheSessionWithNoServiceOrAReadingRefusedOrDropped(bool? drop)
        {
            // With null, no service listens on the port at all. await using accepts the null.
            await using var app = drop is bool dropped ? new RefusingReadings(dropped).Create(port) : null;
            if (app != null)
                await app.StartAsync();
            var phone = ReadingTests.WithReading("Drain");
            var screen = phone.Do("menu menu_upload", "press Upload");
            Assert.StartsWith("== Session Readings ==", screen);
            Assert.Contains("toast: Upload failed...", screen);
            // The screen is back to its normal state, with the New Reading button shown and no
            // "Uploading..." text left over.
            Assert.Contains("Button buttonNewReading: \"New Reading\"", screen);
            Assert.DoesNotContain("Uploading...", screen);
            Assert.Equal(1, Phone.Query<int>("SELECT COUNT(*) FROM Session"));
            Assert.Equal(1, Phone.Query<int>("SELECT COUNT(*) FROM ReadingDrain"));
            // No session row was flagged as uploaded.
            Assert.Equal(0, Phone.Query<int>("SELECT COUNT(*) FROM Session WHERE Uploaded"));
        }
    }
}
