/*
 * Imports user32 GetWindowRect, which fills Rect with a window's screen edges; width is Right
 * minus Left.
 */
using System;
using System.Runtime.InteropServices;

namespace TorviMex.sb.ATPI.ScreenCapture
{
    internal static class User32
    {
        [DllImport("user32.dll")]
        internal static extern bool GetWindowRect(IntPtr hWnd, ref Rect rect);

        internal struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
