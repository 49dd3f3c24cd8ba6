/*
 * The rules the updater applies before it trusts a URL, a manifest or a path: which mirror URLs
 * may be fetched, whether a manifest signature verifies, the one canonical spelling of a manifest
 * path, which files a manifest may write or delete, and whether a location stays inside the client
 * folder without crossing a link. Hex spells hashes the way the manifest and the state file do.
 */
using System.IO;
using System.Security.Cryptography;
using VelraDex.Security;

namespace VelraDex;

/// <summary>Reglas de seguridad de la actualización.</summary>
public static class UpdatePolicy
{
    /// <summary>Characters that no Windows file name may hold.</summary>
    private static readonly char[] BadNameChars = { ':', '*', '?', '"', '<', '>', '|' };

    /// <summary>
    /// An absolute http or https URL with a host and no user name or password; anything else,
    /// null included, is refused.
    /// </summary>
    public static bool UrlAllowed(string? url)
    {
        return Uri.TryCreate(url, UriKind.Absolute, out var u)
            && (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps)
            && u.Host.Length > 0 && u.UserInfo.Length == 0;
    }

    /// <summary>
    /// Verifies the base64 RSA-PSS SHA-256 signature over the exact manifest bytes, with the key
    /// in pem or, when pem is null or empty, the embedded SigningKeys.PublicKey. Any error, such
    /// as bad base64 or a bad key, gives false.
    /// </summary>
    public static bool VerifySignature(byte[] data, string signatureText, string? pem)
    {
        try
        {
            using var rsa = RSA.Create();
            if (string.IsNullOrEmpty(pem)) rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(SigningKeys.PublicKey), out _);
            else rsa.ImportFromPem(pem);
            return rsa.VerifyData(data, Convert.FromBase64String(signatureText.Trim()), HashAlgorithmName.SHA256, RSASignaturePadding.Pss);
        }
        catch { return false; }
    }

    /// <summary>
    /// The canonical relative spelling of a manifest path, with '/' between segments: "a\b"
    /// gives "a/b". Null for an empty path, a rooted or drive path, an empty, "." or ".."
    /// segment, a character Windows refuses in names, or a segment ending in a dot or a space,
    /// which Windows would strip into another name.
    /// </summary>
    public static string? Normalize(string? path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        var segments = path.Replace('\\', '/').Split('/');
        foreach (var s in segments)
        {
            if (s.Length == 0 || s.EndsWith('.') || s.EndsWith(' ')) return null;
            if (s.IndexOfAny(BadNameChars) >= 0 || s.Any(char.IsControl)) return null;
        }
        return string.Join("/", segments);
    }

    /// <summary>
    /// False for a file the updater keeps for itself: the state file, the pinned manifest files,
    /// anything under RetiredDir, a download temp and the launcher copy that SelfUpdate moved
    /// aside. path is a Normalize result.
    /// </summary>
    public static bool CanWrite(string path, string exeName)
    {
        if (string.Equals(path.Split('/')[0], Updater.RetiredDir, StringComparison.OrdinalIgnoreCase)) return false;
        if (path.EndsWith(BuildInfo.UpdateTempSuffix, StringComparison.OrdinalIgnoreCase)) return false;
        if (string.Equals(path, BuildInfo.UpdateStateFile, StringComparison.OrdinalIgnoreCase)) return false;
        if (string.Equals(FileName(path), exeName + SelfUpdate.AsideSuffix, StringComparison.OrdinalIgnoreCase)) return false;
        return !SelfUpdate.PinnedFiles.Contains(path, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>As CanWrite, and never the launcher executable, in whatever folder.</summary>
    public static bool CanDelete(string path, string exeName)
    {
        return CanWrite(path, exeName) && !string.Equals(FileName(path), exeName, StringComparison.OrdinalIgnoreCase);
    }

    private static string FileName(string path) => path[(path.LastIndexOf('/') + 1)..];

    /// <summary>
    /// True when the full path lies strictly inside root and no folder between root and the path
    /// is a link, so a junction inside the client cannot lead a write elsewhere.
    /// </summary>
    public static bool SafeLocation(string root, string path)
    {
        try
        {
            var fullRoot = Path.GetFullPath(root);
            var prefix = fullRoot.EndsWith(Path.DirectorySeparatorChar) ? fullRoot : fullRoot + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(path);
            if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) return false;
            for (var dir = Path.GetDirectoryName(full); dir != null && dir.Length >= prefix.Length; dir = Path.GetDirectoryName(dir))
                if (IsLink(new DirectoryInfo(dir))) return false;
            return true;
        }
        catch { return false; }
    }

    /// <summary>True for an existing symbolic link, junction or other reparse point.</summary>
    public static bool IsLink(FileSystemInfo info)
    {
        return info.Exists && (info.Attributes & FileAttributes.ReparsePoint) != 0;
    }

    /// <summary>Lowercase hex, two digits per byte.</summary>
    public static string Hex(byte[] bytes) => Convert.ToHexStringLower(bytes);
}
