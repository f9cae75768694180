using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace TorviMex.sb.SDK.BackUp;

partial class BackUpManger
{
    /// <summary>
    /// This field hides System.IO.Path inside the class, so path helpers need the full namespace
    /// here.
    /// </summary>
    protected string Path;
    protected string BackUpPath;
    protected string Profile;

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
}
