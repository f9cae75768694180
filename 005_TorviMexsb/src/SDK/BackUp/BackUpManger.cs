using TorviMex.sb.SDK.Files;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using TorviMex.sb.SDK.IO;
using TorviMex.sb.InternalAPEX.V2.EJScript.Global;
using TorviMex.sb.FileSystem.scheme;
using System.Windows.Controls;
using TorviMex.sb.FileSystem;
using System.Windows;
using Jering.Javascript.NodeJS;
using TorviMex.sb.InternalAPEX.V2.EJScript.Global.Class;

namespace TorviMex.sb.SDK.BackUp
{
    /// <summary>
    /// Copies the browser profile folder into BackUpPath. Path, BackUpPath and Profile must be set
    /// before any method is called.
    /// </summary>
    internal class BackUpManger
    {
        protected string Path;
        protected string BackUpPath;
        protected string Profile;

        //checkDatQuantity detec if dire have 0 bytes
        public bool CheckDataIsSet() {
            // Counts files in all subfolders. Throws if the folder does not exist, and empty files
            // still count as set.
            return Directory.GetFiles(Path,"*.*",SearchOption.AllDirectories).Length > 0 ? true : false;
        }

        //checkBackupQuantity detec if dire have 0 bytes
        public bool CheckBackUpIsSet()
        {
            return Directory.GetFiles(BackUpPath, "*.*", SearchOption.AllDirectories).Length > 0 ? true : false;
        }

        // check if file is too large to backup function
        public bool CheckFilesIsExistAndIsLarge(ProgressBar progressBar = null, Label fileName = null, Label updateStatus = null, Action action = null) {
            // Each file is waited on for up to 15 seconds before its size is checked.
            var timeout = TimeSpan.FromSeconds(15);

            List<string> fileList = CSharpATPIQuery.GetFileList(Profile);

            for (int i = 0; i < fileList.Count; ++i) {
                string file = fileList[i].Replace("file://", "");
                // Throws if a listed file has already disappeared, because GetAttributes runs
                // before the wait.
                if ((File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory) continue;

                // The limit is 1,000,000,000 bytes. The first file over the limit is logged to
                // Bakup.lock, and the whole backup is then refused.
                if (WaitForFileAppearInTimelyFashion(timeout, file) && new FileInfo(file).Length > 1000000000)
                {

                    // Overwrites Bakup.lock, so only the most recent oversized file is recorded.
                    Save.SaveManager.SaveData(RootManage.generalPathRoot("Bakup.lock"), "" +
                    "File:" + file + "\n" +
                    "TimeOut:" + TimeSpan.Zero + "\n" +
                    "Date:" + DateTime.Now.ToString() + "\n" +
                    "Size:" + new FileInfo(file).Length + "\n"
                    );

                    // Returns before the old backup is deleted, so a refused backup leaves the
                    // previous backup intact.
                    return false;
                }
            }

            return true;
        }

        //BackUp contet from Brouwser profile cookies cache LocalStorage
        public async Task<bool> SaveBackUp(ProgressBar progressBar = null, Label fileName = null, Label updateStatus = null, Action action = null)
        {
            //progree bar
            float ProgressBarDifference = 0.0f;

            // Runs the size check before deleting the old backup.
            if (!CheckFilesIsExistAndIsLarge(progressBar,fileName,updateStatus,action)) {
                return false;
            };

            //Clear old backUp
            DirectoryInfo directoryInfo = new DirectoryInfo(BackUpPath);
            if (directoryInfo.Exists)
            {
                // The old backup is deleted before copying starts. A failure partway through
                // leaves only a partial backup.
                directoryInfo.Delete(true);
            }

            //Create BackUp dir
            var backUpFolder = Directory.CreateDirectory(BackUpPath);

            // The file list is fetched again, so it may differ from the list that was
            // size-checked.
            List<string> get = CSharpATPIQuery.GetFileList(Profile);

            // The ProgressBarManager is built on the UI thread and is not kept.
            await Awaits.Dispatcher.Invoke(() => { new ProgressBarManager() { MaxValueBar = get.Count, fm = (ProgressBar)progressBar, updateStatus = (Label)updateStatus }; });

            for (int i = 0; i < get.Count; ++i)
            {
                new FilesSDK().copyFile(get[i], backUpFolder.FullName + get[i].Replace(Profile, ""));

                ProgressBarDifference += 1;

                var file = get[i];

                await Awaits.Dispatcher.Invoke(() => {
                    if (fileName != null) {
                        fileName.Content = file;
                    }

                    // The bar is updated once per 100 files and then reset, so it shows 100 each
                    // time.
                    while (ProgressBarDifference >= 100)
                    {
                        if (progressBar != null) {
                            progressBar.Value = ProgressBarDifference;
                        }
                        ProgressBarDifference = 0.0f;
                    }

                    action?.Invoke();
                });
            }

            // action runs again after the loop as a final notification.
            await Awaits.Dispatcher.InvokeAsync(() => {action?.Invoke();});

            return true;
        }

        /// <summary>
        /// Polls every 100 ms until the file exists or the timeout passes, and blocks the calling
        /// thread while waiting.
        /// </summary>
        private static bool WaitForFileAppearInTimelyFashion(TimeSpan timeout, string filePath)
        {
            System.Threading.Thread.Sleep(10);

            Stopwatch stopWatch = new Stopwatch();
            TimeSpan timeWaited = stopWatch.Elapsed;
            stopWatch.Start();
            bool fileFound = false;
            while (timeWaited < timeout)
            {
                if (File.Exists(filePath))
                {
                    fileFound = true;
                    break;
                }

                System.Threading.Thread.Sleep(100);
                timeWaited = stopWatch.Elapsed;
            }

            if (!fileFound)
                return throwFalseAfterTimeOut();

            return true;
        }

        private static bool throwFalseAfterTimeOut()
        {
            return false;
        }
    }
}
