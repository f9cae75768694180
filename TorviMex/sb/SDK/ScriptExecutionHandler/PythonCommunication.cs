/*
 * Runs IronPython code, either from a file found through a list of base folders or from a source
 * string, passing data in and out as JSON. Both methods share one engine and scope: they set
 * params, drop the old result, run the code and read result back. On failure they return "false",
 * or a JSON object holding the error message when isSB is true.
 */
using TorviMex.sb.SDK.Information;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using System;
using Newtonsoft.Json;
using System.IO;
namespace TorviMex.sb.SDK.ScriptExecutionHandler
{
    /// <summary>
    /// One engine and one scope live for the whole instance, so variables persist between calls,
    /// except result, which is cleared before each script runs.
    /// </summary>
    class PythonCommunication
    {
        public bool isSB;
        private readonly string[] _paths;
        private readonly ScriptEngine _engine;
        private readonly ScriptScope _scope;

        /// <summary>
        /// A file path is taken as given, else looked up in rootPrivatePath, then in the folder the
        /// application was started from, then in startupPath.
        /// </summary>
        public PythonCommunication(string startupPath, string rootPrivatePath, string fromStartupPath, bool isSB, bool isDebug)
        {
            this.isSB = isSB;
            // The empty entry tries the path unchanged. The other entries are prefixes joined by
            // plain concatenation with no separator added, so lib/ and run.py give lib/run.py.
            _paths = new[] { "", rootPrivatePath, fromStartupPath, startupPath };
            _engine = Python.CreateEngine();
            _scope = _engine.CreateScope();
        }

        public string ExecutePythonFile(string filePath, string parametersJson)
        {
            try {
                filePath = _paths.Select(p => p + filePath).FirstOrDefault(File.Exists);
                if (filePath == null)
                {
                    return "false";
                }

                
                // A JSON object or array reaches Python as a Newtonsoft JObject or JArray, not as
                // a dict or list.
                object parameters = JsonConvert.DeserializeObject<object>(parametersJson);

                
                _scope.SetVariable("params", parameters);

                _scope.RemoveVariable("result");
                _engine.ExecuteFile(filePath, _scope);

                // A script that never assigns result makes GetVariable throw, which sends the call
                // to the error path.
                object result = _scope.GetVariable("result");
                // A string goes back unquoted, so result = 'ok' returns ok, while 5 returns 5 and
                // a list returns a JSON array.
                if (result is string)
                {
                    return result as string;
                }


                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                AlertManager.Error(ex.Message.ToString(), "Error");
                if (isSB)
                {
                    return JsonConvert.SerializeObject(new { error = ex.Message });
                }
                else
                {
                    return "false";
                }
            }
        }
        public string ExecutePythonScript(string scriptCode, string parametersJson)
        {
            try
            {
                object parameters = JsonConvert.DeserializeObject<object>(parametersJson);


                _scope.SetVariable("params", parameters);
                _scope.RemoveVariable("result");
                _engine.Execute(scriptCode, _scope);

                object result = _scope.GetVariable("result");
                if (result is string)
                {
                    return result as string;
                }


                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                
                // Unlike the file runner, this method shows no alert, so the error reaches the
                // caller only through the return value.
                if (isSB)
                {
                    return JsonConvert.SerializeObject(new { error = ex.Message });
                }
                else
                {
                    return "false";
                }
            }
        }


    }
}
