/*
 * Lists the direct subfolders of the roaming application folder from GetFullAplicationPath. When
 * the listing throws, it reports error code ex7000 and returns null.
 */
using TorviMex.sb.SDK.ExceptionSB;
using TorviMex.sb.SDK.Log.MessageType;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TorviMex.sb.ATPI
{
    public class ApplicationFolderSB
    {
        //path all context aplications
        public List<string> get()
        {
            try
            {
                return Directory.GetDirectories(new Instalize.InstalizeManager().GetFullAplicationPath()).ToList<string>();
            }
            catch (Exception e)
            {
                new ExceptionSBManager(new ReportExceptionArgs() { code = "ex7000", exception = e });
                // A null result marks failure, which keeps it apart from an application folder
                // that simply has no subfolders.
                return null;
            }
        }

        public double version() => 1.0;
    }
}
