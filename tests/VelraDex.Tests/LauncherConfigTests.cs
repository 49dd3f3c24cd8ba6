/*
 * Loads config.ini files written by Listener.ExeDir and checks mirror filtering, defaults, clamped
 * values and the DirectX rule on the game path. It also checks that the Save methods edit single
 * keys while keeping the other lines and the encoding.
 */
using System.Text;
using Xunit;

namespace VelraDex.Tests;

public class LauncherConfigTests
{
    [Fact]
    public void Load_ReadsValuesDefaultsAndMirrors()
    {
        // PatchUrl becomes "…/p/" once the slash is added, which duplicates Mirror1, so it appears
        // once. The ftp mirror and the one with user info are refused, and "/" is appended to
        // Mirror4.
        Listener.ExeDir("[Server]\r\nPatchUrl = http://127.0.0.1:9/p\r\nMirror1 = http://127.0.0.1:9/p/\r\n" +
            "Mirror2 = ftp://127.0.0.1/x\r\nMirror3 = http://u:pw@127.0.0.1/y\r\nMirror4 = https://127.0.0.1/q\r\n" +
            "GameExe = bin\\x9\\game.exe\r\n[Sys]\r\nRequiredFiles = a.dll; ;b.dll\r\nWatchSeconds = 0\r\n" +
            "[Media]\r\nMusicVolume = 150\r\nMusicMute = Yes\r\n");
        var c = LauncherConfig.Load();

        Assert.Equal(new[] { "http://127.0.0.1:9/p/", "https://127.0.0.1/q/" }, c.UpdateUrls);
        Assert.Equal("http://127.0.0.1:9/p/", c.UpdateUrl);
        Assert.Equal(App.ExeDir, c.BaseDir);
        // 9961 is the login port used when none is configured.
        Assert.Equal(9961, c.LoginPort);
        Assert.Equal("Default", c.ThemeName);
        // The "x9" folder in GameExe gives DirectX 9 and a working directory of "\x9".
        Assert.Equal(9, c.DirectX);
        Assert.Equal("\\x9", c.WorkingDir);
        Assert.Equal(500, c.MinFreeDiskMB);
        // Entries are split on ';' and trimmed, and blank ones are dropped.
        Assert.Equal(new[] { "a.dll", "b.dll" }, c.RequiredFiles);
        // A watch of 0 seconds is raised to 1, and a volume of 150 is capped at 100.
        Assert.Equal(1, c.CrashWatchSeconds);
        Assert.Equal(100, c.MusicUserVolume);
        Assert.Equal(1, c.MusicUserMuted);
        Assert.True(c.CloseOnPlay);
        Assert.False(c.SysCheckBlockOnFail);
    }

    [Fact]
    public void Load_FallsBackToDefaultUrlAndAppliesDirectXRule()
    {
        Listener.ExeDir("[Server]\nPatchUrl = file:///c:/patch\nGameExe = bin\\x9\\game262.exe\n");
        var c = LauncherConfig.Load();

        // A file URL is refused, which leaves only the default update URL.
        Assert.Equal(new[] { LauncherConfig.DefaultUpdateUrl }, c.UpdateUrls);
        Assert.Equal(8, c.DirectX);
        // For game262.exe the expected DirectX is 8, so both the exe path and the working
        // directory switch to "x8".
        Assert.Equal("bin\\x8\\game262.exe", c.GameExeFor());
        Assert.Equal("\\x8", c.WorkingDirFor());
        Assert.Null(c.RequiredFiles);
    }

    [Fact]
    public void Save_WritesBackKeepingOtherLinesAndEncoding()
    {
        var dir = Listener.ExeDir();
        var path = Path.Combine(dir, "config.ini");
        // The file starts with a UTF-8 byte order mark and a comment line, and both must survive
        // the saves.
        File.WriteAllText(path, "; comentario\r\n[Server]\r\nDirectX=9\r\nServerIP = 10.0.0.1\r\n", new UTF8Encoding(true));
        var c = LauncherConfig.Load();
        c.SaveDirectX(8);
        c.SaveSelectedServer("Señor");
        c.SaveMusicVolume(-5);

        var bytes = File.ReadAllBytes(path);
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes[..3]);
        // DirectX=8 replaces the value in place and keeps its spacing. SelectedServer is appended
        // to [Server]. A new [Media] section follows a blank line, and -5 is clamped to 0.
        Assert.Equal("; comentario\r\n[Server]\r\nDirectX=8\r\nServerIP = 10.0.0.1\r\nSelectedServer = Señor\r\n\r\n[Media]\r\nMusicVolume = 0\r\n",
            Encoding.UTF8.GetString(bytes, 3, bytes.Length - 3));
        var again = LauncherConfig.Load();
        Assert.Equal(8, again.DirectX);
        Assert.Equal("Señor", again.SelectedServer);
        Assert.Equal(0, again.MusicUserVolume);
    }
}
