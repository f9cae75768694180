/*
 * Main WPF window whose constructor builds its content from the XAML markup.
 */
using System.Windows;

namespace TorviMexUpdate {
    public partial class MainWindow: Window {
        public MainWindow() {
            InitializeComponent();
        }
    }
}
