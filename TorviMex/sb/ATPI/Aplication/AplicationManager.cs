/*
 * Launches and looks up external processes. RunAplication opens a path through the shell and
 * reports false on any exception. RunAplicationWithCommand runs a program without a window and
 * returns all of its standard output after it exits. The two checks test or count running
 * processes by name.
 */
using System.Diagnostics;
using TorviMex.sb.SDK.Systems;

namespace TorviMex.sb.ATPI.Aplication
{
    internal class AplicationManager
    {
        public bool RunAplication(string path)
        {
            try
            {
                return Process.Start(new ProcessStartInfo(path) { UseShellExecute = true }) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public string RunAplicationWithCommand(string path, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(path, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(startInfo))
            {
                // The output is read to the end before WaitForExit, so the child cannot block on a
                // full output pipe while this side waits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
        public bool CheckAplicationIsRun(string name)
        {
            return ApplicationInformation.IsApplicationRunning(name);
        }
        public int CheckAplicationIsAllRun(string name)
        {
            // Gives 0 when no process of that name runs.
            return Process.GetProcessesByName(name).Length;
        }

    }
}
