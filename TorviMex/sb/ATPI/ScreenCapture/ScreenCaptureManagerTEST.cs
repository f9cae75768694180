/*
 * Runs an external ffmpeg process to record an application window into a video file, then runs
 * ffmpeg again to grab one scaled PNG frame of that window and returns it as Base64. Windows are
 * found by process name plus exact main window title, and that lookup serves the recording, the
 * thumbnail and two GDI+ methods that save the window's screen area as PNG. Other helpers send a
 * string over a WebSocket or TCP, or list processes that own a main window. Every ffmpeg call uses
 * FFmpegExecutablePath, with titles and paths escaped inside quoted arguments.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;


namespace TorviMex.sb.ATPI.ScreenCapture
{
    class ScreenCaptureManagerTEST
    {
        // Set with the TORVIMEX_FFMPEG_PATH environment variable; without it, ffmpeg is found on PATH.
        internal static string FFmpegExecutablePath { get; set; } = Environment.GetEnvironmentVariable("TORVIMEX_FFMPEG_PATH") ?? "ffmpeg";

        /// <summary>
        /// Returns the Base64 thumbnail only after the whole recording ends; null means the window
        /// was not found or a step threw. quality goes straight to -crf and width and height to -s.
        /// </summary>
        public async Task<string> CaptureApplicationAndEncodeToMP4(string applicationName, string outputPath, int fps, bool captureAudio, int quality, int width, int height, string codec)
        {
            Process applicationProcess = GetProcessByName(applicationName);

            if (applicationProcess != null)
            {
                // With audio on, a DirectShow input named virtual-audio-capturer is added as a
                // second input; otherwise -an leaves audio out.
                string audioOption = captureAudio ? "-f dshow -i audio=virtual-audio-capturer" : "-an";
                string codecOption = GetCodecOption(codec);

                // gdigrab with title= records the window with that title, so applicationName must
                // be the exact window title.
                string arguments = $"-f gdigrab -framerate {fps} -i title=\"{EscapeQuotedArgument(applicationName)}\" {audioOption} -s {width}x{height} {codecOption} -crf {quality} -pix_fmt yuv420p \"{EscapeQuotedArgument(outputPath)}\"";

                Process ffmpegProcess = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = FFmpegExecutablePath,
                        Arguments = arguments,
                        UseShellExecute = false,
                        CreateNoWindow = true
                    }
                };

                try
                {
                    ffmpegProcess.Start();
                    Console.WriteLine($"Rozpoczęto przechwytywanie aplikacji '{applicationName}' i kodowanie do formatu MP4...");

                    // Blocks the calling thread until ffmpeg exits, so nothing below runs while
                    // recording.
                    ffmpegProcess.WaitForExit();
                    Console.WriteLine($"Przechwytywanie aplikacji '{applicationName}' zakończone. Wynik zapisano jako: {outputPath}");


                    // The thumbnail comes from a new ffmpeg run; if the window is gone by then,
                    // CaptureThumbnail yields null, Convert.ToBase64String throws, and the catch
                    // returns null.
                    return Convert.ToBase64String(await CaptureThumbnail(applicationName));
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Wystąpił błąd podczas przechwytywania aplikacji: {ex.Message}");
                    return null;
                }
                finally
                {
                    ffmpegProcess.Dispose();
                }
            }
            else
            {
                Console.WriteLine($"Nie znaleziono aplikacji o nazwie '{applicationName}'.");
                return null;
            }
        }

        /// <summary>
        /// True only when ffmpeg starts and "-version" exits with code 0; a missing executable
        /// makes Start throw, which maps to false.
        /// </summary>
        public bool IsFFmpegInstalled()
        {
            Process ffmpegProcess = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = FFmpegExecutablePath,
                    Arguments = "-version",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true
                }
            };

            try
            {
                ffmpegProcess.Start();
                ffmpegProcess.WaitForExit();

                return ffmpegProcess.ExitCode == 0;
            }
            catch
            {
                return false;
            }
            finally
            {
                ffmpegProcess.Dispose();
            }
        }



       

        /// <summary>
        /// Sends the whole string as one UTF-8 text message, blocking on each async call with Wait,
        /// so errors arrive wrapped in an AggregateException and only its message is printed.
        /// </summary>
        public void TransmitViaWebSocket(string data, string url)
        {
            using (ClientWebSocket webSocket = new ClientWebSocket())
            {
                try
                {
                    webSocket.ConnectAsync(new Uri(url), CancellationToken.None).Wait();

                    byte[] sendBuffer = Encoding.UTF8.GetBytes(data);
                    ArraySegment<byte> sendSegment = new ArraySegment<byte>(sendBuffer);
                    webSocket.SendAsync(sendSegment, WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Wystąpił błąd podczas transmisji przez WebSocket: {ex.Message}");
                }
                finally
                {
                    // Closing is tried only from the Open state; a socket that never connected is
                    // just disposed.
                    if (webSocket.State == WebSocketState.Open)
                    {
                        webSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait();
                    }
                    webSocket.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends data plus a line terminator; disposing the writer closes the stream, and connect
        /// or write errors are printed, not thrown.
        /// </summary>
        public void TransmitViaLocalTcp(string data, string ipAddress, int port)
        {
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    tcpClient.Connect(ipAddress, port);
                    using (StreamWriter writer = new StreamWriter(tcpClient.GetStream()))
                    {
                        writer.WriteLine(data);
                        writer.Flush();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Wystąpił błąd podczas transmisji przez TCP: {ex.Message}");
            }
        }



        /// <summary>
        /// Takes processes named like processName without its extension and returns the first whose
        /// main window title equals processName in full; "Notepad" matches only a notepad process
        /// titled exactly "Notepad". Null when none match.
        /// </summary>
        private Process GetProcessByName(string processName)
        {
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processName)))
            {

                if (process.MainWindowTitle == processName)
                {
                    return process;
                }
            }
            return null;
        }

        /// <summary>
        /// Has ffmpeg grab one frame of the titled window, scale it to 320x240 and write PNG to
        /// standard output; reading that pipe to its end is what waits for ffmpeg.
        /// </summary>
        private async Task<byte[]> CaptureThumbnail(string applicationName)
        {
            Process applicationProcess = GetProcessByName(applicationName);

            if (applicationProcess != null)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = FFmpegExecutablePath,
                    Arguments = $"-f gdigrab -i title=\"{EscapeQuotedArgument(applicationName)}\" -frames:v 1 -vf \"scale=w=320:h=240\" -f image2pipe -vcodec png -",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                };

                using (Process ffmpegProcess = Process.Start(startInfo))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        await ffmpegProcess.StandardOutput.BaseStream.CopyToAsync(memoryStream);
                        return memoryStream.ToArray();
                    }
                }
            }
            else
            {
                Console.WriteLine($"Nie znaleziono aplikacji o nazwie '{applicationName}'.");
                return null;
            }
        }

        /// <summary>
        /// Escapes text for double quotes on a Windows command line: backslashes before a quote are
        /// doubled plus one, before other characters kept, and at the end doubled so the closing
        /// quote stays a delimiter. a\"b becomes a\\\"b; C:\out\ becomes C:\out\\.
        /// </summary>
        private static string EscapeQuotedArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder builder = new StringBuilder();
            int backslashes = 0;

            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    builder.Append('\\', backslashes);
                }

                builder.Append(c);
                backslashes = 0;
            }

            builder.Append('\\', backslashes * 2);
            return builder.ToString();
        }

        /// <summary>
        /// h264 and h265, compared case-insensitively, map to libx264 and libx265; any other name
        /// yields an empty option, leaving the encoder to ffmpeg.
        /// </summary>
        private string GetCodecOption(string codec)
        {
            switch (codec.ToLower())
            {
                case "h264":
                    return "-c:v libx264";
                case "h265":
                    return "-c:v libx265";
                default:
                    Console.WriteLine($"Nieobsługiwany format kodowania: {codec}. Wykorzystany zostanie domyślny kodek.");
                    return string.Empty;
            }
        }

        /// <summary>
        /// Saves the window's screen area as a timestamped PNG relative to the working directory.
        /// </summary>
        public void CaptureScreen(string applicationName)
        {
            Process applicationProcess = GetProcessByName(applicationName);

            if (applicationProcess != null)
            {
                IntPtr handle = applicationProcess.MainWindowHandle;
                User32.Rect rect;
                // The rectangle is in screen coordinates, so the copy takes whatever is visible
                // there, including covering windows.
                User32.GetWindowRect(handle, out rect);

                // Left 100 and Right 900 give a width of 800 pixels.
                int width = rect.Right - rect.Left;
                int height = rect.Bottom - rect.Top;

                using Bitmap bitmap = new Bitmap(width, height);

                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(rect.Left, rect.Top, 0, 0, new Size(width, height));
                }

                string savePath = $"{applicationName}_screenshot_{DateTime.Now:yyyyMMdd_HHmmss}.png";
                bitmap.Save(savePath, ImageFormat.Png);

                Console.WriteLine($"Przechwycono obraz aplikacji '{applicationName}'. Zapisano jako {savePath}.");
            }
            else
            {
                Console.WriteLine($"Nie znaleziono aplikacji o nazwie '{applicationName}'.");
            }
        }

        /// <summary>
        /// Lists process names, not window titles, of processes with a main window; unreadable
        /// processes are skipped.
        /// </summary>
        public IEnumerable<string> GetAvailableApplications()
        {
            Process[] processes = Process.GetProcesses();
            List<string> availableApplications = new List<string>();

            foreach (Process process in processes)
            {
                try
                {
                    if (!process.MainWindowHandle.Equals(IntPtr.Zero))
                    {
                        availableApplications.Add(process.ProcessName);
                    }
                }
                catch (Exception)
                {
                    // Ignoruj procesy, dla których nie można uzyskać uchwytu okna.
                }
            }

            return availableApplications;
        }

        

        /// <summary>
        /// Same capture as CaptureScreen at full window size, saved to savePath.
        /// </summary>
        public void CaptureApplicationThumbnail(string applicationName, string savePath)
        {
            Process applicationProcess = GetProcessByName(applicationName);

            if (applicationProcess != null)
            {
                IntPtr handle = applicationProcess.MainWindowHandle;
                User32.Rect rect;
                User32.GetWindowRect(handle, out rect);

                int width = rect.Right - rect.Left;
                int height = rect.Bottom - rect.Top;

                using Bitmap bitmap = new Bitmap(width, height);

                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(rect.Left, rect.Top, 0, 0, new Size(width, height));
                }

                bitmap.Save(savePath, ImageFormat.Png);

                Console.WriteLine($"Zapisano miniaturkę aplikacji '{applicationName}' jako {savePath}.");
            }
            else
            {
                Console.WriteLine($"Nie znaleziono aplikacji o nazwie '{applicationName}'.");
            }
        }
        private static class User32
        {
            [DllImport("user32.dll")]
            public static extern bool GetWindowRect(IntPtr hWnd, out Rect rect);

            /// <summary>
            /// Field order matches the Win32 RECT that GetWindowRect fills.
            /// </summary>
            public struct Rect
            {
                public int Left;
                public int Top;
                public int Right;
                public int Bottom;
            }
        }

    }
}
