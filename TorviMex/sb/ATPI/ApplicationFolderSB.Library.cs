/*
 * Lists the immediate subfolders of the application path, which InstalizeManager.GetAplicationPath
 * places two levels above the executable's folder. Any exception is printed to the console and an
 * empty list is returned.
 */
using TorviMex.sb.Instalize;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorviMex.sb.ATPI;
public class ApplicationFolderSB
{
    public List<string> get()
    {
        List<string> folders = new List<string>();
        InstalizeManager installizeManger = new ();

        try
        {
            string applicationPath = installizeManger.GetAplicationPath();

            string[] directories = Directory.GetDirectories(applicationPath);

            // Only this header is printed. The loop collects the paths without writing them.
            Console.WriteLine("Directories in the Application folder:");
            foreach (string dir in directories)
            {
                folders.Add(dir);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("An error occurred: " + ex.Message);
        }

        return folders;
    }

    /// <summary>
    /// Always returns the constant 1.
    /// </summary>
    public double version()
    {
        return 1;
    }
}
