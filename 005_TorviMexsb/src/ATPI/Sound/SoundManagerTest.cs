using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace TorviMex.sb.ATPI.Sound
{
    internal class SoundManagerTest
    {
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        // Definition of the SendMessage method as a P/Invoke function that takes as parameters a window, a message, and two arguments, and returns a result
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessageW(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Validates the range only and changes nothing.
        /// </summary>
        public void SetApplicationVolume(string applicationName, int volume)
        {
            // Check that the volume is between 0 and 100
            if (volume < 0 || volume > 100)
            {
                throw new ArgumentException("Volume must be between 0 and 100.");
            }
        }

        public void SetSystemVolume(int volume)
        {
            // Check that the volume is between 0 and 100
            if (volume < 0 || volume > 100)
            {
                throw new ArgumentException("Volume must be between 0 and 100.");
            }

            // Set the volume on the system
            const int WM_APPCOMMAND = 0x319;
            IntPtr HWND_BROADCAST = (IntPtr)0xffff;
            // The 0–100 volume is doubled into lParam, giving 0–200.
            IntPtr newVolume = (IntPtr)(volume * 2);
            // The message is broadcast to every top-level window.
            SendMessageW(HWND_BROADCAST, WM_APPCOMMAND, IntPtr.Zero, newVolume);
        }

        public int GetApplicationVolume(string applicationName)
        {
            // Always returns 0.
            int volume = 0;

            // Return the volume of the application
            return volume / 2;
        }

        public int GetSystemVolume()
        {
            return 0;
        }
    }
}
