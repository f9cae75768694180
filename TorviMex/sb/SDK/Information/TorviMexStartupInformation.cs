/*
 * Works out which content file and folder the app starts from, loads the package manifest, and
 * reports manifest metadata, icon details and process and system diagnostics. The constructor
 * chooses a `.sbe` file given as the second argument, or else the root private folder (the debug
 * folder in debug mode). It then parses the manifest through `PackageManager` and ends the process
 * if the manifest is invalid. The path and parsed JSON it stores are shared by every getter below,
 * so the constructor must finish before those getters are used.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using TorviMex.sb.SDK.Network;
using TorviMex.sb.SDK.Package;
using TorviMex.Config;
using TorviMex.sb.Instalize;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Drawing;
using System.Linq;

namespace TorviMex.sb.SDK.Information
{
    public class TorviMexStartupInformation
    {
        private readonly string _debugPath = "D:/repos/TorviMex/sb/Root_Private/";
        private readonly string _mainPath;
        private readonly string _mainFileName = "TorviMex.html";

        private string _configPath;
        private readonly string _configFileName;
        private readonly dynamic _jsonData;

        public DateTime DataGenerated { get; }
        public string? StartupPath { get; set; }

        public TorviMexStartupInformation(string[] args, PackageManager packageManager, Config.Config config, InstalizeManager instalize, Log logs)
        {
            _mainPath = instalize.GetRootPrivatePath();

            // The file must be the second argument, must exist, and must end in `.sbe` in any
            // letter case. For example, `{"x", "C:\docs\a.SBE"}` gives the folder `C:\docs` and
            // the file name `a.SBE`.
            bool IsSbe = args.Length > 1 && File.Exists(args[1]) && args[1].ToLower().Trim().EndsWith(".sbe");
            // A bare file name is taken from the working folder; the default content folder is the
            // fallback when the file has no folder.
            _configPath = IsSbe ? Path.GetDirectoryName(Path.GetFullPath(args[1])) ?? _mainPath : _mainPath;
            _configFileName = IsSbe ? Path.GetFileName(args[1]) : _mainFileName;

            // The debug folder only replaces the default folder, never a folder taken from a
            // `.sbe` argument.
            if (!IsSbe && config.IsDebug) _configPath = _debugPath;

            // A trailing separator lets `GetIconPath` join a relative icon name directly, so
            // `C:\docs` becomes `C:\docs\`.
            if (!_configPath.EndsWith("\\") && !_configPath.EndsWith("/")) _configPath += "\\";

            // With no package file, `_jsonData` stays null and every manifest getter returns null.
            if (packageManager.PackageFileExists())
            {
                var data = packageManager.ParsePackageFileFromJson(true);
                if (!packageManager.IsValidJsonFile(data))
                {
                    logs.Error($"Scheme file package.json is damaged of Path: {packageManager.GetPackageFilePath()}");
                    AlertDamaged();
                    // The process ends here, so invalid data is never stored in `_jsonData`.
                    Environment.Exit(0);
                }

                _jsonData = data;
            }

            // Stamped last, after the manifest has been read.
            DataGenerated = DateTime.Now;

            // Kept apart, so that building the class names no WPF type until a manifest is damaged.
            static void AlertDamaged() => AlertManager.Critical("Scheme file package.json is damaged", "Critical Error");
        }

        public string GetConfigPath() => _configPath;

        /// <summary>
        /// Compares ignoring case, against the root private path or the debug path.
        /// </summary>
        public bool IsMainPath() => _configPath.Equals(_mainPath, StringComparison.OrdinalIgnoreCase) || _configPath.Equals(_debugPath, StringComparison.OrdinalIgnoreCase);

        public string GetFileName() => _configFileName;

        public string GetFileExtension() => Path.GetExtension(_configFileName);

        /// <summary>
        /// The null-conditional chain returns null when no manifest was loaded.
        /// </summary>
        public string GetTitle() => _jsonData?.metadata?.title;

        public string GetDescription() => _jsonData?.metadata?.description;

        public string GetVersion() => _jsonData?.metadata?.version;

        public string GetApiVersion() => _jsonData?.apiVersion;

        public string GetAuthor() => _jsonData?.metadata?.author;

        public string GetLicense() => _jsonData?.metadata?.license;

        public string GetProjectUrl() => _jsonData?.metadata?.projectUrl;

        public dynamic GetSettings() => _jsonData?.spec;

        /// <summary>
        /// The icon name is taken as relative to the content folder, so `C:\docs\` plus `icon.png`
        /// gives `C:\docs\icon.png`.
        /// </summary>
        public string GetIconPath() => GetConfigPath() + _jsonData?.metadata?.icon;

        public string GetIconExtension()
        {
            string path = GetIconPath();
            return path == null ? null : Path.GetExtension(path);
        }

        public (int Width, int Height, long FileSize, string AverageColor) GetIconInfo()
        {
            string path = GetIconPath();
            // A missing file gives zero size and the fixed colour string instead of an exception.
            if (path == null || !File.Exists(path)) return (0, 0, 0, "FFFFFF");

            // The `using` block disposes the bitmap, releasing its hold on the image file.
            using (var bitmap = new Bitmap(path))
            {
                int width = bitmap.Width;
                int height = bitmap.Height;
                long fileSize = new FileInfo(path).Length;
                string averageColor = GetAverageColor(bitmap);
                return (width, height, fileSize, averageColor);
            }
        }

        /// <summary>
        /// Sums each channel over every pixel, divides by the pixel count with integer division,
        /// and formats the result as `#RRGGBB`. For example, the pixels (255,0,0) and (0,0,255)
        /// give `#7F007F`.
        /// </summary>
        private string GetAverageColor(Bitmap bitmap)
        {
            int r = 0, g = 0, b = 0;
            int total = bitmap.Width * bitmap.Height;

            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    var pixel = bitmap.GetPixel(x, y);
                    r += pixel.R;
                    g += pixel.G;
                    b += pixel.B;
                }
            }

            r /= total;
            g /= total;
            b /= total;

            return $"#{r:X2}{g:X2}{b:X2}";
        }

        public (TimeSpan Uptime, long MemoryUsage, double CpuUsage) GetProcessInfo()
        {
            var process = Process.GetCurrentProcess();
            var uptime = DateTime.Now - process.StartTime;
            var memoryUsage = process.WorkingSet64;

            // Processor time as a share of wall-clock uptime. For example, 500 ms of CPU over 1000
            // ms of uptime gives 50. With several cores busy, the value can pass 100.
            double cpuUsage = (process.TotalProcessorTime.TotalMilliseconds / uptime.TotalMilliseconds) * 100;

            return (uptime, memoryUsage, cpuUsage);
        }

        public string GetAppVersion() => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public DateTime GetBuildDate() => File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);

        public string GetOsVersion() => Environment.OSVersion.VersionString;

        public string GetArchitecture() => RuntimeInformation.OSArchitecture.ToString();

        public string GetAppPath() => AppDomain.CurrentDomain.BaseDirectory;

        public List<TcpConnection> GetUsedTcpPorts() => TcpConnectionHelper.GetAllTcpConnections();

        /// <summary>
        /// `TickCount64` counts milliseconds since the system started.
        /// </summary>
        public TimeSpan GetSystemUptime() => TimeSpan.FromMilliseconds(Environment.TickCount64);

        public TimeSpan GetAppUptime() => DateTime.Now - Process.GetCurrentProcess().StartTime;

        /// <summary>
        /// The second value is the GC heap size, not a machine memory total.
        /// </summary>
        public (long AvailableMemory, long TotalMemory) GetMemoryInfo()
        {
            var gcMemoryInfo = GC.GetGCMemoryInfo();
            return (gcMemoryInfo.TotalAvailableMemoryBytes, gcMemoryInfo.HeapSizeBytes);
        }

        /// <summary>
        /// Takes a snapshot of the process threads at call time, one text line per thread.
        /// </summary>
        public List<string> GetCurrentThreadsInfo() => Process.GetCurrentProcess().Threads
            .Cast<ProcessThread>()
            .Select(t => $"Thread ID: {t.Id}, State: {t.ThreadState}")
            .ToList();

        /// <summary>
        /// Each call adds another handler, so calling this twice prints the message twice on exit.
        /// </summary>
        public void RegisterExitEvent()
        {
                AppDomain.CurrentDomain.ProcessExit += (s, e) =>
                {
                    Console.WriteLine("Application is closing.");
                };
        }
    }
}
