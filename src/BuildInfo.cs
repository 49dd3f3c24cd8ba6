/*
 * Fixed names and texts of the update layout that Updater builds its paths, URLs and messages
 * from: the files on a mirror, the files the updater keeps in the client folder, and the error
 * texts that go through Lang.
 */
using PelviRio.ClientFiles;

namespace VelraDex;

/// <summary>Nombres fijos de la actualización.</summary>
public static class BuildInfo
{
    /// <summary>The one User-Agent of the launcher, AppBrand.UserAgent.</summary>
    public static string UserAgent() => AppBrand.UserAgent;

    /// <summary>Verification cache in the client root, one path|size|ticks|sha line per file.</summary>
    public const string UpdateStateFile = "launcher_estado.txt";
    /// <summary>Launcher file name when the process path is unavailable.</summary>
    public const string LauncherExeName = "VelraDex.exe";
    /// <summary>Manifest on each mirror root; SelfUpdate pins the accepted one under this name.</summary>
    public const string ManifestFile = "manifest.json";
    /// <summary>Base64 RSA-PSS signature of the manifest bytes, beside it.</summary>
    public const string ManifestSig = "manifest.json.sig";
    /// <summary>Mirror folder that holds the client files under their manifest paths.</summary>
    public const string FilesDir = "files/";
    /// <summary>Query prefix before the first 16 hex digits of a file's hash in its URL.</summary>
    public const string VersionQuery = "?v=";
    /// <summary>Suffix of the temp file that a download writes beside its target.</summary>
    public const string UpdateTempSuffix = ".descarga";

    /// <summary>Generic error text, also the prefix of a file path in download errors.</summary>
    public static string ErrorGeneric => Lang.T("s_update_error_generic");
    /// <summary>Follows the path when the mirror's copy is shorter than the partial (HTTP 416).</summary>
    public static string ErrorDownloadRange => Lang.T("s_update_error_range");
    /// <summary>Follows a download error when the target leaves the client folder or crosses a link.</summary>
    public static string UnsafePathHint => Lang.T("s_update_unsafe_path_hint");
}
