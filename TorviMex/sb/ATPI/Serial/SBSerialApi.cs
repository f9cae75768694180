/*
 * Connects a web page to one serial port. The page opens a port with connect, writes with
 * sendData, and gets incoming text either by polling GetData or by naming a JavaScript function
 * with CallBack, after which each DataReceived event runs that function in the browser with the
 * new text. Failures do not throw to the page: they are added to the GetError list and reported as
 * false, "" or an empty port list. The port and the error list are shared by every method, so only
 * one port is open per instance at a time.
 */
using CefSharp.WinForms;
using Newtonsoft.Json;
using TorviMex.SBWindow.Browser.HWND;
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

        // The page's browser host; its browser is taken when a callback first needs it.
        private readonly CefSharpHwndHost host;

        // The page's function that receives what arrives on the port.
        private string callbackName;

        /// <summary>
        /// The browser is not taken from the host here; SendToPage takes it on first use.
        /// </summary>
        public SBSerialApi(CefSharpHwndHost host)
        {
            this.host = host;
            // Starts empty; error messages are only ever added, never removed.
            GetError = new List<string>();
        }

        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The event runs on a serial-port thread, not the UI thread. With a callback set,
            // ReadExisting drains the buffer here, so GetData then finds only what arrived since.
            if (callbackName != null) SendToPage(_serialPort.ReadExisting());
        }

        private void SendToPage(string data)
        {
            browse ??= host.browser;
            // The data is JSON-encoded into a JavaScript string literal, so a callback "onSerial"
            // receiving OK plus CR LF runs onSerial("OK\r\n"); the callback name is inserted as
            // given.
            browse.ExecuteScriptAsync(callbackName + "(" + JsonConvert.SerializeObject(data) + ")");
        }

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
            try
            {
                // Names of the ports that exist now, such as "COM3"; a port can disappear before
                // connect is called.
                GetPorts = SerialPort.GetPortNames();
                return new ResponsePort { Success = true, Result = GetPorts };
            }
            catch (Exception e)
            {
                GetError.Add(e.Message);
                return new ResponsePort
                {
                    Success = false,
                    Result = new string[] { }
                };
            }
        }

        /// <summary>
        /// Opens a serial connection on the specified port with a given baud rate.
        /// </summary>
        /// <param name="port">The COM port to connect to (default is "COM4").</param>
        /// <param name="baudRate">The baud rate for communication (default is 9600).</param>
        /// <returns>True if connection successful, otherwise false.</returns>
        public bool connect(string port = "COM4", int baudRate = 9600)
        {
            try
            {
                // A new SerialPort with 8 data bits, no parity and one stop bit, the library
                // defaults; only the name and baud rate come from the page.
                _serialPort = new SerialPort(port, baudRate);
                _serialPort.DataReceived += OnDataReceived;
                // A missing or busy port throws here; the error is logged, false is returned and
                // IsOpen keeps its previous value.
                _serialPort.Open();
                IsOpen = true;
                return true;
            }
            catch (Exception e)
            {
                GetError.Add(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes the serial connection.
        /// </summary>
        /// <returns>True if disconnection successful, otherwise false.</returns>
        public bool disconnect()
        {
            // Returns false when no port was ever opened or it is already closed, so calling it
            // twice is harmless.
            if (_serialPort == null || !_serialPort.IsOpen) return false;
            _serialPort.Close();
            IsOpen = false;
            return true;
        }

        /// <summary>
        /// Reads data from the serial port.
        /// </summary>
        /// <returns>The data read from the serial port.</returns>
        public string GetData()
        {
            try
            {
                // Returns the characters buffered so far, "" when none; with no port opened, the
                // exception is logged and "" is returned.
                return _serialPort.ReadExisting();
            }
            catch (Exception e)
            {
                GetError.Add(e.Message);
                return "";
            }
        }

        /// <summary>
        /// Callback method for handling received data.
        /// </summary>
        /// <param name="callback">The callback function name.</param>
        /// <returns>True if callback execution successful, otherwise false.</returns>
        public bool CallBack(string calback)
        {
            // The name is kept even when no port is open, so data arriving after a later connect
            // still reaches the page.
            callbackName = calback;
            // The result tells whether data can arrive now, not whether the callback was stored.
            return _serialPort != null && _serialPort.IsOpen;
        }

        /// <summary>
        /// Sends data to the serial port.
        /// </summary>
        /// <param name="data">The data to send.</param>
        /// <returns>True if sending data was successful, otherwise false.</returns>
        public bool sendData(string data)
        {
            try
            {
                // Writes the text in the port's encoding, ASCII by default; with no open port, the
                // exception is logged and false is returned.
                _serialPort.Write(data);
                return true;
            }
            catch (Exception e)
            {
                GetError.Add(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads an error message.
        /// </summary>
        /// <returns>The last error message.</returns>
        public string getError()
        {
            // "" when no error has been logged, so an empty string means no error.
            return GetError.LastOrDefault() ?? "";
        }

        /// <summary>
        /// Reads all error messages.
        /// </summary>
        /// <returns>An array containing all error messages.</returns>
        public string[] getAllError()
        {
            return GetError.ToArray();
        }

        /// <summary>
        /// Returns the number of error messages.
        /// </summary>
        /// <returns>The number of error messages.</returns>
        public int countError()
        {
            return GetError.Count;
        }
    }
}
