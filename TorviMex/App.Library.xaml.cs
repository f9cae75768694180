using System.Windows;
namespace TorviMex;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
}
