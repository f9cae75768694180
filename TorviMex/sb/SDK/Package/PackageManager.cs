using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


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

        private object? _packageFileData;

        public PackageManager(string? packageFilePath)
        {
            _packageFilePath = packageFilePath;
        }

        /// <summary>
        /// A get-only property despite its field-style name, so it cannot be assigned.
        /// </summary>
        public object? _packageFileJson
        {
            get
            {
                return _packageFileData;
            }
        }

        /// <summary>
        /// Verifies the presence of the mod's package file.<br />
        /// Returns true for the presence of the mod package file.
        /// </summary>
        public bool PackageFileExists()
        {
            return !string.IsNullOrEmpty(_packageFilePath) && File.Exists(_packageFilePath);
        } 

        /// <summary>
        /// returns the localization of the package file for the mod file.
        /// </summary>
        public string? GetPackageFilePath()
        {
            return _packageFilePath;
        }

        /// <summary>
        /// Returns the content of the module's package file.
        /// </summary>
        public string? GetPackageFileContent()
        {
            return PackageFileExists() ? File.ReadAllText(_packageFilePath) : null;
        }


        public object? ParsePackageFileFromJson(bool cached = true)
        {
            if (cached && _packageFileData != null) return _packageFileData;
            try
            {
                _packageFileData = JsonConvert.DeserializeObject(GetPackageFileContent() ?? "");
            }
            catch (JsonException)
            {
                _packageFileData = null;
            }
            return _packageFileData;


        }
        /// <summary>
        /// Verifies that a file is a valid JSON file.
        /// </summary>
        public bool IsValidJsonFile(object json)
        {

            return json is JObject;


        }
        public List<string> ScanSubdirectoriesForPackage()
        {
            return Directory.GetFiles(Path.GetDirectoryName(_packageFilePath), "package.json", SearchOption.AllDirectories).ToList();
        }

        public void GeneratePackageFile(string path, object jsonContent)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(jsonContent, Formatting.Indented));

        }

    }
}
