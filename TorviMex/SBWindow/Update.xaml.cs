/*
 * An empty WPF window whose code only loads its XAML through InitializeComponent, with no state or
 * behaviour of its own.
 */
using TorviMex.sb.SDK.Network;
using TorviMex.sb.SDK.Package;
using System.Net.WebSockets;
using System.Numerics;
using System.Text.Json;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using static System.Net.Mime.MediaTypeNames;

namespace TorviMex.SBWindow
{
    /// <summary>
    /// Logika interakcji dla klasy Update.xaml
    /// </summary>
    public partial class Update : Window
    {
        public Update()
        {
            InitializeComponent();
        }
    }
}
