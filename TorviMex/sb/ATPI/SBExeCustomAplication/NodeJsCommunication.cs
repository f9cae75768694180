using Jering.Javascript.NodeJS;
using Newtonsoft.Json;
using System.IO;

namespace TorviMex.sb.ATPI.SBExeCustomAplication
{
    /// <summary>
    /// The Node.js twin of PythonCommunication: the script sees the parsed JSON as params and
    /// assigns result (it may await). A string result is returned as is, anything else as JSON.
    /// </summary>
    internal class NodeJsCommunication
    {
        public bool isSB;
        private readonly string[] _paths;

        /// <summary>
        /// A file path is taken as given, else looked up in rootPrivatePath, then in the folder the
        /// application was started from, then in startupPath.
        /// </summary>
        public NodeJsCommunication(string startupPath, string rootPrivatePath, string fromStartupPath, bool isSB, bool isDebug)
        {
            this.isSB = isSB;
            _paths = new[] { "", rootPrivatePath, fromStartupPath, startupPath };
        }

        /// <summary>
        /// Runs the script file; "false" when no file is found.
        /// </summary>
        public string ExecuteNodeFile(string filePath, string parametersJson)
        {
            filePath = _paths.Select(p => p + filePath).FirstOrDefault(File.Exists);
            return filePath == null ? "false" : ExecuteNodeScript(File.ReadAllText(filePath), parametersJson);
        }

        /// <summary>
        /// Runs the script; on error isSB picks the form: JSON with an error field, or "false".
        /// </summary>
        public string ExecuteNodeScript(string scriptCode, string parametersJson)
        {
            try
            {
                return StaticNodeJSService.InvokeFromStringAsync<string>(
                    "module.exports = async (params) => { params = JSON.parse(params); let result;\n" + scriptCode + "\nreturn result; };",
                    args: new object[] { parametersJson }).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                return isSB ? JsonConvert.SerializeObject(new { error = ex.Message }) : "false";
            }
        }
    }
}
