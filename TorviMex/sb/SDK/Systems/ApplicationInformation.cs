/*
 * Checks for running processes by name: IsApplicationRunning for any given name, IsTorviMexRunning
 * for the fixed name TorviMex, which also reports its finding through Debugger.Log.
 */
using System.Diagnostics;
using static TorviMex.sb.SDK.ExceptionSB.ExceptionSBAbstract;

namespace TorviMex.sb.SDK.Systems
{
    internal class ApplicationInformation
    {
        public static bool IsApplicationRunning(string processName) {
            // Process names carry no .exe extension, so the argument must omit it; an empty array
            // means no process matched.
            var processes = Process.GetProcessesByName(processName);
            return processes.Length > 0;
        }
        public static bool IsTorviMexRunning()
        {
            bool isRunning = false;
            // TorviMex runs from its own executable, so its process carries that file's name.
            string processName =  "TorviMex";
            Process[] processes = Process.GetProcessesByName(processName);
            if (processes.Length > 0)
            {
                // Debugger.Log prints only while Debugger.IsDebugEnabled is true, and it starts
                // false, so both branches stay silent unless debugging was switched on.
                Debugger.Log("The application is running");
                isRunning= true;
               

            }
            else
            {
                Debugger.Log("The application is not running");
            }
            return isRunning;
        }
    }
}
