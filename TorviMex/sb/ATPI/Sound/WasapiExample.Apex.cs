/*
 * Holds a single Wasapi method whose body is empty, so calling it does nothing.
 */
namespace TorviMex.sb.ATPI.Sound
{
    internal class WasapiExample
    {
        public void Wasapi()
        {
        }
    }
}
