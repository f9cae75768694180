using TorviMex.sb.SDK.Profile;
using TorviMex.sb.SDK.Network;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using static TorviMex.SBWindow;

namespace TorviMex.sb.SDK.Information
{
    public class TorviMexStartupInformation
    {
        /// <summary>
        /// Taken once when the object is built, in UTC, unlike the local times used for the uptimes
        /// below.
        /// </summary>
        public DateTime DataGenerated { get; } = DateTime.UtcNow;
        public string? StartupPath { get; set; }

        public string GetConfigPath()
        {

            return "";
        }

        public bool IsMainPath()
        {
            // Directory.Exists returns false rather than throwing for a missing, invalid or
            // inaccessible path.
            return Directory.Exists(getAppPath() + @"/");
        }

        /// <summary>
        /// Pobiera nazwę pliku na podstawie aktualnie wykonywanego kodu.
        /// </summary>
        /// <returns>Nazwa pliku.</returns>
        public string GetFileName()
        {
            return GetPackageInfromations().Title;
        }
       
        /// <summary>
        /// Pobiera rozszerzenie pliku na podstawie aktualnie wykonywanego kodu.
        /// </summary>
        /// <returns>Rozszerzenie pliku.</returns>
        public string GetFileExtension()
        {
            // Trim removes dots from both ends: ".sbx" becomes "sbx" and "..x." becomes "x".
            return MapExtensions.Trim('.');
        }
        /// <summary>
        /// Pobiera tytuł pliku.
        /// </summary>
        /// <returns>Tytuł pliku.</returns>
        public string GetTitle()
        {
            return GetPackageInfromations().Title;
        }

        /// <summary>
        /// Pobiera opis pliku.
        /// </summary>
        /// <returns>Opis pliku.</returns>
        public string GetDescription()
        {
            return GetPackageInfromations().Description;
        }

        /// <summary>
        /// Pobiera wersję pliku.
        /// </summary>
        /// <returns>Wersja pliku.</returns>
        public string GetVersion()
        {
            return GetPackageInfromations().Version;
        }

        /// <summary>
        /// Pobiera wersję API.
        /// </summary>
        /// <returns>Wersja API.</returns>
        public string GetApiVersion()
        {
            return "API";
        }
        /// <summary>
        /// Pobiera twórcę pliku.
        /// </summary>
        /// <returns>Twórca pliku.</returns>
        public string GetAuthor()
        {
            return GetPackageInfromations().Author;
        }
        /// <summary>
        /// Pobiera licencję pliku.
        /// </summary>
        /// <returns>Licencja pliku.</returns>
        public string GetLicense()
        {
            return GetPackageInfromations().License;
        }
        /// <summary>
        /// Pobiera link do projektu.
        /// </summary>
        /// <returns>Link do projektu.</returns>
        public string GetProjectUrl()
        {
            return GetPackageInfromations().ProjectUrl;
        }

        /// <summary>
        /// Pobiera ustawienia aplikacji.
        /// </summary>
        /// <returns>Ustawienia aplikacji jako obiekt.</returns>
        public object GetSettings()
        {
            // Przykładowe ustawienia aplikacji
            return new
            {
                TorviMexPlugins = true,
                TorviMexPluginsApi = false,
            };
        }

        /// <summary>
        /// Pobiera ścieżkę do pliku ikony aplikacji.
        /// </summary>
        /// <returns>Ścieżka do pliku ikony.</returns>
        public string GetIconPath()
        {
            return getAppPath();
        }


        /// <summary>
        /// Pobiera rozszerzenie pliku ikony aplikacji.
        /// </summary>
        /// <returns>Rozszerzenie pliku ikony.</returns>
        public string GetIconExtension()
        {
            var icon = Path.GetExtension(getAppPath());
            // Falls back to ".png" when the path has no extension. A folder path gives ".png" and
            // "icon.ico" gives ".ico".
            return string.IsNullOrEmpty(icon) ? ".png" : icon;
        }
        /// <summary>
        /// Pobiera szczegóły głównego pliku ikony (np. rozdzielczość, rozmiar).
        /// </summary>
        /// <returns>Szczegóły pliku ikony.</returns>
        public (int width, int height, long size, string extension) GetIconInfo()
        {
            
            var iconPath = GetIconPath();

            // Throws instead of returning defaults, so callers must handle FileNotFoundException.
            if (!File.Exists(iconPath))
                throw new FileNotFoundException("Icon file not found.", iconPath);

            // Length is in bytes and Extension keeps the leading dot, e.g. ".ico".
            var info = new FileInfo(iconPath);

            // Zwracanie przykładowych danych
            return (
                width: 64,
                height: 64,
                size: info.Length,
                extension: info.Extension
            );
        }

