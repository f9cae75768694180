/*
 * Holds one method, Wasapi, whose body is empty, so calling it has no effect.
 */
using Windows.Devices.Enumeration;
using DeviceClass = Windows.Devices.Enumeration.DeviceClass;
using WebSocketSharp.Server;
using WebSocketSharp;

namespace TorviMex.sb.ATPI.Sound;

class WasapiExample
{
    public void Wasapi()
    {
    }
}
