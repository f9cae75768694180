/*
 * Gathers runtime facts about the program and its host: plugin template metadata from
 * TemplatePluginData, process, OS and memory figures, open TCP ports and uptimes.
 * RegisterExitEvent hooks a handler on the current AppDomain for unhandled exceptions. The handler
 * writes the message to the console and then ends the process at once with FailFast.
 */
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.Log.MessageType;
using TorviMex.SBWindow.Plugin;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using static System.Runtime.InteropServices.RuntimeInformation;

namespace TorviMex.sb.SDK.Information
{
    public class TorviMexStartupInformation
    {
        /// <summary>
        /// Captured once, when the object is created, not at each read.
        /// </summary>
        public DateTime DataGenerated { get; } = DateTime.Now;
        public string StartupPath { get; set; }

        public string GetConfigPath() => Path.Combine(StartupPath, "config.json");

        /// <summary>
        /// True only when config.json exists inside StartupPath. A null StartupPath makes
        /// Path.Combine throw, so StartupPath must be set before this or GetConfigPath is called.
        /// </summary>
        public bool IsMainPath() => File.Exists(GetConfigPath());

        public string GetFileName() => TemplatePluginData.FileName;
        public string GetFileExtension() => TemplatePluginData.FileExtension;
        public string GetTitle() => TemplatePluginData.Title;
        public string GetDescription() => TemplatePluginData.Description;
        public string GetVersion() => TemplatePluginData.Version;
        public string GetApiVersion() => TemplatePluginData.ApiVersion;
        public string GetAuthor() => TemplatePluginData.Author;
        public string GetLicense() => TemplatePluginData.License;
        public string GetProjectUrl() => TemplatePluginData.ProjectUrl;
        public dynamic GetSettings() => TemplatePluginData.Settings;
        public string GetIconPath() => TemplatePluginData.IconPath;
        public string GetIconExtension() => TemplatePluginData.IconExtension;
        public (int width, int height, long iconSize, string fileType) GetIconInfo() => TemplatePluginData.GetIconInfo();


        public (TimeSpan elapsedRunningTime, long systemUptime, double cpuUsage) GetProcessInfo() => TemplatePluginData.GetProcessInfo();
        /// <summary>
        /// Formats the process-info tuple, giving text such as (00:01:00, 123, 0.5) rather than a
        /// version number.
        /// </summary>
        public string GetAppVersion() => GetProcessInfo().ToString();
        /// <summary>
        /// Last-write time of the working folder, which changes whenever an entry is added to or
        /// removed from that folder.
        /// </summary>
        public DateTime GetBuildDate() => File.GetLastWriteTime(Environment.CurrentDirectory);
        public string GetOsVersion() => OSDescription;
        public string GetArchitecture() => OSArchitecture.ToString();
        public string GetAppPath() => Directory.GetCurrentDirectory();
        public List<TcpConnection> GetUsedTcpPorts() => TcpConnection.GetOpenPorts();
        /// <summary>
        /// TickCount64 counts milliseconds since system start and does not wrap the way the 32-bit
        /// TickCount does after about 24.9 days.
        /// </summary>
        public TimeSpan GetSystemUptime() => TimeSpan.FromMilliseconds(Environment.TickCount64);
        /// <summary>
        /// Both sides use local time, so changing the clock while the program runs shifts the
        /// result.
        /// </summary>
        public TimeSpan GetAppUptime() => DateTime.Now - Process.GetCurrentProcess().StartTime;
        /// <summary>
        /// Returns the process working set paired with system free memory. The first NextValue of a
        /// new counter may return 0. The counter is disposed after the read.
        /// </summary>
        public (long totalMemory, long availableMemory) GetMemoryInfo()
        {
            using PerformanceCounter counter = new PerformanceCounter("Memory", "Available Bytes");
            return (Environment.WorkingSet, (long)counter.NextValue());
        }

        public List<string> GetCurrentThreadsInfo()
        {
            Process currentProcess = Process.GetCurrentProcess();
            List<string> infoList = new List<string>();

            foreach (ProcessThread thread in currentProcess.Threads)
            {
                // Each entry gives a thread's OS ID and state, for example Thread ID: 4120, State:
                // Wait.
                infoList.Add($"Thread ID: {thread.Id}, State: {thread.ThreadState}");
            }

            return infoList;
        }

        public void RegisterExitEvent() {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
        }

        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Console.WriteLine("MyHandler caught : " + ((Exception)args.ExceptionObject).Message);
            Console.WriteLine("Runtime terminating: {0}", args.IsTerminating);
            // FailFast ends the process without running finally blocks or finalizers and writes
            // the message to the event log.
            Environment.FailFast(((Exception)args.ExceptionObject).Message,new Exception(((Exception)args.ExceptionObject).Message));
        }
    }
}
