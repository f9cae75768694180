using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace TorviMex.SBWindow.Browser.Share {
    /// <summary>
    /// Klasa służąca do zarządzania ekranami
    /// Pozycja okna na ekranie oraz ekran na którym jest wyświetlane okno 
    /// są ustawiane na podstawie danych 
    /// </summary>
    public class ScreenManager {

        /// <summary>
        /// Inicjalizuje zarządzanie ekranami na podstawie danych JSON
        /// </summary>
        /// <param name="SBData">Dane JSON na temat ekranów</param>
        public void Init(string SBData, TorviMexs window) {
            if (SBData != null && SBData.Length > 0) {
                try {
                    JsonObject data = JsonNode.Parse(SBData)?.AsObject();

                    if (data != null) {
                        string position = data["activeScreenPosition"].ToString();
                        int monitor = int.Parse(position);
                        this.ShowOnMonitor(monitor, window);
                    }
                } catch (Exception e) {
                }
            }
        }

        /// <summary>
        /// Pokazuje okno na wskazanym ekranie
        /// </summary>
        /// <param name="monitor">Indeks ekranu, na którym ma zostać wyświetlone okno</param>
        /// <param name="window">Okno które ma zostać pokazane na ekranie</param>
        private void ShowOnMonitor(int monitor, Window window) {
            Application.Current.Dispatcher.Invoke(() => {
                window.WindowState = WindowState.Normal;
                Screen[] screen = System.Windows.Forms.Screen.AllScreens;
                window.Show();
                window.ShowInTaskbar = false;
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Width = screen[monitor].Bounds.Width;
                window.Height = screen[monitor].Bounds.Height;
                window.Left = screen[monitor].Bounds.Left;
                window.Top = screen[monitor].Bounds.Top;
                window.SourceInitialized += (snd, arg) => {
                    window.WindowState = WindowState.Maximized;
                };
                window.Opacity = 100;
            });
        }

        public async void SetOtherAppScreenStyle(TorviMexs window) {
            Application.Current.Dispatcher.Invoke(() => {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.WindowStyle = WindowStyle.SingleBorderWindow;
                window.WindowState = WindowState.Normal;
                window.ResizeMode = ResizeMode.CanResize;
                window.IsManipulationEnabled = true;
                window.Topmost = false;
                window.ShowInTaskbar = true;
                window.Opacity = 100;
            });
        }
    }
}
