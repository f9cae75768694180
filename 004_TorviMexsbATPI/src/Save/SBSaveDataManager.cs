using Newtonsoft.Json;
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using System.CodeDom;
using System.Linq;

namespace TorviMex.sb.ATPI.Save
{
    /// <summary>
    /// Manages saving and loading of TorviMex application data.
    /// </summary>
    internal class SBSaveDataManager
    {


        /// <summary>
        /// Saves JSON data to the torvimex.dat file.
        /// </summary>
        /// <param name="data">JSON data to be saved.</param>
        /// <returns>True if the data is successfully saved; otherwise, false.</returns>
        public bool SaveSBdata(string data)
        {
            return false;
        }

        /// <summary>
        /// Retrieves and processes TorviMex data from the specified file.
        /// </summary>
        /// <returns>An object containing elements of application paths with the highest copy count.</returns>
        public object GetSBdata()
        {
            return new
            {
            };
        }

        /// <summary>
        /// Gets the raw content of the TorviMex data file (torvimex.dat).
        /// </summary>
        /// <returns>Returns the raw content of the data file if it exists, otherwise returns null.</returns>
        public string GetSBdataRaw()
        {
            return null;

        }
    }
}
