/*
 * Runs SizeCountingHelper against a TCP listener inside the test that plays the machine. It also
 * runs ElectronicBalanceSerialPort and ElectronicBalanceViewModel against a socat pseudo-terminal
 * pair, with the test writing readings into the far end. The device tests swap the static settings
 * and callbacks, bound each wait by a timeout and restore everything in finally blocks.
 */
using Core.Proxy;
using FenleRa.Models;
using FenleRa.Utils;
using Primary.Utils;
using Primary.ViewModels.SystemSetting;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace FenleRa.Tests
{
    /// <summary>
    /// The size-counting machine over TCP and the serial scale over a socat pseudo-terminal pair.
    /// </summary>
    public class DeviceTests
    {
        [Fact]
        public async Task SizeCountingHelperDeliversEachLine()
        {
            // Port 0 lets the OS pick a free port, which is then read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new TaskCompletionSource<SizeCountingData>();
            try
            {
                // The helper is started before run, so the accept inside run completes once the
                // helper has connected.
                var data = await StartSizeCounting(((IPEndPoint)listener.LocalEndpoint).Port, received, async () =>
                {
                    using (var machine = await listener.AcceptTcpClientAsync())
                    {
                        // One JSON object ending in a newline, in the same shape the stub machine
                        // sends; Image is expected to come through unchanged.
                        var line = Encoding.UTF8.GetBytes("{\"Barcode\":\"SF1001\",\"Weight\":1.25,\"Length\":30,\"Width\":20,\"Height\":10,\"Image\":\"aGVsbG8=\"}\n");
                        await machine.GetStream().WriteAsync(line, 0, line.Length);
                        // The connection stays open until the helper has delivered the reading,
                        // and only then is it disposed.
                        return await received.Task;
                    }
                });
                Assert.NotNull(data);
                Assert.Equal("SF1001", data.Barcode);
                Assert.Equal(1.25m, data.Weight);
                Assert.Equal(new decimal?[] { 30, 20, 10 }, new[] { data.Length, data.Width, data.Height });
                Assert.Equal("aGVsbG8=", data.Image);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public async Task SizeCountingHelperReportsUnreachableMachineWithNull()
        {
            var received = new TaskCompletionSource<SizeCountingData>();
            // Nothing listens on a free port, and run only waits on the callback, so the helper
            // must call DataReceived with null within 10 s when it cannot connect.
            Assert.Null(await StartSizeCounting(ServerFixture.FreePort(), received, () => received.Task));
        }

        [Fact]
        public void ScalePortOpensAndTheScreenShowsReadings()
        {
            // A unique name keeps runs from sharing or overwriting each other's pseudo-terminal
            // links.
            string link = Path.Combine(Path.GetTempPath(), "scale" + Guid.NewGuid().ToString("N"));
            // socat links two raw pseudo-terminals; bytes written to B appear on A, where the port
            // is opened.
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={link}A pty,raw,echo=0,link={link}B") { UseShellExecute = false });
            try
            {
                // socat creates the links on its own schedule, so the test waits up to 5 s (50 ×
                // 100 ms) for both.
                for (int i = 0; i < 50 && !(File.Exists(link + "A") && File.Exists(link + "B")); i++)
                {
                    Thread.Sleep(100);
                }
                // The screen's Test names MessageBox, which Mono cannot load, so the port is
                // opened through the call that Test makes.
                var vm = new ElectronicBalanceViewModel();
                ElectronicBalanceSerialPort.SaveAndInit(link + "A", 9600, 8);
                Assert.Equal(link + "A", ElectronicBalanceSerialPort.Setting.PortName);
                using (var scale = new FileStream(link + "B", FileMode.Open, FileAccess.Write))
                {
                    var line = Encoding.ASCII.GetBytes("ST,GS,+  1.250kg\r\n");
                    // The view model clears IsWorking after a second without readings, so the scale keeps sending.
                    for (int i = 0; i < 25 && !(vm.Weight == 1.25m && vm.IsWorking && vm.Config != null); i++)
                    {
                        scale.Write(line, 0, line.Length);
                        scale.Flush();
                        Thread.Sleep(200);
                    }
                }
                Assert.Equal(1.25m, vm.Weight);
                // Config is shown as the port name and baud rate joined by "|".
                Assert.Equal(link + "A|9600", vm.Config);
                Assert.True(vm.IsWorking);
            }
            finally
            {
                // Killing socat closes both terminals, and the links are deleted.
                socat.Kill();
                File.Delete(link + "A");
                File.Delete(link + "B");
            }
        }

        /// <summary>
        /// Points sizecounting.address at the port, starts the helper and returns what run
        /// awaits (or null after 10 s), then puts the address and DataReceived back.
        /// </summary>
        private static async Task<SizeCountingData> StartSizeCounting(int port, TaskCompletionSource<SizeCountingData> received, Func<Task<SizeCountingData>> run)
        {
            // The current address is read through Language.Get so it can be restored afterwards.
            string address = Language.Get("sizecounting.address");
            ServerFixture.SetSetting("sizecounting.address", "127.0.0.1:" + port);
            try
            {
                // TrySetResult is used so that a second reading does not throw on an already
                // completed task.
                SizeCountingHelper.DataReceived = data => received.TrySetResult(data);
                SizeCountingHelper.Start();
                var task = run();
                // If the 10 s delay wins, Assert.Same fails, so a hang fails the test instead of
                // blocking it.
                Assert.Same(task, await Task.WhenAny(task, Task.Delay(10000)));
                return await task;
            }
            finally
            {
                SizeCountingHelper.DataReceived = null;
                ServerFixture.SetSetting("sizecounting.address", address);
            }
        }
    }
}
