/*
 * Drives Updater against mirrors on a local Listener, each holding manifest.json, a Base64 RSA-PSS
 * signature in manifest.json.sig, and the bodies under files/. The tests cover a full sync with a
 * deletion followed by a run with nothing to do, skipping a badly signed mirror, refusing a
 * version below the recorded one, rejecting an escaping path before any transfer, resuming a
 * partial download with a Range request, and failing over from a stalled mirror. The last two
 * tests call UpdatePolicy directly. Each test gets its own key and server, disposed afterwards.
 */
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Xunit;

namespace VelraDex.Tests;

public class UpdaterTests : IDisposable
{
    /// <summary>
    /// This key signs every manifest by default; its public half is the trusted key given to every
    /// Updater built here.
    /// </summary>
    private readonly RSA _key = RSA.Create(3072);
    private readonly Listener _server = new();
    private readonly ConcurrentQueue<UpdateProgress> _reports = new();
    /// <summary>
    /// Sink queues every progress report so tests can assert on any state text, including the last
    /// one.
    /// </summary>
    private sealed class Sink(ConcurrentQueue<UpdateProgress> q) : IProgress<UpdateProgress> { public void Report(UpdateProgress p) => q.Enqueue(p); }

    public void Dispose() { _server.Dispose(); _key.Dispose(); }

    /// <summary>Serves a signed manifest of the given files under the mirror folder.</summary>
    private void Serve(string mirror, long version, (string path, byte[] data)[] files, string[]? delete = null, RSA? signer = null)
    {
        // Size and hex SHA-256 come from the same bytes that are served, so a served file always
        // matches its entry.
        var m = new Manifest { format = 2, version = version, delete = delete?.ToList(), files = files.Select(f =>
            new ManifestFile { path = f.path, size = f.data.Length, sha256 = Convert.ToHexString(SHA256.HashData(f.data)) }).ToList() };
        var bytes = JsonSerializer.SerializeToUtf8Bytes(m);
        _server.Files[$"/{mirror}/manifest.json"] = bytes;
        // The signature covers exactly the serialized bytes served as manifest.json, which is why
        // it signs that same array.
        _server.Files[$"/{mirror}/manifest.json.sig"] = Encoding.ASCII.GetBytes(
            Convert.ToBase64String((signer ?? _key).SignData(bytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pss)));
        foreach (var f in files) _server.Files[$"/{mirror}/files/{f.path}"] = f.data;
    }

    private UpdateResult Run(string root, params string[] mirrors)
    {
        // Each mirror name becomes a folder URL on the local server; the mirrors are passed in the
        // order given.
        var u = new Updater(mirrors.Select(m => _server.Url + m), root, 2, 0) { TrustedPublicKeyPem = _key.ExportSubjectPublicKeyInfoPem() };
        return u.Run(new Sink(_reports), CancellationToken.None);
    }

    /// <summary>
    /// Counts only file-body requests, leaving out manifest and signature fetches, across every run
    /// on this server so far.
    /// </summary>
    private int FileRequests() => _server.Requests.Count(r => r.Path.Contains("/files/"));

    [Fact]
    public void Run_BringsFolderInLineThenFindsNothingToDo()
    {
        var a = Encoding.UTF8.GetBytes("alpha");
        var b = RandomNumberGenerator.GetBytes(200_000);
        // b is 200,000 random bytes stored under a folder name with a space, so the request path
        // must be escaped and the listener's unescaping must map it back.
        Serve("m", 5, [("a.txt", a), ("sub dir/b.bin", b)], ["old.txt"]);
        var root = Listener.ExeDir();
        File.WriteAllText(Path.Combine(root, "old.txt"), "old");
        Lang.Set("en");

        var first = Run(root, "m");

        Assert.Null(first.Error);
        Assert.Equal(2, first.Downloaded);
        Assert.Equal(1, first.Deleted);
        Assert.Equal(a, File.ReadAllBytes(Path.Combine(root, "a.txt")));
        Assert.Equal(b, File.ReadAllBytes(Path.Combine(root, "sub dir", "b.bin")));
        // The deleted file is moved under RetiredDir into a subfolder named after the manifest
        // version, 5 here.
        Assert.True(File.Exists(Path.Combine(root, Updater.RetiredDir, "5", "old.txt")));
        Assert.False(File.Exists(Path.Combine(root, "old.txt")));
        Assert.Equal(5, SelfUpdate.KnownVersion(root));
        Assert.Contains(_reports, p => p.State == Lang.T("s_update_checking"));
        Assert.Equal(Lang.T("s_update_finished", 2), _reports.Last().State);
        // Two requests, one for each file in the manifest.
        Assert.Equal(2, FileRequests());

        var second = Run(root, "m");

        Assert.Null(second.Error);
        Assert.Equal(0, second.Downloaded);
        // Still two: the local files already match, so the second run fetches no bodies.
        Assert.Equal(2, FileRequests());
        Assert.Equal(Lang.T("s_update_up_to_date"), _reports.Last().State);
    }

