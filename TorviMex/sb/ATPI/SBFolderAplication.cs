/*
 * Lists the folders directly under sb\Root_Private\SBAplication in the current working directory
 * through FileSystemSB.ScanDir. A missing or unreadable folder gives null, not an exception, and
 * version is fixed at 1.0.
 */
using TorviMex.sb.ATPI;
using TorviMex.sb.FileSystem;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorviMex.sb.ATPI
{
    class SBFolderAplication
    {
        public List<string> get()
        {
            try
            {
                FileSystemSB fileSystemSB = new FileSystemSB();
                return fileSystemSB.ScanDir(Directory.GetCurrentDirectory() +  "\\sb\\Root_Private\\SBAplication", "*");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public double version()
        {
            return 1.0;
        }

    }
}
