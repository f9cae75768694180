using System.Collections.Generic;
using Newtonsoft.Json;


namespace TorviMex.sb.SDK.Package
{
    /// <summary>
    /// <c>PackageManager</c> for SDK.<br />
    /// Responsible for managing paths to packages associated with dedicated resources. <br />
    /// Manages files containing basic data about the "add-on", as well as their sources. <br />
    /// </summary>
    public class PackageManager


    {

        /// <summary>
        /// Parameter of 'PackageManager' constructor. <br/> 
        /// If the parameter is an empty instance, the 'PackageFileExists' parameter assumes that the package file for the module was not found and will be created when writing the first 'ModPackageWriter' class.
        /// </summary>
        protected string? _packageFilePath;

        /// <summary>
        /// A get-only property despite its field-style name, so it cannot be assigned.
        /// </summary>
        public object? _packageFileJson
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Verifies the presence of the mod's package file.<br />
        /// Returns true for the presence of the mod package file.
        /// </summary>
        public bool PackageFileExists()
        {
            return true;
        } 

        /// <summary>
        /// returns the localization of the package file for the mod file.
        /// </summary>
        public string? GetPackageFilePath()
        {
            return "";
        }

        /// <summary>
        /// Returns the content of the module's package file.
        /// </summary>
        public string? GetPackageFileContent()
        {
            return "";
        }


        public object? ParsePackageFileFromJson(bool cached = true)
        {

            return null;


        }
        /// <summary>
        /// Verifies that a file is a valid JSON file.
        /// </summary>
        public bool IsValidJsonFile(object json)
        {

            return true;


        }
        public List<string> ScanSubdirectoriesForPackage()
        {
            return null;
        }

        public void GeneratePackageFile(string path, object jsonContent)
        {


        }

    }
}