    [Fact]
    public void Run_SkipsAMirrorWithABadSignature()
    {
        using var other = RSA.Create(3072);
        var a = Encoding.UTF8.GetBytes("alpha");
        // Both mirrors serve the same version and content; only the signer differs.
        Serve("bad", 3, [("a.txt", a)], signer: other);
        Serve("good", 3, [("a.txt", a)]);
        var root = Listener.ExeDir();

        var r = Run(root, "bad", "good");

        Assert.Null(r.Error);
        Assert.Equal(1, r.Downloaded);
        Assert.Contains(_server.Requests, q => q.Path == "/good/files/a.txt");
        // None of the bad mirror's files is ever requested.
        Assert.DoesNotContain(_server.Requests, q => q.Path == "/bad/files/a.txt");
    }

    [Fact]
    public void Run_RefusesAManifestOlderThanThePinnedVersion()
    {
        var root = Listener.ExeDir();
        // This first run, with an empty version 7 manifest, records 7 as the known version.
        Serve("m", 7, []);
        Assert.Null(Run(root, "m").Error);
        // The mirror now offers version 6, so it must be refused with s_update_format_old and a
        // detail naming 6, with no downloads and 7 still recorded.
        Serve("m", 6, [("a.txt", Encoding.UTF8.GetBytes("alpha"))]);

        var r = Run(root, "m");

        Assert.Equal(nameof(Lang.s_update_format_old), r.ErrorKey);
        Assert.Contains("6", r.ErrorDetail);
        Assert.Equal(0, FileRequests());
        Assert.Equal(7, SelfUpdate.KnownVersion(root));
    }

    [Fact]
    public void Run_RefusesAPathThatEscapesTheFolderBeforeAnyDownload()
    {
        // "../x" comes after a valid entry, yet nothing at all is downloaded, not even a.txt, and
        // no version is recorded.
        Serve("m", 1, [("a.txt", Encoding.UTF8.GetBytes("alpha")), ("../x", Encoding.UTF8.GetBytes("evil"))]);
        var root = Listener.ExeDir();

        var r = Run(root, "m");

        Assert.Equal(nameof(Lang.s_update_format_old), r.ErrorKey);
        Assert.Contains("../x", r.ErrorDetail);
        Assert.Equal(0, FileRequests());
        Assert.False(File.Exists(Path.Combine(root, "a.txt")));
        Assert.Equal(0, SelfUpdate.KnownVersion(root));
    }

