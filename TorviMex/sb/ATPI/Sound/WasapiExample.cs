/*
 * Holds one method, Wasapi, whose body is empty, so calling it does nothing.
 */
namespace TorviMex.sb.ATPI.Sound
{
    /// <summary>
    /// Demonstrates capturing audio from the default WASAPI capture device.
    /// </summary>
    internal class WasapiExample
    {
        public void Wasapi()
        {

        }
    }
}
