/*
 * Exposes screen queries, monitor placement for the active window, and a data save, with results
 * wrapped in MultiplyResponseScreen. Each window operation is marshalled onto the WPF UI thread
 * with Dispatcher.Invoke, because WPF windows may only be touched there. The outcome on failure
 * differs by method: the move methods show the exception in a MessageBox, GetActiveScreen returns
 * Success false, and SaveData returns false. GetAllScreen has no catch and no dispatch, so its
 * errors reach the caller.
 */
using TorviMex.sb.ATPI.WindowAplication.Abstract;
using TorviMex.sb.Instalize;
using TorviMex.sb.Save;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.ExceptionSB;
using System;
using System.Linq;
using System.Windows;

namespace TorviMex.sb.ATPI.WindowAplication
{
    class WindowExternals: MultiplyResponseScreen
    {


       /// <summary>
       /// Success is set to true without any check, and exceptions from WindowExternal.GetAllScreen
       /// propagate.
       /// </summary>
       public MultiplyResponseScreen  GetAllScreen()
        {
            return new MultiplyResponseScreen
            {
                Success =true,
                Result = WindowExternal.GetAllScreen(),
            };


        }

        public void MaximizeToFirstMonitor()
        {
            try
            {
                // Invoke blocks until the lambda finishes and rethrows its exceptions on this
                // thread, which is why the catch below sees them.
                Application.Current.Dispatcher.Invoke(() =>
                {

                    // The active window, or the main window when none is active.
                    WindowExternal.MaximizeToFirstMonitor(WindowExternal.GetActiveScreen());
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void MaximizeToSecondMonitor()
        {
            try
            {
                Application.Current.Dispatcher.Invoke(() =>
                {

                    WindowExternal.MaximizeToSecondMonitor(WindowExternal.GetActiveScreen());
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void ShowOnMonitor(int screen)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(() =>
                {


                    // SingleOrDefault gives null when no window is active, and that null is passed
                    // on to ShowOnMonitor; two active windows would throw here.
                    var CurrentApp = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

                    WindowExternal.ShowOnMonitor(screen, CurrentApp);
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Result holds the one screen that shows the active window.
        /// </summary>
        public MultiplyResponseScreen GetActiveScreen()
        {
            try
            {
                // Application windows may only be read on the UI thread.
                return Application.Current.Dispatcher.Invoke(() =>
                {
                    Window window = WindowExternal.GetActiveScreen();

                    return new MultiplyResponseScreen
                    {
                        Success = true,
                        Result = new[] { System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(window).Handle) },
                    };
                });
            }
            catch (Exception ex)
            {
                // Any failure, including a window without a usable handle, gives Success false
                // with Result left unset.
                return new MultiplyResponseScreen { Success = false };
            }
        }


        public bool SaveData(string data)
        {
            try
            {
                // Creating InstalizeManager runs its constructor, which makes the AppData folder
                // tree if it is missing, before any path is read.
                InstalizeManager instalizeManager = new InstalizeManager();
                SaveManager saveManager = new SaveManager(instalizeManager.GetSBFolderPath(), instalizeManager.GetDataFolderPath());


                // Writes into the Data folder, ...\Rentetro\TorviMex\Data\. A true result only
                // means that no exception was thrown.
                SaveManager.SaveData(instalizeManager.GetDataFolderPath(), data);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

    }
}
