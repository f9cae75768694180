using Newtonsoft.Json.Linq;
using TorviMex.Log;
using Serilog.Events;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Windows;

namespace TorviMex.SBWindow.End
{
    public partial class EndApp : Window
    {
        public async Task InitSave(string LogsCef, string BackUp, string Profile, string LogPath, dynamic log)
        {
        }

    }
}
