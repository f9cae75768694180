using System.Windows;

namespace TorviMexErrorReporting
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        // raport z linii poleceń: "podsumowanie::<Base64 JSON>"
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            MainWindow window = new MainWindow();
            window.Show();
            window.SetErrorData(string.Join(" ", e.Args), null, null, null, null, null);
        }
    }

}
