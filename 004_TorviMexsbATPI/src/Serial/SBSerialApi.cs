using CefSharp.Wpf;
using Jering.Javascript.NodeJS;
using System.IO.Ports;

namespace TorviMex.sb.ATPI.Serial
{
    /// <summary>
    /// Class for managing serial communication in TorviMex application.
    /// </summary>
    internal class SBSerialApi
    {
        // Serial port object to communicate with external devices.
        public SerialPort _serialPort;

        // Array containing available ports.
        public string[] GetPorts;

        // List containing error messages.
        public List<string> GetError;

        // Indicates whether the serial port is open or closed.
        public bool IsOpen;

        /// <summary>
        /// Chromium browser object to interact with JavaScript from the browser side.
        /// </summary>
        public ChromiumWebBrowser browse { get; set; }

        /// <summary>
        /// Represents the response containing available serial ports.
        /// </summary>
        public class ResponsePort
        {
            public bool Success { get; set; }
            public string[] Result { get; set; }
        }

        /// <summary>
        /// Gets the available serial ports.
        /// </summary>
        /// <returns>An object representing the response containing available serial ports.</returns>
        public ResponsePort GetPort()
        {
            return new ResponsePort
            {
                Success = false,
                Result = new string[] { }
            };
        }

        /// <summary>
        /// Opens a serial connection on the specified port with a given baud rate.
        /// </summary>
        /// <param name="port">The COM port to connect to (default is "COM4").</param>
        /// <param name="baudRate">The baud rate for communication (default is 9600).</param>
        /// <returns>True if connection successful, otherwise false.</returns>
        public bool connect(string port = "COM4", int baudRate = 9600)
        {
            return false;
        }

        /// <summary>
        /// Closes the serial connection.
        /// </summary>
        /// <returns>True if disconnection successful, otherwise false.</returns>
        public bool disconnect()
        {
            return false;
        }

        /// <summary>
        /// Reads data from the serial port.
        /// </summary>
        /// <returns>The data read from the serial port.</returns>
        public string GetData()
        {
            return "";
        }

        /// <summary>
        /// Callback method for handling received data.
        /// </summary>
        /// <param name="callback">The callback function name.</param>
        /// <returns>True if callback execution successful, otherwise false.</returns>
        public bool CallBack(string calback)
        {
            return false;
        }

        /// <summary>
        /// Sends data to the serial port.
        /// </summary>
        /// <param name="data">The data to send.</param>
        /// <returns>True if sending data was successful, otherwise false.</returns>
        public bool sendData(string data)
        {
            return false;
        }

        /// <summary>
        /// Reads an error message.
        /// </summary>
        /// <returns>The last error message.</returns>
        public string getError()
        {
            return "";
        }

        /// <summary>
        /// Reads all error messages.
        /// </summary>
        /// <returns>An array containing all error messages.</returns>
        public string[] getAllError()
        {
            return Array.Empty<string>();
        }

        /// <summary>
        /// Returns the number of error messages.
        /// </summary>
        /// <returns>The number of error messages.</returns>
        public int countError()
        {
            return 0;
        }
    }
}
