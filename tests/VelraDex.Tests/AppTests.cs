/*
 * Runs App.Play and CrashReport.WriteLauncherCrash against a real child process and a local
 * Listener that receives crash uploads. Start writes the config and a shell script that writes
 * started.txt and exits with code 3. It then reloads App.Config. Each test checks the returned
 * message, the report file and the body posted to /crash.
 */
using Xunit;

namespace VelraDex.Tests;

public class AppTests
{
    private static string Start(Listener server, string sys)
    {
        // A 20 second watch leaves the script time to exit inside it, so Play takes the early-exit
        // path. The DirectX and VC runtime checks are off, so only the Sys lines a test adds can
        // fail the check.
        var dir = Listener.ExeDir("[Server]\nGameExe = game.sh\nWorkingDir =\n[Sys]\nCheckDirectX = 0\nCheckVCRuntime = 0\n" +
            "WatchSeconds = 20\nUploadUrl = " + server.Url + "crash\n" + sys);
        var game = Path.Combine(dir, "game.sh");
        File.WriteAllText(game, "#!/bin/sh\necho started > started.txt\nexit 3\n");
        // Process.Start with UseShellExecute false runs the script directly, so it needs the
        // execute bit.
        File.SetUnixFileMode(game, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        // Play and WriteLauncherCrash read the static App.Config, so it must be reloaded after the
        // config file is written.
        App.Config = LauncherConfig.Load();
        return dir;
    }

    [Fact]
    public void Play_WritesAndUploadsAReportWhenTheGameDiesEarly()
    {
        using var server = new Listener();
        var dir = Start(server, "");
        Lang.Set("en");

        var message = App.Play(null, out var report);

        Assert.NotNull(report);
        Assert.Equal(Lang.T("crash_saved", report!), message);
        Assert.Equal(CrashReport.ReportsDir, Path.GetDirectoryName(report));
        var text = File.ReadAllText(report!);
        // Exit code 3 should appear in the report both in decimal and as eight hex digits.
        Assert.Contains("3 (0x00000003)", text);
        Assert.True(File.Exists(Path.Combine(dir, "started.txt")));
        Assert.Equal(text, server.WaitFor(r => r.Path == "/crash").Body);
    }

    [Fact]
    public void Play_DoesNotStartTheGameWhenTheCheckFailsWithBlockOnFail()
    {
        using var server = new Listener();
        // A free-disk minimum of 999999999 MB fails the check, so BlockOnFail must stop Play
        // before the process starts.
        var dir = Start(server, "BlockOnFail = 1\nMinFreeDiskMB = 999999999\n");
        var check = SystemCheck.Run(App.Config);

        var message = App.Play(check, out var report);

        Assert.Equal(SystemCheck.Summary(check, true), message);
        Assert.Null(report);
        // The pause gives a wrongly started script time to write started.txt before the file's
        // absence is asserted.
        Thread.Sleep(300);
        Assert.False(File.Exists(Path.Combine(dir, "started.txt")));
    }

    [Fact]
    public void WriteLauncherCrash_UploadsWithAppConfig()
    {
        using var server = new Listener();
        Start(server, "");

        var report = CrashReport.WriteLauncherCrash(new InvalidOperationException("boom at start"));

        var text = File.ReadAllText(report!);
        Assert.Contains("boom at start", text);
        Assert.Equal(text, server.WaitFor(r => r.Path == "/crash").Body);
    }
}
