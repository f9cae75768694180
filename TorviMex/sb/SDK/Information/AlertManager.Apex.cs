/*
 * Static wrappers over the WPF MessageBox. Each shows a modal box with only an OK button, differs
 * in icon and default title, and returns the button result.
 */
using System.Windows;

namespace TorviMex.sb.SDK.Information
{
    internal class AlertManager
    {
        /// <summary>
        /// Read from ApexSB.ApexSB.Title once, when the class is first used; the methods here take
        /// their titles from parameters instead.
        /// </summary>
        public static string AlertTitle = ApexSB.ApexSB.Title;
        public static MessageBoxResult Normal(string message , string title = "Log")
        {
            // Normal shows no icon, while Log and Info share the Information icon and differ only
            // in default title.
            return MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.None);
        }
        public static MessageBoxResult Log(string message, string title = "Log")
        {
            return MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static MessageBoxResult Info(string message, string title = "Information")
        {
            return MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static MessageBoxResult Error(string message, string title = "Error")
        {
            return MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult Warning(string message, string title = "Warning")
        {
            return MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static MessageBoxResult Critical(string message, string title = "Critical")
        {
            // Stop has the same enum value as Error, so Critical differs from Error only in its
            // default title.
            return MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Stop);
        }
    }
}
