/*
 * Reads and writes whole text files through a static overwrite helper and instance append and read
 * helpers.
 */
using System;
using System.IO;

namespace TorviMex.sb.Save
{
    internal class SaveManager
    {
        /// <summary>
        /// Overwrites the file and appends a newline. Exceptions propagate; the writer is closed
        /// even if WriteLine throws.
        /// </summary>
        public static void SaveData(string  path, string data) {
            using StreamWriter file = new StreamWriter(path);
            file.WriteLine(data);
            file.Close();
        }

        /// <summary>
        /// Any failure, a missing file included, gives empty text, so an empty file and a failed
        /// read look alike.
        /// </summary>
        public string GetData(string path) {
            try
            {
                StreamReader sr = new StreamReader(path);

                string line = sr.ReadToEnd();

                sr.Close();

                return line;
            } catch (Exception e)
            {
                return "";
            }
        }

        public bool Save(string path,string data) {
            try
            {
                // Append mode creates a missing file and adds the data plus a newline after any
                // existing text. A failure returns false.
                using (StreamWriter outputFile = new StreamWriter(path, true))
                {
                    outputFile.WriteLine(data);
                    return true;
                }
            } catch (Exception e) {
                return false;
            }
        }

        public dynamic Get(string path, bool desarialize = false)
        {
            try
            {
                // Same read as GetData, but a failure gives null, so a missing file can be told
                // apart from an empty one.
                StreamReader sr = new StreamReader(path);

                string line = sr.ReadToEnd();

                sr.Close();

                return line;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Same as GetData: the whole text, or empty text on failure.
        /// </summary>
        public string GetRaw(string path) {
            try
            {
                StreamReader sr = new StreamReader(path);

                string line = sr.ReadToEnd();

                sr.Close();

                return line;
            }
            catch (Exception e)
            {
                return "";
            }
        }
    }
}
