/*
 * Speaker model API in which adding and removing models change nothing, and RecognizeSpeaker
 * returns null for any sample.
 */
using System.Collections.Generic;

namespace TorviMex.sb.ATPI.TESTY
{
    internal class SpeakerRecognition
    {
        public void AddSpeakerModel(string speakerName, List<double[]> voiceSamples)
        {

        }

        public void RemoveSpeakerModel(string speakerName)
        {

        }

        public string RecognizeSpeaker(double[] voiceSample)
        {
            return null;
        }
    }
}
