/*
 * Declares speaker-model operations whose bodies are empty: adding and removing do nothing, and
 * RecognizeSpeaker always returns an empty string.
 */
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
            return "";
        }
    }
}