    [Fact]
    public void Run_ResumesAPartialDownloadWithARangeRequest()
    {
        var data = RandomNumberGenerator.GetBytes(10_000);
        Serve("m", 1, [("big.bin", data)]);
        var root = Listener.ExeDir();
        // A 4000-byte partial file with the temp suffix makes the updater ask for "bytes=4000-",
        // which the listener answers with 206 from that offset.
        File.WriteAllBytes(Path.Combine(root, "big.bin" + BuildInfo.UpdateTempSuffix), data[..4000]);

        var r = Run(root, "m");

        Assert.Null(r.Error);
        Assert.Equal("bytes=4000-", Assert.Single(_server.Requests, q => q.Path == "/m/files/big.bin").Range);
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(root, "big.bin")));
    }

    [Fact]
    public async Task Run_FailsOverFromAMirrorWhoseBodyStalls()
    {
        var data = RandomNumberGenerator.GetBytes(10_000);
        Serve("slow", 1, [("a.bin", data)]);
        Serve("good", 1, [("a.bin", data)]);
        // The slow mirror sends headers and one byte and then hangs until Dispose; the one-second
        // RequestTimeout has to give up on it so the good mirror is used.
        _server.Stall.Add("/slow/files/a.bin");
        var root = Listener.ExeDir();
        var u = new Updater(new[] { _server.Url + "slow", _server.Url + "good" }, root, 2, 0)
            { TrustedPublicKeyPem = _key.ExportSubjectPublicKeyInfoPem(), RequestTimeout = TimeSpan.FromSeconds(1) };

        // The progress sink here is null.
        var run = Task.Run(() => u.Run(null, CancellationToken.None));

        // The 30-second race makes the test fail instead of hang if no failover happens.
        Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(30))));
        Assert.Null((await run).Error);
        Assert.Contains(_server.Requests, q => q.Path == "/slow/files/a.bin");
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(root, "a.bin")));
    }

    [Fact]
    public void Policy_RefusesUnsafePathsUrlsAndOwnFiles()
    {
        Assert.Equal("a/b.txt", UpdatePolicy.Normalize("a\\b.txt"));
        // In order: empty, rooted, drive, empty segment, "." segment, ".." segment, colon,
        // trailing dot, control character.
        foreach (var bad in new[] { "", "/a", "C:/a", "a//b", "./a", "a/../b", "a:b", "a/b.", "a\u0001" })
            Assert.Null(UpdatePolicy.Normalize(bad));

        Assert.True(UpdatePolicy.UrlAllowed("https://127.0.0.1/p/"));
        // An https URL passes, while other schemes, embedded credentials, relative paths and file
        // URLs fail.
        foreach (var bad in new[] { "ftp://127.0.0.1/", "http://u:p@127.0.0.1/", "/p/", "file:///c:/p" })
            Assert.False(UpdatePolicy.UrlAllowed(bad));

        Assert.True(UpdatePolicy.CanWrite("data/a.pak", "VelraDex.exe"));
        Assert.True(UpdatePolicy.CanWrite("VelraDex.exe", "VelraDex.exe"));
        // The update state file, manifest.json, anything under RetiredDir, temp-suffixed files and
        // the ".anterior" copy of the exe can't be written; the exe itself can be written but not
        // deleted.
        foreach (var own in new[] { BuildInfo.UpdateStateFile, "manifest.json", Updater.RetiredDir + "/1/a", "a.pak" + BuildInfo.UpdateTempSuffix, "VelraDex.exe.anterior" })
            Assert.False(UpdatePolicy.CanWrite(own, "VelraDex.exe"));
        Assert.False(UpdatePolicy.CanDelete("VelraDex.exe", "VelraDex.exe"));
        Assert.True(UpdatePolicy.CanDelete("data/a.pak", "VelraDex.exe"));
    }

    [Fact]
    public void SafeLocation_RefusesOutsideAndLinkedFolders()
    {
        var root = Listener.ExeDir();
        var outside = Listener.ExeDir();
        // A symbolic link inside root points to another temp folder, so a path through it leaves
        // root.
        Directory.CreateSymbolicLink(Path.Combine(root, "link"), outside);

        Assert.True(UpdatePolicy.SafeLocation(root, Path.Combine(root, "a", "b.txt")));
        Assert.False(UpdatePolicy.SafeLocation(root, Path.Combine(root, "..", "x.txt")));
        // root + "2" shares root's text as a prefix but names a different folder.
        Assert.False(UpdatePolicy.SafeLocation(root, root + "2" + Path.DirectorySeparatorChar + "x.txt"));
        Assert.False(UpdatePolicy.SafeLocation(root, Path.Combine(root, "link", "x.txt")));
    }
}
