using Newtonsoft.Json.Linq;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.BackUp;
using Serilog.Events;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace TorviMex.SBWindow.End
{
    public partial class EndApp : Window
    {
        public EndApp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the CEF log (LogCef), the profile backup (Profile copied into BackUp) and writes the
        /// log path to the log.
        /// </summary>
        public async Task InitSave(string LogsCef, string BackUp, string Profile, string LogPath, dynamic log)
        {
            // CEF keeps its log open for writing while it runs, so it is read with write sharing.
            if (File.Exists(LogsCef))
                using (StreamReader cefLog = new StreamReader(new FileStream(LogsCef, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    LogCef.SaveToFile("Browser", cefLog.ReadToEnd());

            await new BackUpManger(Profile, BackUp).SaveBackUp(null);

            log.Information("TorviMex saved the profile " + Profile + " to " + BackUp + ", logs in " + LogPath);
        }

    }
}
