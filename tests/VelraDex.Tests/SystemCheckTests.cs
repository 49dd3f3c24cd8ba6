/*
 * Runs SystemCheck against a temp config.ini that turns off the DirectX and VC runtime checks,
 * lists one present and one missing required file, and asks for an unreachable free-disk minimum.
 * It then checks the result flags and the Spanish and English summaries.
 */
using Xunit;

namespace VelraDex.Tests;

public class SystemCheckTests
{
    [Fact]
    public void Run_ChecksRequiredFilesAndDisk_SummaryListsProblems()
    {
        // MinFreeDiskMB is set far above any real disk, so the disk check must fail.
        var dir = Listener.ExeDir("[Server]\nWorkingDir =\n[Sys]\nCheckDirectX = 0\nCheckVCRuntime = 0\n" +
            "RequiredFiles = here.dll, missing.dll\nMinFreeDiskMB = 999999999\n");
        File.WriteAllText(Path.Combine(dir, "here.dll"), "x");
        Lang.Set("es");

        var r = SystemCheck.Run(LauncherConfig.Load());

        Assert.True(r.HasFail);
        Assert.True(r.HasWarn);
        Assert.Contains("999999999 MB requeridos", r.DiskInfo);
        // With true, Summary lists only problems, one per line: the disk error first, then the
        // missing-file warning.
        var problems = SystemCheck.Summary(r, true).Split('\n');
        Assert.Equal(2, problems.Length);
        Assert.StartsWith("[ERROR] Espacio en disco — Solo ", problems[0]);
        Assert.Equal("[AVISO] Archivo requerido: missing.dll — No encontrado. → Corregir", problems[1]);
        var all = SystemCheck.Summary(r, false);
        Assert.Contains("[OK] Archivo requerido: here.dll — Encontrado.", all);
        Assert.StartsWith("[OK] Windows — ", all);

        // After switching to English, the file message is English while its "[AVISO]" tag stays
        // the same.
        Lang.Set("en");
        Assert.Contains("[AVISO] Required file: missing.dll — Not found. → Fix",
            SystemCheck.Summary(SystemCheck.Run(LauncherConfig.Load()), true));
    }
}
