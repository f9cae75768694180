using TorviMex.sb.Instalize;
using TorviMex.sb.SDK;
using TorviMex.sb.SDK.BackUp;
using TorviMex.sb.SDK.Information;
using TorviMex.sb.SDK.Package;
using TorviMex.sb.SDK.Profile;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// Startup data on a temporary folder: the user folders (XDG_CONFIG_HOME, which ApplicationData follows
/// on Linux) and the current folder point into it.
/// </summary>
[Collection("Process")]
public class StartupDataTests : IDisposable
{
    static readonly char S = Path.DirectorySeparatorChar;
    readonly string _root = Path.Combine(Path.GetTempPath(), "h3-" + Guid.NewGuid().ToString("N"));
    readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly string _oldDirectory = Directory.GetCurrentDirectory();

    public StartupDataTests()
    {
        Directory.CreateDirectory(Path.Combine(_root, "cfg"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_root, "cfg"));
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(_oldDirectory);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
        Directory.Delete(_root, true);
    }

    string Dir(params string[] parts)
    {
        var path = Path.Combine(new[] { _root }.Concat(parts).ToArray()) + S;
        Directory.CreateDirectory(path);
        return path;
    }

    static string Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public async Task BackUp_then_restore_into_an_empty_profile()
    {
        string profile = Dir("Profile"), backUp = _root + S + "BackUp" + S + "Temp" + S;
        Write(profile + "Default" + S + "Cookies", "cookie");
        Write(profile + "Local State", "state");
        var manager = new BackUpManger(profile, backUp);

        // No backup folder yet (first start): the window goes straight on.
        Assert.False(manager.CheckBackUpIsSet());
        Assert.True(await manager.SaveFileAsync(profile));
        Assert.True(manager.CheckBackUpIsSet());
        Assert.Equal("cookie", File.ReadAllText(backUp + "Default" + S + "Cookies"));

        Directory.Delete(profile, true);
        Directory.CreateDirectory(profile + "Default");
        Assert.False(manager.CheckDataIsSet());

        var percents = new List<int>();
        Assert.True(manager.RestoreBackUp((file, percent) => percents.Add(percent)));
        Assert.True(manager.CheckDataIsSet());
        Assert.Equal("cookie", File.ReadAllText(profile + "Default" + S + "Cookies"));
        Assert.Equal("state", File.ReadAllText(profile + "Local State"));
        Assert.Equal(new[] { 50, 100 }, percents);
    }

    [Fact]
    public async Task BackUp_refuses_a_file_over_1GB_and_keeps_the_old_backup()
    {
        string profile = Dir("Profile"), backUp = Dir("BackUp");
        Write(backUp + "old", "old");
        using (var big = File.Create(profile + "big.bin")) big.SetLength(1_000_000_001);

        Assert.False(await new BackUpManger(profile, backUp).SaveFileAsync(profile));
        Assert.Equal("old", File.ReadAllText(backUp + "old"));
        Assert.False(File.Exists(backUp + "big.bin"));
        Assert.Contains("big.bin", File.ReadAllText(Path.Combine(_root, "Bakup.lock")));
    }

    [Fact]
    public async Task BackUp_waits_for_a_listed_file_that_the_browser_removes_and_writes_again()
    {
        string profile = Dir("Profile"), backUp = Dir("BackUp");
        for (int i = 0; i < 100; i++) Write(profile + "f" + i, "old");
        // The size check takes about 10 ms a file, so the last listed file is gone when it gets there.
        string last = Directory.GetFiles(profile, "*.*", SearchOption.AllDirectories).Last();
        var save = new BackUpManger(profile, backUp).SaveFileAsync(profile);
        await Task.Delay(300);
        File.Delete(last);
        await Task.Delay(2500);
        Write(last, "new");

        Assert.True(await save);
        Assert.Equal("new", File.ReadAllText(backUp + Path.GetFileName(last)));
    }

    [Fact]
    public void PackageManager_reads_a_good_a_damaged_and_a_missing_package()
    {
        var good = new PackageManager(Write(Dir("good") + "package.json", "{\"metadata\":{\"title\":\"Box\"}}"));
        Assert.True(good.PackageFileExists());
        dynamic data = good.ParsePackageFileFromJson(true);
        Assert.True(good.IsValidJsonFile(data));
        Assert.Equal("Box", (string)data.metadata.title);
        Assert.Same(data, good.ParsePackageFileFromJson(true));
        Assert.Same(data, good._packageFileJson);

        var damaged = new PackageManager(Write(Dir("bad") + "package.json", "{\"metadata\":"));
        Assert.True(damaged.PackageFileExists());
        Assert.False(damaged.IsValidJsonFile(damaged.ParsePackageFileFromJson(true)));

        var missing = new PackageManager(_root + S + "none" + S + "package.json");
        Assert.False(missing.PackageFileExists());
        Assert.Null(missing.GetPackageFileContent());
        Assert.False(missing.IsValidJsonFile(missing.ParsePackageFileFromJson(true)));
    }

    TorviMexStartupInformation Startup(string[] args, PackageManager package, InstalizeManager instalize)
        => new TorviMexStartupInformation(args, package, new TorviMex.Config.Config(), instalize, new Log());

