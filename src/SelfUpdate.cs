/*
 * Keeps the updater's own files in the client root. SaveVerified pins the accepted manifest, its
 * signature and its version, and KnownVersion reads that version back for the rollback guard.
 * Swap puts a downloaded launcher in place of the running one, which Windows lets be renamed but
 * not overwritten, by moving it aside first; CleanupAfterHealthy deletes that aside copy once the
 * new launcher runs.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace VelraDex;

/// <summary>Archivos propios de la actualización y reemplazo de la lanzadora.</summary>
public static class SelfUpdate
{
    /// <summary>Version of the last accepted manifest, as decimal text.</summary>
    internal const string VersionFile = "manifest.version";
    /// <summary>Suffix of the running launcher's name while it is moved aside by Swap.</summary>
    internal const string AsideSuffix = ".anterior";
    /// <summary>Files SaveVerified writes in the root; no manifest may write or delete them.</summary>
    internal static readonly string[] PinnedFiles = { BuildInfo.ManifestFile, BuildInfo.ManifestSig, VersionFile };

    /// <summary>Pins the verified manifest bytes, their signature and the version in root.</summary>
    public static void SaveVerified(string root, byte[] manifest, string signature, long version)
    {
        Directory.CreateDirectory(root);
        File.WriteAllBytes(Path.Combine(root, BuildInfo.ManifestFile), manifest);
        File.WriteAllText(Path.Combine(root, BuildInfo.ManifestSig), signature, Encoding.ASCII);
        File.WriteAllText(Path.Combine(root, VersionFile), version.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>The pinned version, or 0 when none is pinned or the file cannot be read.</summary>
    public static long KnownVersion(string root)
    {
        try
        {
            var text = File.ReadAllText(Path.Combine(root, VersionFile)).Trim();
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;
        }
        catch { return 0; }
    }

    /// <summary>
    /// Moves the running launcher to its aside name, then the verified temp onto its path; if the
    /// second move fails, the old launcher is moved back and the error rethrown.
    /// </summary>
    public static void Swap(string root, string exePath, string tempPath)
    {
        var aside = exePath + AsideSuffix;
        if (!UpdatePolicy.SafeLocation(root, aside))
            throw new IOException(Lang.T(nameof(Lang.s_file_download_failed), exePath) + BuildInfo.UnsafePathHint);
        Updater.SafeDelete(aside);
        if (File.Exists(exePath)) File.Move(exePath, aside);
        try { File.Move(tempPath, exePath); }
        catch
        {
            if (File.Exists(aside)) File.Move(aside, exePath);
            throw;
        }
    }

    /// <summary>Deletes the launcher copy that an earlier Swap moved aside, if any.</summary>
    public static void CleanupAfterHealthy(string root)
    {
        var aside = (Environment.ProcessPath ?? Path.Combine(root, BuildInfo.LauncherExeName)) + AsideSuffix;
        if (UpdatePolicy.SafeLocation(root, aside)) Updater.SafeDelete(aside);
    }
}
