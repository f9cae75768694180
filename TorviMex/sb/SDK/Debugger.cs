using System;
using System.Windows;
using TorviMex.sb.SDK;

namespace TorviMex.sb.SDK
{
    /// <summary>
    /// The <c>Debugger</c> class provides static methods for logging and debugging purposes.<br />
    /// It can be used to log messages and enable or disable debugging.<br />
    /// You can call the static <c>Log</c> method to log a message (e.g., <c>message</c>).<br />
    /// The <c>IsDebugEnabled</c> property determines whether debug messages are displayed in the console.<br />
    /// </summary>
    class Debugger
    {
        /// <summary>
        /// Static and false at start, so Log, Error, Warning and Info print nothing until
        /// IsDebug(true) runs or the property is set.
        /// </summary>
        public static bool IsDebugEnabled { get; set; } = false;
        /// <summary>
        /// Sets one flag shared by the whole process, so turning it off anywhere silences every
        /// caller.
        /// </summary>
        public static void IsDebug(bool IsDebug)
        {
            if(IsDebug)
                IsDebugEnabled = true;
            else
                IsDebugEnabled = false;
        }
        public static void Log(string message)
        {
            if(IsDebugEnabled)
                Console.WriteLine($"[LOG] {message}");
        }

        public static void Error(string message)
        {
            if (IsDebugEnabled)
                Console.WriteLine($"[ERROR] {message}");
        }

        public static void Warning(string message)
        {
            if (IsDebugEnabled)
                Console.WriteLine($"[WARNING] {message}");
        }

        public static void Info(string message)
        {
            if (IsDebugEnabled)
                Console.WriteLine($"[INFO] {message}");
        }
    }
}
