/*
 * SaveData, GetData and Save do not touch the disk; they return nothing, "" and true. Get returns
 * its path argument, and GetRaw resolves a path to absolute form against the working directory.
 */
using TorviMex.sb.Instalize;
using CefSharp.DevTools.DOM;
using System.IO;

namespace TorviMex.sb.Save;
class SaveManager
{
    public static void SaveData(string path, string data)
    {
    }

    public string GetData(string path)
    {
        return "";
    }
    public bool Save(string path, string data)
    {
        return true;
    }

    public object Get(string path, bool desarialize = false)
    {
        return path;
    }

    public string GetRaw(string path) {

        return System.IO.Path.GetFullPath(path);
    }
}
