/*
 * Static console logger controlled by one shared flag. Nothing prints until IsDebug(true) sets
 * IsDebugEnabled, which starts out false. Each method prefixes its message with a tag wrapped in
 * ANSI escape codes that set a color and then reset it. Terminals that do not interpret those
 * codes show them as raw characters.
 */
using TorviMex.sb.Instalize;
using TorviMex.sb.SDK;
using System;
using System.Windows.Shell;

namespace TorviMex.sb.SDK;

class Debugger
{
    public static bool IsDebugEnabled { get; set; } = false;

    public static void IsDebug(bool IsDebug)
    {
        IsDebugEnabled = IsDebug;
    }

    /// <summary>
    /// Log and Info both print informational messages, but with different tags ([INFO] and [Info])
    /// and different colors.
    /// </summary>
    public static void Log(string message)
    {
        if (IsDebugEnabled)
        {
            Console.WriteLine("\x1b[94m[INFO]\x1b[0m " + message);
        }
    }

    public static void Error(string message)
    {
        if (IsDebugEnabled)
        {
            Console.WriteLine("\x1b[91m[Error]\x1b[0m " + message);
        }
    }

    public static void Warning(string message)
    {
        if (IsDebugEnabled)
        {
            Console.WriteLine("\x1b[93m[Warning]\x1b[0m " + message);
        }
    }

    public static void Info(string message)
    {
        if (IsDebugEnabled)
        {
            Console.WriteLine("\x1b[92m[Info]\x1b[0m " + message);
        }
    }
}
