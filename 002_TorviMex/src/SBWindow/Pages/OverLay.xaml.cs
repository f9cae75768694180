using CefSharp.DevTools.Audits;
using LibreHardwareMonitor.Hardware;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.Filters;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Network;
using TorviMex.SBWindow.End;
using System.Reflection.Metadata;
using System.Threading.Channels;
using System.Windows;
using System.Windows.Controls;
using Windows.System.Power;
using static System.Net.Mime.MediaTypeNames;

namespace TorviMex.SBWindow.Pages
{
    public partial class OverLay : Page
    {

    }
}
