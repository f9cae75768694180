using TorviMex.sb.Instalize;

namespace TorviMex.SBWindow
{
    /// <summary>
    /// Closing of the main window: stops both WebSocket servers, saves through EndApp and ends the app.
    /// </summary>
    public class SB_WindowCloseds
    {
        public void SB_WindowClosed(TorviMexs window)
        {
            // ComputerShutDownControler.Close calls from the browser's thread; windows are made on the window's thread
            window.Dispatcher.Invoke(async () =>
            {
                // Shutdown closes the window, which calls this a second time
                if (!window.isRunning)
                    return;
                window.isRunning = false;

                window.WSSH.Stop();
                window.WSSHReserve.Stop();

                InstalizeManager instalize = new InstalizeManager(null, false);
                // EndApp shows while saving; the app ends by the Shutdown below (TorviMexs sets OnExplicitShutdown).
                End.EndApp endApp = new End.EndApp();
                endApp.Show();
                await endApp.InitSave(instalize.GetLogFolderPath() + TorviMexs.CefLogFileName, instalize.GetProfileTempFolderPath(), instalize.GetProfileFolderPath(), instalize.GetLogFolderPath(), window.Logs);

                System.Windows.Application.Current.Shutdown();
            });
        }
    }
}
