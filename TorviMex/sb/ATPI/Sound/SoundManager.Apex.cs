/*
 * Sets and reads system volume, mute and pause state, and simulates media keys. As written, the
 * setters change nothing and the getters return constants: 10.0 for volume and true for every
 * bool.
 */
namespace TorviMex.sb.ATPI.Sound
{
    internal class SoundManager
    {
        public void SetSystemVolume(float volume)
        {

        }

        public float GetSystemVolume()
        {
            return 10.0f;
        }

        public bool MuteUnmute(bool muteUnmute)
        {
            return true;
        }

        public bool GetMuteUnmute()
        {
            return true;
        }

        public bool PauseResume(bool pauseResume)
        {
            return true;
        }

        /// <summary>
        /// The keys SimulateMultimediaKey takes, numbered 0 for PlayPause through 6 for VolumeDown
        /// by their default order.
        /// </summary>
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

        public void SimulateMultimediaKey(MultimediaKeys key)
        {

        }
    }
}
