/*
 * Adding and removing a speaker model do nothing, and RecognizeSpeaker returns an empty string for
 * any sample.
 */
using System.Collections.Generic;

namespace TorviMex.sb.ATPI.TESTY;

class SpeakerRecognition
{
    public void AddSpeakerModel(string speakerName, List<double[]> voiceSamples)
    {
    }

    public void RemoveSpeakerModel(string speakerName)
    {
    }

    public string RecognizeSpeaker(double[] voiceSample)
    {
        return "";
    }
}
