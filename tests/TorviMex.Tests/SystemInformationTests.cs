using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using LibreHardwareMonitor.Hardware;
using TorviMex.sb.ATPI.Aplication;
using TorviMex.sb.ATPI.Computer;
using TorviMex.sb.ATPI.Image;
using TorviMex.sb.ATPI.Network;
using TorviMex.sb.SDK.Systems;
using Xunit;

namespace TorviMex.Tests
{
    // Sensors use the stand-in's process-wide hardware registry; NetworkInfo has a static setting.
    [Collection("Process")]
    public class SystemInformationTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "h8-" + Guid.NewGuid().ToString("N"));

        public SystemInformationTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void ComputerInfo_AnswersTheProcessSystemUserAndEnvironment()
        {
            var info = new ComputerInfo();
            Assert.Equal(Environment.MachineName, info.GetSystemName());
            Assert.Equal(Environment.UserName, info.GetUserName());
            Assert.Equal(Environment.GetEnvironmentVariable("PATH"), info.GetEnvironmentData()["PATH"]);
        }

        [Fact]
        public async Task NetworkInfo_ListsLoopbackAndAsksTheConfiguredEchoService()
        {
            var info = new NetworkInfo();
            Assert.Contains("127.0.0.1", info.GetPrivateNetworkInfo());

            string saved = NetworkInfo.PublicIPServiceUrl;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                NetworkInfo.PublicIPServiceUrl = "";
                Assert.Equal("", info.GetPublicIPAddress());

                var serve = Task.Run(() =>
                {
                    using var client = listener.AcceptTcpClient();
                    using var stream = client.GetStream();
                    stream.ReadTimeout = 5000;
                    var reader = new StreamReader(stream);
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 14\r\nConnection: close\r\n\r\n198.51.100.23\n");
                    stream.Write(reply, 0, reply.Length);
                });
                NetworkInfo.PublicIPServiceUrl = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
                Assert.Equal("198.51.100.23", info.GetPublicIPAddress());
                await serve.WaitAsync(TimeSpan.FromSeconds(5));
            }
            finally
            {
                listener.Stop();
                NetworkInfo.PublicIPServiceUrl = saved;
            }
        }

        [Fact]
        public void SensorsInforamtion_ReportsRegisteredHardwareAndTheLastCpuTemperature()
        {
            var cpu = new StandInHardware("Test CPU", HardwareType.Cpu,
                new StandInSensor("Core #1", SensorType.Temperature, 40f),
                new StandInSensor("Core #2", SensorType.Temperature, 47.8f),
                new StandInSensor("Total", SensorType.Load, 12f));
            Computer.Register(cpu);
            try
            {
                var sensors = new SensorsInforamtion();
                string json = sensors.Get();
                Assert.Contains("\"HardwareName\": \"Test CPU\"", json);
                Assert.Contains("\"Name\": \"Core #2\"", json);
                Assert.Equal(3, sensors.GetObject().Count);
                Assert.Equal(47, sensors.GetCPUTemperature());
                Assert.Equal(47, sensors.GetCPUTemp());

                // Sub-hardware is refreshed before its sensors are read.
                var sub = new StandInHardware("Test CPU die", HardwareType.Cpu, new StandInSensor("Die", SensorType.Load, 5f));
                cpu.AddSubHardware(sub);
                Assert.Equal(4, sensors.GetObject().Count);
                Assert.Equal(1, sub.UpdateCount);

                // A temperature sensor without a reading ends in the error value.
                cpu.AddSensor(new StandInSensor("Core #3", SensorType.Temperature));
                Assert.Equal(-1, sensors.GetCPUTemperature());
            }
            finally
            {
                Computer.Unregister(cpu);
            }
        }

        [Fact]
        public void AplicationManager_RunsWithArgumentsAndCountsRunningProcesses()
        {
            var manager = new AplicationManager();
            Assert.Equal("hello torvimex\n", manager.RunAplicationWithCommand("echo", "hello torvimex"));

            string self = Process.GetCurrentProcess().ProcessName;
            Assert.True(manager.CheckAplicationIsAllRun(self) >= 1);
            Assert.True(manager.CheckAplicationIsRun(self));
            Assert.Equal(0, manager.CheckAplicationIsAllRun("h8-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void ApplicationInformation_FindsTorviMexByItsOwnProcessName()
        {
            // this test runs under dotnet, which is not TorviMex
            Assert.False(ApplicationInformation.IsTorviMexRunning());

            string program = Path.Combine(dir, "TorviMex");
            File.Copy("/bin/sleep", program);
            using var running = Process.Start(program, "30");
            try
            {
                Assert.True(ApplicationInformation.IsTorviMexRunning());
            }
            finally
            {
                running.Kill();
                running.WaitForExit();
            }
        }

        [Fact]
        public void ImageProcessor_ReadsAnImageAsBase64AndRefusesOtherFiles()
        {
            byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
            string image = Path.Combine(dir, "pixel.PNG");
            File.WriteAllBytes(image, png);
            string text = Path.Combine(dir, "note.txt");
            File.WriteAllText(text, "not an image");

            var processor = new ImageProcessor();
            var result = processor.GetBase64Image(image);
            Assert.True(result.Status);
            Assert.Equal(Convert.ToBase64String(png), result.Result);
            Assert.Equal("png", result.Type);

            Assert.False(processor.GetBase64Image(text).Status);
            Assert.False(processor.GetBase64Image(Path.Combine(dir, "missing.png")).Status);
        }

        [Fact]
        public void SBExeCustomAplication_RecognisesContentFileAndReadsItsPackage()
        {
            string content = Path.Combine(dir, "app.sbe");
            File.WriteAllText(content, "<html></html>");
            string package = "{\"apiVersion\":\"1\",\"metadata\":{\"title\":\"H8 App\"}}";
            File.WriteAllText(Path.Combine(dir, "package.json"), package);

            var app = new TorviMex.sb.ATPI.SBExeCustomAplication.SBExeCustomAplication(content);
            Assert.True(app.isCustom());
            Assert.Equal(package, app.getPackage());

            var other = new TorviMex.sb.ATPI.SBExeCustomAplication.SBExeCustomAplication(Path.Combine(dir, "package.json"));
            Assert.False(other.isCustom());
            Assert.Null(other.getPackage());
        }
    }
}
