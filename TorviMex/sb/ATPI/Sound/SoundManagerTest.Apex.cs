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

            // Set the volume on the system: a WM_APPCOMMAND carries no level, so the default
            // playback device (Core Audio) is set to volume / 100.
            using (var enumerator = new NAudio.CoreAudioApi.MMDeviceEnumerator())
            using (var device = enumerator.GetDefaultAudioEndpoint(NAudio.CoreAudioApi.DataFlow.Render, NAudio.CoreAudioApi.Role.Multimedia))
            {
                device.AudioEndpointVolume.MasterVolumeLevelScalar = volume / 100f;
            }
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
