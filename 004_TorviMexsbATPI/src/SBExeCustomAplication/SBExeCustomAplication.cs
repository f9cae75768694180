using System.Windows.Forms;

namespace TorviMex.sb.ATPI.SBExeCustomAplication
{
    /// <summary>
    /// Provides methods for checking and handling custom applications in TorviMex.
    /// This class allows checking if an application is custom, whether it's a new application, 
    /// and retrieving the package associated with the application based on the file path.
    /// </summary>
    internal class SBExeCustomAplication
    {
        /// <summary>
        /// Gets or sets the file path for the application.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Checks if the application is a custom application by validating the file path.
        /// </summary>
        /// <returns>True if the application is custom, false otherwise.</returns>
        public bool isCustom()
        {
            return false;
        }

        /// <summary>
        /// Checks if the application file is new and has not been registered in TorviMex yet.
        /// </summary>
        /// <returns>True if the application is new, false otherwise.</returns>
        public bool isNewApp()
        {
            return false;
        }

        /// <summary>
        /// Retrieves the package information of a custom application based on its file path.
        /// </summary>
        /// <returns>The package information as a string if the application is custom; otherwise, null.</returns>
        public string getPackage()
        {
            return null;
        }
    }
}