    [Fact]
    public void StartupInformation_takes_content_from_a_sbe_argument_or_from_the_root()
    {
        var instalize = new InstalizeManager(null, false);
        string app = Dir("app");
        string sbe = Write(app + "main.sbe", "<html></html>");
        var package = new PackageManager(Write(app + "package.json", "{\"apiVersion\":\"2\",\"metadata\":{\"title\":\"Box\",\"version\":\"1.0\",\"icon\":\"i.png\"}}"));

        var withSbe = Startup(new[] { "TorviMex.exe", sbe }, package, instalize);
        Assert.Equal(app.TrimEnd(S) + "\\", withSbe.GetConfigPath());
        Assert.False(withSbe.IsMainPath());
        Assert.Equal("main.sbe", withSbe.GetFileName());
        Assert.Equal("Box", withSbe.GetTitle());
        Assert.Equal("2", withSbe.GetApiVersion());
        Assert.Equal(withSbe.GetConfigPath() + "i.png", withSbe.GetIconPath());

        // A bare file name is found in the working folder.
        Directory.SetCurrentDirectory(app);
        Assert.Equal(withSbe.GetConfigPath(), Startup(new[] { "TorviMex.exe", "main.sbe" }, package, instalize).GetConfigPath());

        // Without a .sbe the root holds TorviMex.html (Config is a debug build, so the debug root).
        var plain = Startup(new[] { "TorviMex.exe" }, new PackageManager(null), instalize);
        Assert.True(plain.IsMainPath());
        Assert.Equal("TorviMex.html", plain.GetFileName());
        Assert.Null(plain.GetTitle());
    }

    [Fact]
    public void ProfileManager_adds_activates_keeps_five_recent_and_exports_then_imports()
    {
        var instalize = new InstalizeManager(null, false);
        var package = new PackageManager(null);
        var startup = Startup(new[] { "TorviMex.exe" }, package, instalize);
        var manager = new ProfileManager(startup, package, instalize);

        var profiles = Enumerable.Range(0, 6).Select(i => Dir("profiles", "p" + i).TrimEnd(S)).ToList();
        foreach (var profile in profiles)
        {
            Write(Path.Combine(profile, "ps.json"), "{}");
            Write(Path.Combine(profile, "Data", "a.txt"), "a");
            manager.AddProfile(profile);
            manager.SetActiveProfile(profile);
        }
        manager.SetActiveProfile(profiles[3]);

        var recent = new List<string> { profiles[3], profiles[5], profiles[4], profiles[2], profiles[1] };
        Assert.Equal(profiles[3], manager.GetActiveProfile());
        Assert.Equal(recent, manager.GetRecentProfiles());
        Assert.Equal(6, manager.GetProfileCount());
        Assert.True(manager.FindProfileByPath(profiles[2]));
        // The next start reads the list back from ps.json.
        var restarted = new ProfileManager(startup, package, instalize);
        Assert.Equal(recent, restarted.GetRecentProfiles());
        Assert.Equal(6, restarted.GetProfileCount());

        string export = Dir("export"), import = Dir("import");
        manager.ExportProfile(profiles[0], export);
        manager.ImportProfile(export + "p0.zip", import);
        manager.SetActiveProfile(Path.Combine(import, "p0"));
        Assert.Equal(Path.Combine(import, "p0"), manager.GetActiveProfile());
        Assert.Equal("a", File.ReadAllText(Path.Combine(import, "p0", "Data", "a.txt")));

        // A content file's package names its profile folder, given without a trailing separator.
        string app = Dir("app"), own = Dir("own").TrimEnd(S);
        var appPackage = new PackageManager(Write(app + "package.json", "{\"metadata\":{\"profilePath\":\"" + own + "\"}}"));
        var appStartup = Startup(new[] { "TorviMex.exe", Write(app + "main.sbe", "<html></html>") }, appPackage, instalize);
        Assert.Equal(own, new ProfileManager(appStartup, appPackage, instalize).GetProfileFolder());
    }

    [Fact]
    public void Log_information_keeps_one_log_file_open()
    {
        for (int i = 0; i < 3; i++)
            Log.SInformation("startup " + i);

        // the open files of this process (Linux)
        int open = Directory.GetFiles("/proc/self/fd").Select(fd => { try { return new FileInfo(fd).LinkTarget; } catch (IOException) { return null; } })
            .Count(target => target != null && Path.GetFileName(target).StartsWith("TorviMex") && target.EndsWith(".log"));
        Assert.Equal(1, open);
    }

    [Fact]
    public void LogCef_numbers_its_files_in_numeric_order()
    {
        Directory.SetCurrentDirectory(_root);
        LogCef.SaveToFile("A", "first");
        Assert.Equal("first", File.ReadAllText(Path.Combine(_root, "Log", "TorviMex_Debug-A0.json")));

        Write(Path.Combine(_root, "Log", "TorviMex_Debug-A9.json"), "");
        Write(Path.Combine(_root, "Log", "TorviMex_Debug-A10.json"), "");
        LogCef.SaveToFile("A", "next");
        Assert.Equal("next", File.ReadAllText(Path.Combine(_root, "Log", "TorviMex_Debug-A11.json")));
    }
}
