using System;
using System.Diagnostics;
using System.IO;
using Serilog;

using WebSocketSharp;

namespace TorviMex.sb.SDK
{
    /// <summary>
    /// The <c>Log</c> class provides static methods for logging messages with different severity levels.<br />
    /// It can be used to log information, warnings, and errors.<br />
    /// You can call the static <c>Information</c> method to log an information message (e.g., <c>Information("message")</c>),<br />
    /// Call the static <c>Warning</c> method to log a warning message (e.g., <c>Warning("message")</c>).<br />
    /// Call the static <c>Error</c> method to log an error message (e.g., <c>Error("message")</c>).<br />
    /// </summary>
    public class Log
    {
        /// <summary>
        /// One logger for all the messages, on the same shared daily file.
        /// </summary>
        static readonly Serilog.ILogger Logger = new Serilog.LoggerConfiguration()
            .MinimumLevel.Verbose()
            .WriteTo.File("TorviMex.log", rollingInterval: Serilog.RollingInterval.Day, shared: true)
            .WriteTo.Console()
            .CreateLogger();

        /// <summary>
        /// Enables or disables debugging mode. 
        /// </summary>
        public static void IsDebug(bool debug)
        {
            if (debug == true)
                GetLogger();
        }

        /// <summary>
        /// Records information about the execution of actions. Useful in the phase of configuring and launching the mod.
        /// </summary>
        public static Serilog.ILogger GetLogger()
        {
            
            // Builds a new logger on every call; the caller owns it and must dispose it to flush
            // and release the log file.
            return new Serilog.LoggerConfiguration()
                .MinimumLevel.Debug()
                .WriteTo.File("TorviMex.log")
                .WriteTo.Console()
                .CreateLogger();
        }


        /// <summary>
        /// Writes at Information level to the shared logger. Daily rolling names the file TorviMex
        /// plus a yyyyMMdd stamp before .log, which is not the TorviMex.log that GetLogger writes.
        /// </summary>
        public static void SInformation(string message)
        {
            Logger.Information(message);
        }
        public static void SInfo(string message)
        {
            Logger.Information(message);
        }

        /// <summary>
        /// Same logger as SInformation, but needs an instance of Log.
        /// </summary>
        public void Information(string message)
        {
            Logger.Information(message);
        }
        public void Info(string message)
        {
            Logger.Information(message);
        }


        /// <summary>
        /// Writes at Information level to the same daily-rolling file as SInformation.
        /// </summary>
        public static void Debug(string message)
        {
            Logger.Information(message);
        }

        public static void SWarning(string message)
        {
            Logger.Warning(message);
        }

        public static void SWarn(string message)
        {
            Logger.Warning(message);
        }

        public void Warning(string message)
        {
            Logger.Warning(message);
        }

        public void Warn(string message)
        {
            Logger.Warning(message);
        }


        public static void SError(string message)
        {
            Logger.Error(message);
        }

        public void Error(string message)
        {
            Logger.Error(message);
        }


        public static void SFatal(string message)
        {
            Logger.Fatal(message);
        }

        public void Fatal(string message)
        {
            Logger.Fatal(message);
        }


        public static void SVerbose(string message)
        {
            Logger.Verbose(message);
        }

        public void Verbose(string message)
        {
            Logger.Verbose(message);
        }
    }

}
