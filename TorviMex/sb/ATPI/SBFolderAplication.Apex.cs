/*
 * Returns the full paths of the folders directly inside the SB folder under the roaming
 * application folder. When scanning throws, it reports error ex7100 and returns null.
 */
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.Log.MessageType;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorviMex.sb.ATPI
{
    internal class SBFolderAplication
    {
        //path APP folder project from aplication(context)
        public List<string> get()
        {
            try
            {
                // ScanAllDir's defaults, pattern "*" and TopDirectoryOnly, list only direct
                // subfolders, and each DirectoryInfo is reduced to its FullName.
                return new FileSystem.FileSystemSB().ScanAllDir(new Instalize.InstalizeManager().GetSBFolderPath()).Select(d => d.FullName).ToList<string>();
            }
            catch(Exception e) {
                new ExceptionSBManager(new ReportExceptionArgs() { code = "ex7100", exception = e });
                return null;
            }
        }

        public double version() => 2;
    }
}
