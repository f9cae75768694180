/*
 * Declares volume getters and setters for one application and for the whole system, plus a
 * SendMessageW import and a window-enumeration delegate type. As written, the setters do nothing
 * and the getters always return 0, so 0 cannot be told apart from a real muted level.
 */
using System;
using System.Runtime.InteropServices;
using static TorviMex.sb.ATPI.Sound.SoundManager;
using System.Windows.Forms;

namespace TorviMex.sb.ATPI.Sound
{
    /// <summary>
    /// Provides methods for manipulating application and system volumes.
    /// Includes functions for setting and getting volume levels for both specific applications and the overall system.
    /// </summary>
    internal class SoundManagerTest
    {
        // Importing Windows User32 library for window manipulation
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessageW(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Has the shape that EnumWindows expects for its callback: return true to keep enumerating
        /// and false to stop.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Sets the volume level for the specified application.
        /// </summary>
        /// <param name="applicationName">The name of the application whose volume is to be set.</param>
        /// <param name="volume">The desired volume level (0 - 100) for the application.</param>
        public void SetApplicationVolume(string applicationName, int volume)
        {
        }

        /// <summary>
        /// Sets the overall system volume level.
        /// </summary>
        /// <param name="volume">The desired system volume level (0 - 100).</param>
        public void SetSystemVolume(int volume)
        {
        }

        /// <summary>
        /// Gets the current volume level for the specified application.
        /// </summary>
        /// <param name="applicationName">The name of the application whose volume is to be retrieved.</param>
        /// <returns>The current volume level (0 - 100) for the application.</returns>
        public int GetApplicationVolume(string applicationName)
        {
            // Always 0, whatever the application name.
            return 0;
        }

        /// <summary>
        /// Gets the current overall system volume level.
        /// </summary>
        /// <returns>The current system volume level (0 - 100).</returns>
        public int GetSystemVolume()
        {
            // Always 0, whatever the actual system volume.
            return 0;
        }
    }
}
