/*
 * Stores and loads single-line text files. SaveData and GetData join a caller-given prefix to the
 * fixed name SBSData.sb, while Save, Get and GetRaw append the caller's path to the data path
 * given to the constructor. Get also parses the line as JSON. SaveData, Save, Get and GetRaw add
 * failures to a static message list; SaveData then rethrows, while the others return the text
 * "false".
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;

namespace TorviMex.sb.Save
{
    class SaveManager
    {
        string SBPath;
        string SBDataPath;
        object data;

        /// <summary>
        /// Shared by every instance; each recorded failure rebuilds the array with one more entry.
        /// </summary>
        private static string[] Error = {};

        public SaveManager(string sbPath, string sbDataPath)
        {
            this.SBPath = sbPath;
            this.SBDataPath = sbDataPath;
        }
        public static void SaveData(string path, string data)
        {
            try
            {
                // The prefix is joined without a separator, so "saves/" gives "saves/SBSData.sb";
                // an existing file is overwritten.
                using (StreamWriter streamWriter = new StreamWriter(path + "SBSData.sb"))
                {
                    streamWriter.WriteLine(data);
                }
            }
            catch (Exception ex)
            {
                Error = Error.Append($"Error: {ex}").ToArray();
                throw;
            }
        }

        public string GetData(string path)
        {
            try
            {
                using (StreamReader streamReader = new StreamReader(path + "SBSData.sb"))
                {
                    // Only the first line is returned, and an empty file yields null.
                    return streamReader.ReadLine();
                }
            }
            catch (Exception)
            {
                return "false";
            }
        }
        
        public bool Save(string path, string data)
        {
            try
            {
                using (StreamWriter streamWriter = new StreamWriter(this.SBDataPath+path))
                {
                    streamWriter.WriteLine(data);
                }
            
                return true;
            }
            catch (Exception ex)
            {
                Error = Error.Append($"Error: {ex}").ToArray();
                return false;
            }
        }

        public object Get(string path, bool desarialize = false)
        {
            try
            {
                object? data; 
                using (StreamReader streamReader = new StreamReader(this.SBDataPath + path))
                {
                    // The line is kept in the instance field, so it stays after the call; an empty
                    // file leaves null here, the ToString below throws, and the call returns
                    // "false".
                    this.data = streamReader.ReadLine();
                }
                data = null;
                if (desarialize == false)
                {
                    data = System.Text.Json.Nodes.JsonNode.Parse(this.data.ToString());
                }
                else
                {
                    // This branch deserializes into an untyped object instead of building a
                    // JsonNode tree; a JSON null from either branch becomes the text "null".
                    data = System.Text.Json.JsonSerializer.Deserialize<dynamic>(this.data.ToString());
                }

                if (data == null)
                {
                    return "null";
                }
                else
                {
                    return data;
                }
            }
            catch (Exception ex)
            {
                Error = Error.Append($"Error: {ex}").ToArray();
                return "false";
            }
        }
        public string GetRaw(string path)
        {
            try
            {
                using (StreamReader streamReader = new StreamReader(this.SBDataPath + path))
                {
                    return streamReader.ReadLine();
                }
            }
            catch (Exception ex)
            {
                Error = Error.Append($"Error: {ex}").ToArray();
                return "false";
            }
        }
    }
}
