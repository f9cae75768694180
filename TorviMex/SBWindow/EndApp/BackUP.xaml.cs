/*
 * Shows a splash window while the profile backup is checked. Once loaded, it runs the check on a
 * worker thread and restores the profile when a backup exists but the data does not. It then opens
 * the main TorviMexs window and closes itself. UI updates are marshalled to the dispatcher, and
 * any exception from the background work produces a crash report followed by application shutdown.
 */
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.BackUp;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Systems;
using System.Diagnostics;
using System.Media;
using System.Windows;
using Application = System.Windows.Application;
using System.Windows.Interop;
using static System.Formats.Asn1.AsnWriter;
using static System.Net.WebRequestMethods;
using System.Windows.Controls;
using TorviMex.SBWindow.Crash;

namespace TorviMex.SBWindow.EndApp
{
    public partial class BackUp : Window
    {
        public BackUp()
        {
            try
            {
                InitializeComponent();
                // Subskrypcja zdarzenia Loaded
                this.Loaded += BackUP_Loaded;

            }
            catch (Exception MadeError)
            {
                // If InitializeComponent throws, an alert is shown and the Loaded handler is never
                // attached, so no check runs.
                AlertManager.Error(MadeError.Message.ToString(), "Error");
            }
        }

        private async void BackUP_Loaded(object sender, RoutedEventArgs e)
        {
            var instalizeManager = new InstalizeManager(null, false);
            BackUpManger BackUpManger = new BackUpManger(instalizeManager.GetProfileFolderPath(), instalizeManager.GetProfileTempFolderPath());

            // Switching the bar to determinate mode lets the percent values reported during
            // restore show as progress.
            progressBar.IsIndeterminate = false;
            progressBar.Value = 0;

            // The background work is awaited, so its errors land here too.
            try
            {
                // Startuj sprawdzanie i przywracanie w tle
                await Task.Run(async () =>
                {
                    // There are three outcomes. If backup and data are both present, or there is
                    // no backup at all, it reports 'verification completed', fills the bar and
                    // opens the main window. Only a backup without data takes the restore path.
                    if (BackUpManger.CheckBackUpIsSet())
                    {

                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            updateStatus.Content = "backup is avaliable";
                        });


                        if (!BackUpManger.CheckDataIsSet())
                        {

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                updateStatus.Content = "recovery data from backup";
                            });


                            // Each restored file shows on the bar and label; afterwards it waits one
                            // second, then opens the main window, which leaves the last status visible briefly.
                            BackUpManger.RestoreBackUp((file, percent) => Application.Current.Dispatcher.Invoke(() =>
                            {
                                fileName.Content = file;
                                progressBar.Value = percent;
                            }));
                            UpdateStatus();
                            Thread.Sleep(1000);
                            LunchTorviMex();
                        }
                        else
                        {

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                updateStatus.Content = "verification completed";

                                progressBar.Value = 100;
                                // This call is already on the UI thread, so the Dispatcher.Invoke
                                // inside LunchTorviMex runs inline.
                                LunchTorviMex();
                            });

                        }
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            updateStatus.Content = "verification completed";

                            progressBar.Value = 100;
                            LunchTorviMex();
                        });

                    }
                });
            }
            catch (Exception error)
            {
                // The crash report receives the exception's parts with an empty final argument,
                // and the app shuts down afterwards.
                new CrashReport().RunCrashEroorReporting(error.Message, error.StackTrace, error.InnerException, error.Data, error.HelpLink, error.TargetSite, "");
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The new main window is shown before the BackUp window is closed and then made
        /// Application.MainWindow, so a window stays open throughout the switch.
        /// </summary>
        public void LunchTorviMex()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {

                var mainWindow = new TorviMexs();

                mainWindow.Owner = null;
                mainWindow.Show();

                var existingWindow = Application.Current.Windows.OfType<BackUp>().FirstOrDefault();
                existingWindow?.Close();



                Application.Current.MainWindow = mainWindow;

            }
            );
        }

        // Metoda do aktualizacji statusu
        public void UpdateStatus(string message = null)
        {

            Application.Current.Dispatcher.Invoke(() =>
            {

                updateStatus.Content = "recovery completed";

            }
            );
        }

        public static void ExecuteAction(Action action)
        {
            action.Invoke();
        }

    }
}
