/*
 * Declares a P/Invoke binding to user32 SendMessageW and a window-enumeration callback delegate,
 * next to per-application and system volume methods. The setters have empty bodies, and both
 * getters return 5 for any input.
 */
using System;
using System.Runtime.InteropServices;

namespace TorviMex.sb.ATPI.Sound;

class SoundManagerTest
{
    [DllImport("user32.dll", EntryPoint = "SendMessageW")]
    public static extern IntPtr SendMessageW(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

    private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

    public void SetApplicationVolume(string applicationName, int volume)
    {
    }

    public void SetSystemVolume(int volume)
    {
    }

    public int GetApplicationVolume(string applicationName)
    {
        return 5;
    }

    public int GetSystemVolume()
    {
        return 5;
    }
}
