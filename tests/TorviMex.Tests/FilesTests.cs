using System.IO;
using TorviMex.sb.ATPI;
using TorviMex.sb.ATPI.Save;
using TorviMex.sb.ATPI.WindowAplication;
using TorviMex.sb.FileSystem;
using TorviMex.sb.Instalize;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// The page objects of issue 6 as DelegateJSObjectSB registers them, on a temporary tree. The
/// data folder (AppData on Windows) follows XDG_CONFIG_HOME on Linux, and the application folders
/// follow the current folder, so both point into the tree.
/// </summary>
[Collection("Process")]
public class FilesTests : IDisposable
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "h6-" + Guid.NewGuid());
    private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    private readonly string oldDir = Directory.GetCurrentDirectory();

    public FilesTests()
    {
        Directory.CreateDirectory(Path.Combine(root, "cfg"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "cfg"));
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(oldDir);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        Directory.Delete(root, true);
    }

    [Fact]
    public void FileSystemSB_ListsFilesAndFoldersOfTree()
    {
        string tree = Path.Combine(root, "tree");
        Directory.CreateDirectory(Path.Combine(tree, "sub"));
        File.WriteAllText(Path.Combine(tree, "a.txt"), "A");
        File.WriteAllText(Path.Combine(tree, "sub", "b.log"), "B");
        FileSystemSB fs = new FileSystemSB();

        Assert.Equal(new[] { "a.txt", "b.log" }, fs.ScanSB(tree).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Equal(new[] { Path.Combine(tree, "a.txt") }, fs.ScanFile(tree, null));
        Assert.Equal(new[] { Path.Combine(tree, "sub") }, fs.ScanDir(tree));
        Assert.Equal("sub", Assert.Single(fs.ScanAllDir(tree)).Name);
        Assert.Empty(fs.ScanAllDir(tree, "x*"));
        Assert.Null(fs.ScanSB(Path.Combine(root, "missing")));
        Assert.Null(fs.ScanDir(Path.Combine(root, "missing")));
    }

    [Fact]
    public void FileSystemSB_GivesFileFolderAndDriveInformation()
    {
        string file = Path.Combine(root, "info.txt");
        File.WriteAllText(file, "12345");
        FileSystemSB fs = new FileSystemSB();

        var info = fs.GetFileInfo(file);
        Assert.Equal(5, info.Length);
        Assert.Equal(".txt", info.Extension);
        Assert.Equal(root, info.DirectoryName);
        Assert.True(info.Exists);
        Assert.Null(fs.GetFileInfo(Path.Combine(root, "missing.txt")));
        string large = Path.Combine(root, "large.bin");
        using (var stream = File.Create(large)) stream.SetLength(3L << 30);
        Assert.Equal(3L << 30, fs.GetFileInfo(large).Length);

        var dir = fs.GetDirInfo(root);
        Assert.Equal(Path.GetFileName(root), dir.Name);
        Assert.Equal(Path.GetDirectoryName(root), dir.Parent);
        Assert.True(dir.Exists);
        Assert.Null(fs.GetDirInfo(Path.GetPathRoot(root)).Parent);

        Assert.NotEmpty(fs.GetDrivesInfo());
    }

    [Fact]
    public void FileSystemSB_SavesThenReads()
    {
        string file = Path.Combine(root, "save.json");
        FileSystemSB fs = new FileSystemSB();

        Assert.False(fs.isFileAvaliable(file));
        Assert.Null(fs.ReadFile(file));
        Assert.True(fs.SaveToFile(file, "{\"x\":1}"));
        Assert.True(fs.isFileAvaliable(file));
        Assert.Equal("{\"x\":1}", fs.ReadFile(file));
        Assert.False(fs.SaveToFile(Path.Combine(root, "missing", "save.json"), "x"));
    }

    [Fact]
    public void ApplicationFolders_ListTheFoldersUnderRootPrivate()
    {
        string cwd = Path.Combine(root, "app");
        Directory.CreateDirectory(cwd);
        Directory.SetCurrentDirectory(cwd);
        string apps = Directory.GetCurrentDirectory() + "\\sb\\Root_Private\\Aplication";
        Directory.CreateDirectory(Path.Combine(apps, "Clock"));

        Assert.Equal(new[] { Path.Combine(apps, "Clock") }, new ApplicationFolderSB().get());
        Assert.Null(new SBFolderAplication().get());

        string sbApps = Directory.GetCurrentDirectory() + "\\sb\\Root_Private\\SBAplication";
        Directory.CreateDirectory(Path.Combine(sbApps, "Desktop"));
        Assert.Equal(new[] { Path.Combine(sbApps, "Desktop") }, new SBFolderAplication().get());
    }

    [Fact]
    public void SBSaveDataManager_SavesAndReadsTheData()
    {
        SBSaveDataManager manager = new SBSaveDataManager();

        Assert.Null(manager.GetSBdataRaw());
        Assert.Null(manager.GetSBdata());

        string json = "{\"activeScreenPosition\":1,\"apps\":[\"a\",{\"b\":true}]}";
        Assert.True(manager.SaveSBdata(json));
        Assert.True(File.Exists(new InstalizeManager().GetDataFolderPath() + "torvimex.dat"));
        Assert.Equal(json, manager.GetSBdataRaw());

        var data = Assert.IsType<Dictionary<string, object>>(manager.GetSBdata());
        Assert.Equal(1L, data["activeScreenPosition"]);
        var apps = Assert.IsType<List<object>>(data["apps"]);
        Assert.Equal("a", apps[0]);
        Assert.Equal(true, Assert.IsType<Dictionary<string, object>>(apps[1])["b"]);
    }

    [Fact]
    public void WindowExternal_SaveDataWritesToTheDataFolder()
    {
        Assert.True(new WindowExternals().SaveData("{\"s\":2}"));

        string saved = new InstalizeManager().GetDataFolderPath() + "SBSData.sb";
        Assert.Equal("{\"s\":2}" + Environment.NewLine, File.ReadAllText(saved));
        // A save that can't be written answers false.
        File.Delete(saved);
        Directory.CreateDirectory(saved);
        Assert.False(new WindowExternals().SaveData("{}"));
    }
}
