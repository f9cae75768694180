using TorviMex.sb.SDK.Profile;

using System.Windows;

namespace TorviMex.sb.SDK.Information
{
    /// <summary>
    /// The AlertManager class is responsible for displaying alerts and notifications to the user.<br />
    /// It is a very simple class that can be extended to include more complex functionality.<br />
    /// It is designed to be used in conjunction with the Information class to provide feedback to the user. 
    /// </summary>
    class AlertManager
    {
        /// <summary>
        /// Shared by all callers. The methods do not read it, since each takes its own title.
        /// </summary>
        public static string AlertTitle;

        public static MessageBoxResult Normal(string message, string title = "Log")
        {

            // A default MessageBoxResult is the enum's zero value, MessageBoxResult.None.
            return new MessageBoxResult();
        }
        /// <summary>
        /// Log
        /// </summary>
        public static MessageBoxResult Log(string message, string title = "Log")
        {
            return new MessageBoxResult();
        }
        /// <summary>
        /// Info
        /// </summary>
        public static MessageBoxResult Info(string message, string title = "Information")
        {
            return new MessageBoxResult();
        }
        /// <summary>
        /// Error
        /// </summary>
        public static MessageBoxResult Error(string message, string title = "Error")
        {
            return new MessageBoxResult();
        }

        /// <summary>
        /// Warning
        /// </summary>
        public static MessageBoxResult Warning(string message, string title = "Warning")
        {
            return new MessageBoxResult();
        }

        /// <summary>
        /// Critical
        /// </summary>
        public static MessageBoxResult Critical(string message, string title = "Critical")
        {
            return new MessageBoxResult();
        }
    }
}
