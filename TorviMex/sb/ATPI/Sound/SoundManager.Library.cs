/*
 * Defines seven multimedia key names and a set of volume, mute and pause members. As written, the
 * setters and SimulateMultimediaKey do nothing, GetSystemVolume returns 5, and every bool member
 * returns true whatever the argument.
 */
namespace TorviMex.sb.ATPI.Sound;
class SoundManager
{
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
    public void SetSystemVolume(float volume)
    {
    }

    public float GetSystemVolume()
    {
        return 5;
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

    public void SimulateMultimediaKey(MultimediaKeys key)
    {
    }
}
