/*
 * Declares the screen-capture operations for one application: recording to MP4, checking for
 * FFmpeg, sending data over WebSocket or TCP, listing applications and taking thumbnails. As
 * written, no method touches the screen, the disk or the network. The methods that return
 * something return fixed values, and the void methods do nothing. The async methods contain no
 * await, so they finish before they return and their tasks are already complete. Callers can rely
 * on null, false and empty results, which look the same as an attempt that found nothing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using TorviMex.sb.ATPI.WindowAplication.Abstract;


namespace TorviMex.sb.ATPI.ScreenCapture
{
    /// <summary>
    /// Manages screen capture and related operations for specific applications.
    /// </summary>
    internal class ScreenCaptureManager
    {
        /// <summary>
        /// Asynchronously captures the screen of a specified application and encodes it to in Base64 format.
        /// </summary>
        /// <param name="applicationName">The name of the application to capture.</param>
        /// <param name="outputPath">The file path where the encoded data will be saved.</param>
        /// <param name="fps">Frames per second for the capture.</param>
        /// <param name="captureAudio">A boolean indicating whether to capture audio along with the video.</param>
        /// <param name="quality">Video quality, typically a value between 0 (low) and 51 (high).</param>
        /// <param name="width">Width of the captured video.</param>
        /// <param name="height">Height of the captured video.</param>
        /// <param name="codec">Video codec to use for encoding (e.g., "libx264").</param>
        /// <returns>A task representing the asynchronous operation, returning the path of the encoded file.</returns>
        public async Task<string> CaptureApplicationAndEncodeToMP4(string applicationName, string outputPath, int fps, bool captureAudio, int quality, int width, int height, string codec, int thumbnailWidth, int thumbnailHeight)
        {
            // Always null, whatever the arguments; no file is written.
            return null;
        }

        /// <summary>
        /// Checks if the FFmpeg tool is installed.
        /// </summary>
        /// <returns>True if FFmpeg is installed, false otherwise.</returns>
        public bool IsFFmpegInstalled()
        {
            // Always false, whether or not FFmpeg is present.
            return false;
        }


        /// <summary>
        /// Transmits data to the specified WebSocket server.
        /// </summary>
        /// <param name="data">Data to be transmitted.</param>
        /// <param name="url">URL of the WebSocket server.</param>
        public void TransmitViaWebSocket(string data, string url)
        {
            // The try block is empty, so nothing can throw and nothing is logged; no data is sent
            // to the URL.
            try
            {



            }
            catch (Exception ex)
            {
                // Log any exceptions that occur while transmitting data over WebSocket
                Console.WriteLine($"Failed to transmit data via WebSocket: {ex.Message}");
            }
        }

        /// <summary>
        /// Transmits data to the specified IP address and port using TCP.
        /// </summary>
        /// <param name="data">Data to be transmitted.</param>
        /// <param name="ipAddress">IP address of the TCP server.</param>
        /// <param name="port">Port number of the TCP server.</param>
        public void TransmitViaLocalTcp(string data, string ipAddress, int port)
        {

        }

        /// <summary>
        /// Captures the screen of a specified application.
        /// </summary>
        /// <param name="applicationName">The name of the application whose screen is to be captured.</param>
        public void CaptureScreen(string applicationName)
        {

        }

        /// <summary>
        /// Gets names of all available applications.
        /// </summary>
        /// <returns>List of application names.</returns>
        public IEnumerable<string> GetAvailableApplications()
        {
            // Always an empty sequence, never null, so callers can enumerate the result safely.
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Captures a thumbnail image of the specified application and saves it to the specified path.
        /// </summary>
        /// <param name="applicationName">The name of the application whose thumbnail is to be captured.</param>
        /// <param name="savePath">The path where the thumbnail image will be saved.</param>
        public void CaptureApplicationThumbnail(string applicationName, string savePath)
        {
        }

        /// <summary>
        /// Asynchronously captures a thumbnail image of the specified application.
        /// </summary>
        /// <param name="applicationName">The name of the application whose thumbnail is to be captured.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the captured thumbnail as a byte array.</returns>
        private async Task<byte[]> captureApplicationThumbnail(string applicationName, int thumbnailWidth, int thumbnailHeight)
        {
            // Always an empty array, whatever the arguments.
            return Array.Empty<byte>();
        }
    }
}
