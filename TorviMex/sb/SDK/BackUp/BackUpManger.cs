using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using TorviMex.sb.SDK.IO;
using TorviMex.sb.FileSystem.scheme;
using System.Windows.Controls;
using Label = System.Windows.Controls.Label;
using ProgressBar = System.Windows.Controls.ProgressBar;
using TorviMex.sb.FileSystem;
using System.Windows;
using Application = System.Windows.Application;
using Jering.Javascript.NodeJS;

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

        public BackUpManger(string profilePath, string backUpPath)
        {
            Path = profilePath;
            Profile = profilePath;
            BackUpPath = backUpPath;
        }

        //checkDatQuantity detec if dire have 0 bytes
        public bool CheckDataIsSet() {
            // Counts files in all subfolders. Throws if the folder does not exist, and empty files
            // still count as set.
            return Directory.GetFiles(Path,"*.*",SearchOption.AllDirectories).Length > 0 ? true : false;
        }

        //checkBackupQuantity detec if dire have 0 bytes
        public bool CheckBackUpIsSet()
        {
            return Directory.Exists(BackUpPath) && Directory.GetFiles(BackUpPath, "*.*", SearchOption.AllDirectories).Length > 0 ? true : false;
        }

        // check if file is too large to backup function
        public bool CheckFilesIsExistAndIsLarge() {
            // Each file is waited on for up to 15 seconds before its size is checked.
            var timeout = TimeSpan.FromSeconds(15);

            List<string> fileList = new FileSystemSB().ScanSB(Profile);

            for (int i = 0; i < fileList.Count; ++i) {
                string file = fileList[i].Replace("file://", "");
                // A listed file that has already disappeared goes on to the wait below.
                if (Directory.Exists(file)) continue;

                // The limit is 1,000,000,000 bytes. The first file over the limit is logged to
                // Bakup.lock, and the whole backup is then refused.
                if (WaitForFileAppearInTimelyFashion(timeout, file) && new FileInfo(file).Length > 1000000000)
                {

                    // Overwrites Bakup.lock beside the profile folder, so only the most recent
                    // oversized file is recorded.
                    File.WriteAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.TrimEndingDirectorySeparator(Profile)), "Bakup.lock"), "" +
                    "File:" + file + "\n" +
                    "TimeOut:" + timeout + "\n" +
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
            if (!CheckFilesIsExistAndIsLarge()) {
                return false;
            };

            //Clear what a failed earlier backUp left in the new backUp dir beside the old one ("...\\Temp\\" gives "...\\Temp.new\\")
            DirectoryInfo directoryInfo = new DirectoryInfo(System.IO.Path.TrimEndingDirectorySeparator(BackUpPath) + ".new" + System.IO.Path.DirectorySeparatorChar);
            if (directoryInfo.Exists)
            {
                // The old backup is kept until every file is copied into the new dir, so a
                // failure partway through leaves the old backup whole.
                directoryInfo.Delete(true);
            }

            //Create BackUp dir
            var backUpFolder = Directory.CreateDirectory(directoryInfo.FullName);

            // The file list is fetched again, so it may differ from the list that was
            // size-checked.
            List<string> fileList = new FileSystemSB().ScanSB(Profile);

            // The ProgressBarManager is built on the UI thread and is not kept.
            await Application.Current.Dispatcher.InvokeAsync(() => { new ProgressBarManager() { MaxValueBar = fileList.Count, fm = progressBar, updateStatus = updateStatus }; });

            for (int i = 0; i < fileList.Count; ++i)
            {
                copyFile(fileList[i], backUpFolder.FullName + fileList[i].Replace(Profile, ""));

                ProgressBarDifference += 1;

                var file = fileList[i];

                await Application.Current.Dispatcher.InvokeAsync(() => {
                    if (fileName != null) {
                        fileName.Content = file;
                    }

                    // The bar moves on by 100 once per 100 files, against its maximum of the file
                    // count.
                    while (ProgressBarDifference >= 100)
                    {
                        if (progressBar != null) {
                            progressBar.Value += ProgressBarDifference;
                        }
                        ProgressBarDifference = 0.0f;
                    }

                    action?.Invoke();
                });
            }

            // Only now the old backUp gives way to the new one
            if (Directory.Exists(BackUpPath)) Directory.Delete(BackUpPath, true);
            backUpFolder.MoveTo(BackUpPath);

            // action runs again after the loop as a final notification.
            await Application.Current.Dispatcher.InvokeAsync(() => {action?.Invoke();});

            return true;
        }

        /// <summary>
        /// Loops forever, so the returned Task never completes; each cycle waits five minutes before
        /// saving.
        /// </summary>
        public async Task<bool> SaveBackUp()
        {
            while(true)
            {
                await Task.Delay(TimeSpan.FromMinutes(5));
                // Not awaited; the loop moves on without the save result.
                SaveFileWithTimeout(Path, TimeSpan.FromSeconds(10));
            }
        }

        /// <summary>
        /// The timeout only stops waiting; saveFileTask keeps running after false is returned.
        /// </summary>
        private async Task<bool> SaveFileWithTimeout(string filePath, TimeSpan timeout)
        {
            // Create a cancellation token
            using var cancellationTokenSource = new CancellationTokenSource(timeout);

            // Save file asynchronously and wait for the result with a timeout
            var saveFileTask = SaveFileAsync(filePath);
            // The token and the delay share one timeout, so this task may end cancelled instead of
            // completed; either way it wins WhenAny over a slow save.
            var timeoutTask = Task.Delay(timeout, cancellationTokenSource.Token);

            var completedTask = await Task.WhenAny(saveFileTask, timeoutTask);

            if (completedTask == saveFileTask)
            {
                // Save file completed within the timeout
                return await saveFileTask;
            }
            else
            {
                // Save file timed out
                System.Windows.MessageBox.Show("Save file operation timed out.");
                return false;
            }
        }

        // BackUp of the profile at filePath without a progress bar, refused like SaveBackUp
        internal Task<bool> SaveFileAsync(string filePath)
        {
            return Task.Run(() =>
            {
                if (!CheckFilesIsExistAndIsLarge()) return false;
                // Copied into a new dir beside the old backup, which gives way only once every file is copied
                string newBackUp = System.IO.Path.TrimEndingDirectorySeparator(BackUpPath) + ".new" + System.IO.Path.DirectorySeparatorChar;
                if (Directory.Exists(newBackUp)) Directory.Delete(newBackUp, true);
                Directory.CreateDirectory(newBackUp);
                foreach (var file in new FileSystemSB().ScanSB(filePath)) copyFile(file, newBackUp + file.Replace(filePath, ""));
                if (Directory.Exists(BackUpPath)) Directory.Delete(BackUpPath, true);
                Directory.Move(newBackUp, BackUpPath);
                return true;
            });
        }

        // Restore content from the BackUp into the profile; progress gets each file and the percent done
        public bool RestoreBackUp(Action<string, int> progress = null)
        {
            List<string> fileList = new FileSystemSB().ScanSB(BackUpPath);
            for (int i = 0; i < fileList.Count; ++i)
            {
                copyFile(fileList[i], Path + fileList[i].Replace(BackUpPath, ""));
                progress?.Invoke(fileList[i], (i + 1) * 100 / fileList.Count);
            }
            return true;
        }

        private static void copyFile(string from, string to)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(to));
            Paths.CopyFile(from, to);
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

    /// <summary>
    /// Sets the bar to 0..MaxValueBar when built; fm must follow MaxValueBar in the initializer.
    /// </summary>
    class ProgressBarManager
    {
        public int MaxValueBar;
        public Label updateStatus;
        public ProgressBar fm { set { if (value != null) { value.Maximum = MaxValueBar; value.Value = 0; } } }
    }
}