        /// <summary>
        /// Pobiera informacje o zużyciu zasobów.
        /// </summary>
        /// <returns>Zużycie zasobów (np. pamięć, CPU).</returns>
        public (TimeSpan uptime, long workingSet, double cpuUsage) GetProcessInfo()
        {
            // Process.StartTime is local time, so uptime is taken from DateTime.Now, not UtcNow.
            var process = Process.GetCurrentProcess();

            var uptime = DateTime.Now - process.StartTime; // Czas działania procesu
            long workingSet = process.WorkingSet64;        // Użycie pamięci w bajtach
            double cpuUsage = 0;

            // Blocks the calling thread for about 100 ms. On the UI thread the window freezes for
            // that time.
            try
            {
                var startTime = DateTime.UtcNow;
                var startCpuUsage = process.TotalProcessorTime;

                // Czekaj chwilę, aby obliczyć zużycie CPU
                Thread.Sleep(100);

                var endTime = DateTime.UtcNow;
                var endCpuUsage = process.TotalProcessorTime;

                // Example: 50 ms of CPU over 100 ms on 4 cores gives 50 / (4 × 100) × 100 = 12.5%.
                // Dividing by ProcessorCount puts a fully busy machine near 100.
                var cpuTimeUsed = (endCpuUsage - startCpuUsage).TotalMilliseconds;
                var elapsedTime = (endTime - startTime).TotalMilliseconds;

                // Procentowe zużycie CPU
                cpuUsage = cpuTimeUsed / (Environment.ProcessorCount * elapsedTime) * 100;
            }
            catch (Exception ex)
            {
                // A failure to read processor time gives 0%, so 0 can mean idle or unreadable.
                cpuUsage = 0;
            }

            return (uptime, workingSet, cpuUsage);
        }


        /// <summary>
        /// Pobiera wersję środowiska uruchomieniowego .NET.
        /// </summary>
        /// <returns>Wersja środowiska uruchomieniowego.</returns>
        public string GetAppVersion()
        {
            // Environment.Version is the .NET runtime version, not this application's assembly
            // version.
            return Environment.Version.ToString();
        }

        /// <summary>
        /// Pobiera datę kompilacji zainstalowanej wersji TorviMex..
        /// </summary>
        /// <returns>Data wydania pliku.</returns>
        public DateTime GetBuildDate()
        {
            // Location is empty when the app is bundled as a single file, and then MinValue is
            // returned. The last-write time changes when the file is copied or touched.
            var location = Assembly.GetExecutingAssembly().Location;
            if (!string.IsNullOrEmpty(location) && File.Exists(location))
            {
                return File.GetLastWriteTime(location);
            }
            else
            {

                // MinValue marks an unknown date, so callers test for it.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Pobiera wersję systemu operacyjnego.
        /// </summary>
        public string GetOsVersion()
        {
            // On .NET 5 and later this reports the actual Windows version without a compatibility
            // manifest.
            return Environment.OSVersion.VersionString;
        }
        /// <summary>
        /// Pobiera architekturę systemu (32/64-bit).
        /// </summary>
        /// <returns>Architektura systemu.</returns>
        public string GetArchitecture()
        {
            // This is the OS architecture, so a 32-bit process on 64-bit Windows still reports
            // X64.
            return RuntimeInformation.OSArchitecture.ToString();
        }

 

        /// <summary>
        /// Pobiera listę używanych portów TCP.
        /// </summary>
        /// <returns>Lista używanych portów TCP.</returns>
        public List<TcpConnection> GetUsedTcpPorts()
        {
            return TcpConnectionHelper.GetAllTcpConnections();
        }

    


        /// <summary>
        /// Zwraca ścieżkę startową aplikacji.
        /// </summary>
        /// <returns>Ścieżka startowa aplikacji.</returns>
        public string GetAppPath()
        {
            return getAppPath();
        }
        /// <summary>
        /// Pobiera czas uruchomienia systemu operacyjnego.
        /// </summary>
        public TimeSpan GetSystemUptime()
        {
            // Czas od uruchomienia systemu (w milisekundach) przeliczony na "ticks"
            return new TimeSpan(Environment.TickCount64 * TimeSpan.TicksPerMillisecond);
        }

        /// <summary>
        /// Pobiera czas uruchomienia aplikacji.
        /// </summary>
        public TimeSpan GetAppUptime()
        {
            var process = Process.GetCurrentProcess(); // Automatycznie bieżące uruchomienie programu/aplikacji
            // Both times are local, so a clock or daylight-saving change during the run shifts the
            // result.
            return DateTime.Now - process.StartTime;
        }

        /// <summary>
        /// Pobiera ilość zużytej pamięci przez aplikację.
        /// </summary>
        public (long working, long gc) GetMemoryInfo()
        {
            // Working set is the whole process's physical memory in bytes. GetTotalMemory(false)
            // estimates the managed heap without forcing a collection, so it is usually smaller.
            return (Environment.WorkingSet, GC.GetTotalMemory(false));
        }

        public List<string> GetCurrentThreadsInfo()
        {
            var threads = new List<string>();
            foreach (ProcessThread thread in Process.GetCurrentProcess().Threads)
                threads.Add($"Thread ID: {thread.Id}, State: {thread.ThreadState}");
            return threads;
        }

        public void RegisterExitEvent()
        {

        }
    }

}
