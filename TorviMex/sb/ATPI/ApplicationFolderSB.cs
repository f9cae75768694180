/*
 * Lists the folders directly under sb\Root_Private\Aplication in the process's current working
 * directory by calling FileSystemSB.ScanDir with the "*" pattern, and reports a fixed version
 * number of 1.0.
 */
using TorviMex.sb.FileSystem;
using TorviMex.sb.SDK.ExceptionSB;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorviMex.sb.ATPI
{
    public class ApplicationFolderSB
    {

        public ApplicationFolderSB() {

            ReportSB report = new ReportSB();
        }

        public List<string> get() {
            try
            {
                FileSystemSB fileSystemSB = new FileSystemSB();
                // The path is built from the working directory, not the executable's folder.
                // ScanDir catches its own errors, so a missing folder gives null here rather than
                // an exception.
                return fileSystemSB.ScanDir(Directory.GetCurrentDirectory() + "\\sb\\Root_Private\\Aplication", "*");
            }
            catch (Exception ex)
            {

                throw ;
            }
        }


        public double version() {


            return 1.0;
        }

    }
}
