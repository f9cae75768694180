/*
 * Shows modal WPF message boxes whose captions end with a shared app suffix, each method choosing
 * its own icon and default title.
 */
using System.Windows;
using MessageBox = System.Windows.MessageBox;

namespace TorviMex.sb.SDK.Information
{
    class AlertManager
    {
        /// <summary>
        /// A mutable static, so changing it alters the caption of every later alert.
        /// </summary>
        public static string AlertTitle = "TorviMex Alert!";
        public static MessageBoxResult Normal(string message, string title = "Log")
        {
            // An empty title leaves just the suffix; "Log" gives "Log - TorviMex Alert!". Unlike
            // the others, this uses the default OK button and no icon.
            return MessageBox.Show(message, (title.Length > 0 ? title + " - " : "") + AlertTitle);
        }
        public static MessageBoxResult Log(string message, string title = "Log")
        {
            return MessageBox.Show(message, (title.Length > 0 ? title + " - " : "") + AlertTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }
        public static MessageBoxResult Info(string message, string title = "Information")
        {
            return MessageBox.Show(message, (title.Length > 0 ? title + " - " : "") + AlertTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }
        public static MessageBoxResult Error(string message, string title = "Error")
        {
            return MessageBox.Show(message, (title.Length > 0 ? title + " - " : "") + AlertTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        public static MessageBoxResult Warning(string message, string title = "Warning")
        {
            return MessageBox.Show(message, (title.Length > 0 ? title + " - " : "") + AlertTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Same look as Error, differing only in the default title.
        /// </summary>
        public static MessageBoxResult Critical(string message, string title = "Critical")
        {
            return MessageBox.Show(message, (title.Length > 0 ? title + " - " : "") + AlertTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }

    }
}
