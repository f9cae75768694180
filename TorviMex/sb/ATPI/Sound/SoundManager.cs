using NAudio.CoreAudioApi;
using System.Diagnostics;

namespace TorviMex.sb.ATPI.Sound
{
    /// <summary>
    /// Provides methods for managing system sound, including adjusting volume, muting/unmuting,
    /// pausing/resuming media playback, and simulating multimedia key presses.
    /// </summary>
    internal class SoundManager
    {
        private const int WM_APPCOMMAND = 0x319;
        private const int APPCOMMAND_MEDIA_PLAY = 46;
        private const int APPCOMMAND_MEDIA_PAUSE = 47;

        // APPCOMMAND values in the order of MultimediaKeys
        private static readonly int[] AppCommands = { 14, 13, 11, 12, 8, 10, 9 };

        /// <summary>
        /// Default playback device of the system (Core Audio).
        /// </summary>
        private static MMDevice GetDefaultDevice()
        {
            using (MMDeviceEnumerator enumerator = new MMDeviceEnumerator())
            {
                return enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
            }
        }

        /// <summary>
        /// Sends the command as a key message to the application window; Windows handles it as the
        /// multimedia key.
        /// </summary>
        private static void SendAppCommand(int command)
        {
            IntPtr handle = Process.GetCurrentProcess().MainWindowHandle;
            SoundManagerTest.SendMessageW(handle, WM_APPCOMMAND, handle, (IntPtr)(command << 16));
        }

        /// <param name="volume">The system volume level (0 - 100).</param>
        public void SetSystemVolume(float volume)
        {
            using (MMDevice device = GetDefaultDevice())
            {
                device.AudioEndpointVolume.MasterVolumeLevelScalar = volume / 100f;
            }
        }

        /// <returns>The system volume level (0 - 100).</returns>
        public float GetSystemVolume()
        {
            using (MMDevice device = GetDefaultDevice())
            {
                return device.AudioEndpointVolume.MasterVolumeLevelScalar * 100f;
            }
        }

        /// <returns>True when the device is now muted (or unmuted) as asked.</returns>
        public bool MuteUnmute(bool muteUnmute)
        {
            using (MMDevice device = GetDefaultDevice())
            {
                device.AudioEndpointVolume.Mute = muteUnmute;
                return device.AudioEndpointVolume.Mute == muteUnmute;
            }
        }

        public bool GetMuteUnmute()
        {
            using (MMDevice device = GetDefaultDevice())
            {
                return device.AudioEndpointVolume.Mute;
            }
        }

        /// <param name="pauseResume">True pauses, false resumes media playback.</param>
        public bool PauseResume(bool pauseResume)
        {
            SendAppCommand(pauseResume ? APPCOMMAND_MEDIA_PAUSE : APPCOMMAND_MEDIA_PLAY);
            return true;
        }

        public void SimulateMultimediaKey(MultimediaKeys key)
        {
            SendAppCommand(AppCommands[(int)key]);
        }

        public enum MultimediaKeys
        {
            PlayPause,
            Stop,
            NextTrack,
            PreviousTrack,
            VolumeMute,
            VolumeUp,
            VolumeDown
        }

    }
}
