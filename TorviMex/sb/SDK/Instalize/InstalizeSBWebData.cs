/*
 * Produces a JavaScript snippet that sets a fixed list of window globals from config values and
 * installer folder paths. Get first builds the name/value list, then turns each pair into one
 * assignment statement and joins them into a single string. Values are converted to text and
 * escaped, so every global ends up as a JS string.
 */
using TorviMex.Config;
using System;
using System.Web;
using TorviMex.sb.Instalize;

namespace TorviMex.sb.SDK.Instalize
{
    class InstalizeSBWebData
    {

        InstalizeManager instalize;
        Config.Config config;

        public InstalizeSBWebData(InstalizeManager instalize, TorviMex.Config.Config Config)
        {
            this.instalize = instalize;
            this.config = Config;
        }

        /// <summary>
        /// Config and folder paths are read on each call, so the snippet reflects their values at
        /// that moment.
        /// </summary>
        public string Get() {
            var sbData = dataStructure();
            return ScriptBoulider(sbData);
        }


        /// <summary>
        /// Folder paths get forward slashes before they are escaped.
        /// </summary>
        DataBoulider[] dataStructure()
        {
            return new DataBoulider[] {
                new DataBoulider() { Name = "ttk", Data = "1A4" },
                new DataBoulider() { Name="SBDebugMode",Data = config.EnableDebugingCode},
                new DataBoulider() { Name="SBStatement",Data = config.Statement},
                new DataBoulider() { Name="SBAppName",Data = config.AppName},
                new DataBoulider() { Name="SBAppFullName",Data = config.AppFullName},
                new DataBoulider() { Name="SBName",Data = config.Name},
                new DataBoulider() { Name="SBVersion",Data = config.Version},
                new DataBoulider() { Name="SBVersionInt",Data = config.VersionInt},
                new DataBoulider() { Name="SBCPScriptsPath",Data = NormalizeData(instalize.GetScriptFolderSBCP())},
                new DataBoulider() { Name="UserInformation",Data = config.UserInformation},
                new DataBoulider() { Name="AppsPath",Data = NormalizeData(instalize.GetScriptFolderApps())},
                new DataBoulider() { Name="UserInformationBoardID",Data = config.UserInformationBoardID},

            };

        }

        string ScriptBoulider(DataBoulider[] data)
        {
            string cache = "";
            foreach (var item in data)
            {
                Console.WriteLine("Name: " + item.Name + ", Data: "+ item.Data);
                // Names are inserted unescaped and values are escaped, so Data "a'b" for SBName
                // yields " window['SBName'] = 'a\'b';". A bool becomes 'True' or 'False', and a
                // null Data becomes ''.
                cache += " window['"+ item.Name + "'] = '"+ HttpUtility.JavaScriptStringEncode(Convert.ToString((object)item.Data)) + "';";
            }
            return cache;
        }

        string NormalizeData(string data)
        {
            // "C:\x\y" becomes "C:/x/y", which avoids backslash escapes in the JS literal.
            return data.Replace("\\", "/");
        }

        public class DataBoulider
        {
            public string Name { get; set; }
            /// <summary>
            /// dynamic so config values of any type fit; ScriptBoulider turns them all into
            /// strings.
            /// </summary>
            public dynamic Data { get; set; }
        }
     
    }
}
