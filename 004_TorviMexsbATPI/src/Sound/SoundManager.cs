namespace TorviMex.sb.ATPI.Sound
{
    /// <summary>
    /// Provides methods for managing system sound, including adjusting volume, muting/unmuting,
    /// pausing/resuming media playback, and simulating multimedia key presses.
    /// </summary>
    internal class SoundManager
    {



        public void SetSystemVolume(float volume)
        {

        }

        public float GetSystemVolume()
        {

            return 0;
        }

        public bool MuteUnmute(bool muteUnmute)
        {
            return false;
        }

        public bool GetMuteUnmute()
        {
            return false;
        }

        public bool PauseResume(bool pauseResume)
        {
            return false;
        }

        public void SimulateMultimediaKey(MultimediaKeys key)
        {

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
