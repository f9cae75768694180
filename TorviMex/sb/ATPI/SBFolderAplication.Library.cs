/*
 * Collects the full paths of files that sit directly inside each subfolder of the application
 * path. Files in the application folder itself, and files in deeper folders, are not included.
 */
using CefSharp.DevTools.WebAudio;
using TorviMex.sb.Instalize;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorviMex.sb.ATPI;
class SBFolderAplication
{
    public List<string> get()
    {
        List<string> files = new List<string>();
        InstalizeManager installizeManger = new();
        Logging logging = new();


        // An exception stops the scan partway and is passed to logging.Error. The files gathered
        // before that point are still returned.
        try
        {

            string directory_path = installizeManger.GetAplicationPath();
            var directories = Directory.GetDirectories(directory_path);
            

            // The folders are visited one level down only. Directory.GetFiles without a search
            // option stays at the top level.
            for (int i = 0;  i < directories.Length; i++)
            {
                var directoryFiles = Directory.GetFiles(directories[i]);

                foreach (string file in directoryFiles)
                {
                    files.Add(file);
                }
            }

        }
        catch (Exception ex)
        {
            logging.Error(ex.Message);
        }

        return files;
    }

    public double version()
    {
        return 1;
    }
}
