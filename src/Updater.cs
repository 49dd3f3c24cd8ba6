/*
 * Brings a client folder into line with a signed manifest fetched from the first mirror that
 * serves one with a valid signature. Run drives everything in order. It cleans the retire folder,
 * picks a mirror, validates the whole manifest and pins its version. It then scans each listed
 * file against a size/mtime/hash cache loaded from the state file, downloads the files that don't
 * match into temp files beside their targets, installs them with the running launcher last, and
 * parks obsolete files under RetiredDir. The cache is shared by the scan, the installers and
 * SaveState, and each download reports bytes through a per-file counter array that a background
 * reporter sums for progress and speed.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace VelraDex;

/// <summary>
/// Launcher updater. Reads the signed manifest, verifies every file by size + SHA-256, downloads
/// changed files in parallel with HTTP ranged resume, and keeps all writes confined to the client
/// root. Files no longer listed are retired into <see cref="RetiredDir"/>, which is cleaned at the
/// start of the next check.
/// </summary>
public class Updater
{
    /// <summary>
    /// One shared client serves all manifest and file requests; the handler allows up to 16
    /// connections per host, which covers the at most 8 parallel downloads the constructor permits.
    /// </summary>
    internal static readonly HttpClient Http = BuildHttpClient();

    /// <summary>
    /// Case-insensitive binding lets manifest JSON keys differ in case from the Manifest members.
    /// </summary>
    internal static readonly JsonSerializerOptions JsonOptions =
        new() { PropertyNameCaseInsensitive = true };

    private static HttpClient BuildHttpClient()
    {
        // Redirects are not followed, so a 3xx answer fails the success check instead of leading
        // the request to another host.
        var h = new HttpClient(new SocketsHttpHandler
        {
            ConnectTimeout = TimeSpan.FromSeconds(8),
            PooledConnectionIdleTimeout = TimeSpan.FromSeconds(30),
            MaxConnectionsPerServer = 16,
            AutomaticDecompression = DecompressionMethods.None, // files are exact binary bytes
            AllowAutoRedirect = false, // manifest/file hosts are fixed; redirects might leave the policy'd set
        });
        // The 30-minute overall timeout bounds each request, while ConnectTimeout above gives up
        // on an unreachable mirror after 8 seconds.
        h.Timeout = TimeSpan.FromMinutes(30);
        h.DefaultRequestHeaders.UserAgent.ParseAdd(BuildInfo.UserAgent());
        return h;
    }

    /// <summary>Single-host convenience constructor (kept for compatibility).</summary>
    public Updater(string baseUrl, string rootDir)
        : this(new[] { baseUrl }, rootDir, 3, 0) { }

    /// <summary>
    /// Normalized, de-duplicated mirror roots in caller order, each ending in a slash.
    /// </summary>
    private readonly string[] _baseCandidates;
    /// <summary>
    /// The mirror that served the accepted manifest, which downloads try first; it starts as the
    /// first candidate and is null when no candidate passed the constructor's filter.
    /// </summary>
    private string? _chosenBase;

    /// <summary>
    /// Retries per mirror after the first try: the loop in DownloadWithRetryAsync runs attempt 0
    /// through 3, so each mirror gets four tries, with waits of 400, 800 and 1200 ms between them.
    /// </summary>
    private const int DownloadRetries = 3;
    private const int RetryDelayMs = 400;
    private const int BufferSize = 64 * 1024;

    /// <summary>Directory under the client root where retirable files are parked.</summary>
    public const string RetiredDir = "launcher_retirados";

    /// <summary>Public key (PEM) the manifest signature must verify against.</summary>
    internal string? TrustedPublicKeyPem;

    private readonly string _clientRoot;
    private readonly string _statePath;
    private readonly int _parallel;
    private readonly SpeedLimiter _limiter;
    /// <summary>
    /// Verification cache keyed by manifest path; each entry holds the four fields of a state-file
    /// line and is trusted only while the file's length and last-write ticks still match.
    /// </summary>
    private readonly Dictionary<string, string[]> _state =
        new(StringComparer.OrdinalIgnoreCase); // path -> [path,size,mtimeTicks,sha]
    /// <summary>
    /// Guards _state and the result counters where the install and save paths touch them.
    /// </summary>
    private readonly object _stateGate = new();
    /// <summary>
    /// Launcher executable name passed to the write and delete policy checks in ValidateManifest.
    /// </summary>
    private readonly string _exeName;

    /// <summary>
    /// Bound on one file request, body included: the shared client's own timeout ends once the
    /// headers have arrived.
    /// </summary>
    internal TimeSpan RequestTimeout = Http.Timeout;

    /// <summary>Paths the updater must skip.</summary>
    public HashSet<string> SkipPaths = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Trusted manifest roots, in the order to try them. The first one answering with a VALID signed
    /// manifest wins, so a dead node is failed-over from, not waited on.
    /// </summary>
    public Updater(IEnumerable<string> baseUrls, string rootDir, int parallelism, int maxKBps)
    {
        // Each URL is trimmed and given a trailing slash before the allow-list and duplicate
        // tests, so "a/x" and " a/x/ " collapse into one candidate; blank entries or a null
        // sequence leave the list empty, which Run reports as a bad base.
        var clean = new List<string>();
        foreach (var u in baseUrls ?? Array.Empty<string>())
        {
            if (string.IsNullOrWhiteSpace(u)) continue;
            var nu = u.Trim();
            if (!nu.EndsWith("/")) nu += "/";
            if (UpdatePolicy.UrlAllowed(nu) && !clean.Contains(nu)) clean.Add(nu);
        }
        _baseCandidates = clean.ToArray();
        _chosenBase = _baseCandidates.Length > 0 ? _baseCandidates[0] : null;
        _clientRoot = Path.GetFullPath(rootDir);
        _statePath = Path.Combine(_clientRoot, BuildInfo.UpdateStateFile);
        // Parallelism is clamped to 1..8: 0 becomes 1 and 20 becomes 8.
        _parallel = Math.Max(1, Math.Min(8, parallelism));
        // KB/s becomes bytes per second, e.g. 500 gives 512000; zero or a negative value disables
        // throttling.
        _limiter = new SpeedLimiter(maxKBps > 0 ? maxKBps * 1024L : 0);
        var exePath = Environment.ProcessPath;
        // Falls back to BuildInfo.LauncherExeName when the process path is unavailable.
        _exeName = exePath != null ? Path.GetFileName(exePath) : BuildInfo.LauncherExeName;
    }

    /// <summary>Fetch a small manifest file to text.</summary>
    internal static string FetchText(string url)
    {
        return FetchText(url, CancellationToken.None);
    }

    /// <summary>Fetch a small manifest file to text, cancellable.</summary>
    internal static string FetchText(string url, CancellationToken token)
    {
        return Encoding.UTF8.GetString(FetchBytes(url, token));
    }

    internal static byte[] FetchBytes(string url, CancellationToken token)
    {
        if (!UpdatePolicy.UrlAllowed(url))
            throw new InvalidOperationException("URL outside launcher allow-list");
        // A tick-count query parameter makes every fetch a distinct URL, so a cache on the way
        // cannot return an older manifest; it is joined with & when the URL already has a query.
        var sep = url.Contains("?") ? "&" : "?";
        // Blocks synchronously on the async call; a non-success status throws
        // HttpRequestException.
        return Http.GetByteArrayAsync(url + sep + "cb=" + DateTime.UtcNow.Ticks, token).GetAwaiter().GetResult();
    }

    // ------------------------------------------------------------------ run

    /// <summary>Check, verify every file, and bring the folder into exact conformity.</summary>
    public UpdateResult Run(IProgress<UpdateProgress>? progress, CancellationToken token)
    {
        var result = new UpdateResult();
        // This housekeeping from an earlier run happens before any network work, so it runs even
        // when every mirror is down.
        SelfUpdate.CleanupAfterHealthy(_clientRoot);
        CleanRetiredDir(); // before anything else

        if (_baseCandidates.Length == 0)
        {
            result.ErrorKey = nameof(Lang.s_update_base_bad);
            result.Error = result.ErrorText();
            return result;
        }

        Report(progress, Lang.T(nameof(Lang.s_update_checking)), null, 0, 0, 0, 0, 0);

        // The first root with a VALID signed manifest wins.
        Manifest? manifest = null;
        byte[]? manifestBytes = null;
        string? manifestSig = null;
        string? lastError = null;
        foreach (var candidate in _baseCandidates)
        {
            token.ThrowIfCancellationRequested();
            try
            {
                // The manifest and its detached signature come from the same candidate, so a
                // signature only ever vouches for bytes from that mirror.
                var bytes = FetchBytes(candidate + BuildInfo.ManifestFile, token);
                var sig = Encoding.ASCII.GetString(FetchBytes(candidate + BuildInfo.ManifestSig, token));
                // Set as soon as one mirror answers both requests, even if its signature then
                // fails; this separates "no mirror reached" from "reached but rejected".
                result.ServerReachable = true;
                if (!UpdatePolicy.VerifySignature(bytes, sig, TrustedPublicKeyPem))
                {
                    lastError = Lang.T(nameof(Lang.s_update_sig_bad));
                    // A bad signature moves on to the next mirror rather than failing the run.
                    continue;
                }
                // Parsing happens only after the signature matched these exact bytes; malformed
                // JSON throws into the catch below, and the next mirror is tried.
                manifest = JsonSerializer.Deserialize<Manifest>(bytes, JsonOptions);
                manifestBytes = bytes;
                manifestSig = sig;
                _chosenBase = candidate;
                break;
            }
            catch (OperationCanceledException) { throw; }
            catch (Exception ex)
            {
                // Any other failure is remembered and the loop tries the next mirror; only
                // cancellation escapes.
                lastError = ex.Message;
            }
        }

        if (!result.ServerReachable)
        {
            result.ErrorKey = nameof(Lang.s_update_unreachable);
            // The last error seen is wrapped in localized prefix and suffix text; with no error
            // recorded the generic message is used.
            result.ErrorDetail = lastError != null ? Lang.T(nameof(Lang.s_update_partial_prefix)) + lastError + Lang.T(nameof(Lang.s_update_partial_suffix)) : BuildInfo.ErrorGeneric;
            result.Error = result.ErrorText();
            return result;
        }

        // Reached when a mirror answered but none produced an accepted manifest, or when the JSON
        // was a literal null.
        if (manifest == null) return Fail(result, nameof(Lang.s_update_manifest_bad), null);

        if (manifest.format != 2 || manifest.files == null)
            return Fail(result, nameof(Lang.s_update_format_old), Lang.T(nameof(Lang.s_update_format_detail)));

        // Never apply a manifest older than what this installation already reached.
        var known = SelfUpdate.KnownVersion(_clientRoot);
        // Rollback guard: with a known version of 42, a signed manifest of version 41 is rejected,
        // while 42 itself is accepted.
        if (manifest.version < known)
            return Fail(result, nameof(Lang.s_update_format_old),
                Lang.T(nameof(Lang.s_update_version_detail_prefix)) + manifest.version + Lang.T(nameof(Lang.s_update_version_detail_mid)) + known + Lang.T(nameof(Lang.s_update_partial_suffix)));

        // Validate the WHOLE manifest before downloading a single file, so a bad entry can never
        // leave a partial, half-new client state behind.
        var manifestError = ValidateManifest(manifest);
        if (manifestError != null)
            return Fail(result, nameof(Lang.s_update_format_old), Lang.T(nameof(Lang.s_update_partial_prefix)) + manifestError + Lang.T(nameof(Lang.s_update_partial_suffix)));

        // The manifest checked out: pin its version + signed bytes.
        SelfUpdate.SaveVerified(_clientRoot, manifestBytes!, manifestSig!, manifest.version);

        // State is loaded only now, after validation, so a rejected manifest never changes the
        // cache.
        LoadState();
        // Paths listed as required are dropped from the cache in the scan below, which forces a
        // full rehash of those files even when their size and mtime are unchanged.
        var required = new HashSet<string>(manifest.required ?? new List<string>(), StringComparer.OrdinalIgnoreCase);

        // 1) Scan/verify every manifest file, collect what needs downloading
        var toDownload = new List<ManifestFile>();
        int scanned = 0;
        foreach (var mf in manifest.files)
        {
            token.ThrowIfCancellationRequested();
            scanned++;
            // Skipped paths still count toward scanned, so the "n/total" progress reaches the
            // manifest's file count.
            if (SkipPaths.Contains(mf.path)) continue;

            // ValidateManifest already rejected every path for which this returns null, so local
            // is set for each entry reaching this point.
            var local = SafeLocalPath(mf.path);
            if (required.Contains(mf.path)) { lock (_stateGate) _state.Remove(mf.path); } // a required file must earn a fresh proof
            Report(progress, Lang.T(nameof(Lang.s_update_scan)) + " " + scanned + "/" + manifest.files.Count,
                mf.path, 0, 0, 0, 0, 0);
            // A file that is missing, has the wrong size or has the wrong hash is queued; a
            // conforming file costs only a cache lookup unless its cache entry is stale.
            if (!IsFileConforming(mf, local))
                toDownload.Add(mf);
        }

        long totalBytes = 0;
        // The total is the full size of every queued file, including bytes already in partial
        // temps; the reporter counts those partials as done, so the bar can start part-way.
        foreach (var f in toDownload) totalBytes += f.size;

        // 2) Download the changed files in parallel
        var finished = new List<KeyValuePair<ManifestFile, string>>(); // file -> local path
        if (toDownload.Count > 0)
        {
            try
            {
                // progress may be null here; the reporter only hands it to Report, which ignores a
                // null sink.
                DownloadAllAsync(toDownload, totalBytes, progress!, token, finished).GetAwaiter().GetResult();
            }
            catch (AggregateException ae)
            {
                // Unwraps an AggregateException so the caller sees the first real failure.
                throw ae.Flatten().InnerException ?? ae;
            }
        }

        // 3) Install verified temps, the running launcher last
        finished.Sort(CompareLauncherLast);
        foreach (var item in finished)
        {
            token.ThrowIfCancellationRequested();
            // The temp path is rebuilt from the final path with the same suffix used while
            // downloading.
            InstallVerified(item.Key, item.Value, item.Value + BuildInfo.UpdateTempSuffix, result);
        }

        // 4) Retire files no longer in the upstream folder
        if (manifest.delete != null)
            result.Deleted = Retire(manifest.delete, manifest.version);

        // State is saved even when nothing was downloaded, which keeps the hashes computed during
        // the scan so the next check can skip rehashing.
        SaveState();
        if (result.Downloaded == 0)
            Report(progress, Lang.T(nameof(Lang.s_update_up_to_date)), null, 0, 0, 0, 0, 0);
        else
            Report(progress, Lang.T(nameof(Lang.s_update_finished), result.Downloaded), null, 0, 0, totalBytes, totalBytes, 0);
        return result;
    }

    /// <summary>
    /// Fills the error fields in one place; a null detail falls back to the generic message.
    /// </summary>
    private static UpdateResult Fail(UpdateResult r, string key, string? detail)
    {
        r.ErrorKey = key;
        r.ErrorDetail = detail ?? BuildInfo.ErrorGeneric;
        r.Error = r.ErrorText();
        return r;
    }

    /// <summary>
    /// Reject a malformed or polluted manifest BEFORE any byte is downloaded: file entries, path
    /// policy, duplicates, delete/write conflicts and required entries.
    /// </summary>
    private string? ValidateManifest(Manifest m)
    {
        // Collects the accepted write paths; it is used afterwards to detect duplicates,
        // write/delete conflicts and required entries missing from the file list.
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var f in m.files!)
        {
            // A SHA-256 hex digest has 64 characters; a null entry, a negative size or any other
            // digest length fails the whole manifest.
            if (f == null || f.size < 0 || f.sha256 == null || f.sha256.Length != 64)
                return BuildInfo.ErrorGeneric;
            var p = UpdatePolicy.Normalize(f.path);
            // Requiring Normalize to return the path unchanged accepts only already-canonical
            // spellings, so two spellings of one file cannot both appear; the path must also pass
            // the write policy for this launcher name.
            if (p == null || p != f.path || !UpdatePolicy.CanWrite(p, _exeName))
                return Lang.T(nameof(Lang.s_update_invalid_path)) + f.path;
            // Duplicates are compared case-insensitively, matching the case-insensitive cache and
            // path lookups.
            if (!seen.Add(p)) return Lang.T(nameof(Lang.s_update_duplicate_path)) + f.path;
            // After combining with the client root, the full path must still lie under it.
            if (SafeLocalPath(p) == null) return Lang.T(nameof(Lang.s_update_unsafe_local)) + f.path;
        }
        if (m.delete != null)
            foreach (var d in m.delete)
            {
                var pd = UpdatePolicy.Normalize(d);
                if (pd == null || pd != d || !UpdatePolicy.CanDelete(pd, _exeName))
                    return Lang.T(nameof(Lang.s_update_invalid_delete)) + d;
                // a single path may never be both written and deleted in the same manifest
                if (seen.Contains(pd)) return Lang.T(nameof(Lang.s_update_conflict)) + d;
            }
        if (m.required != null)
            foreach (var r in m.required)
                if (r == null || !seen.Contains(r)) return Lang.T(nameof(Lang.s_update_required_missing)) + r;
        return null;
    }

    /// <summary>True when the path is the running launcher executable.</summary>
    private bool IsSelfPath(string path)
    {
        // Both sides are made full paths and compared case-insensitively, so relative or
        // differently cased spellings of the executable still match; with no process path, nothing
        // counts as self.
        var self = Environment.ProcessPath;
        if (self == null) return false;
        return string.Equals(Path.GetFullPath(path), Path.GetFullPath(self), StringComparison.OrdinalIgnoreCase);
    }

    private int CompareLauncherLast(KeyValuePair<ManifestFile, string> a, KeyValuePair<ManifestFile, string> b)
    {
        // false orders before true, so the running launcher sorts last.
        return IsSelfPath(a.Value).CompareTo(IsSelfPath(b.Value));
    }

    // ------------------------------------------------------------------ downloads

    /// <summary>
    /// Download every changed file with bounded parallelism + centralized accounting.
    /// On any unrecoverable error it cancels the others and rethrows.
    /// </summary>
    private async Task DownloadAllAsync(List<ManifestFile> files, long totalBytes,
        IProgress<UpdateProgress> progress, CancellationToken token,
        List<KeyValuePair<ManifestFile, string>> finished)
    {
        // Bytes of files that finished and verified; in-flight bytes are held in fileCounters
        // until then.
        long totalDone = 0;
        // Per-file [done, total] arrays shared by reference with the downloaders, which update
        // element 0 atomically; an entry is removed when its file verifies, and its size then
        // moves into totalDone.
        var fileCounters = new ConcurrentDictionary<string, long[]>(); // path -> [done, total]

        // pre-seed with whatever partials already exist (resume right after a crash)
        foreach (var f in files)
        {
            // Partials already on disk seed their counters, so after a crash a 30 MB temp of a 100
            // MB file shows 30/100 from the first report.
            var temp = SafeLocalPath(f.path) + BuildInfo.UpdateTempSuffix;
            try
            {
                if (File.Exists(temp))
                {
                    var len = new FileInfo(temp).Length;
                    // A temp longer than the expected size cannot be a prefix of the wanted file.
                    if (len > f.size)
                    {
                        SafeDelete(temp); // oversized partial is data we never wanted
                        len = 0;
                    }
                    if (len > 0)
                        fileCounters[f.path] = new[] { len, f.size };
                }
            }
            catch { }
        }

        // Self-driven reporter: progress keeps flowing independently of the download tasks.
        bool complete = false;
        // Runs until complete is set and reports every 150 ms, independent of how fast chunks
        // arrive.
        var reporter = Task.Run(async () =>
        {
            var speedTimer = Stopwatch.StartNew();
            // The baseline for the speed estimate starts at the resumed bytes, so they are not
            // counted as fresh transfer.
            long speedPrevAll = SumEffective(ref totalDone, fileCounters);
            long speedPrevMs = 0;
            double emaSpeed = 0;
            while (!complete)
            {
                await Task.Delay(150).ConfigureAwait(false);
                var all = SumEffective(ref totalDone, fileCounters);
                long now = speedTimer.ElapsedMilliseconds;
                var dtSec = (now - speedPrevMs) / 1000.0;
                // Intervals under 10 ms are skipped so the rate is never divided by a near-zero
                // time.
                if (dtSec > 0.01)
                {
                    // A negative delta, e.g. after a failed file's counter is reset to zero, is
                    // clamped to zero.
                    var inst = Math.Max(0L, all - speedPrevAll) / dtSec;
                    // Exponential moving average: a previous 1,000,000 B/s and a new sample of
                    // 2,000,000 B/s give 0.7·1,000,000 + 0.3·2,000,000 = 1,300,000 B/s; the first
                    // nonzero sample seeds the average directly.
                    emaSpeed = emaSpeed <= 0 ? inst : emaSpeed * 0.7 + inst * 0.3;
                    speedPrevAll = all;
                    speedPrevMs = now;
                }
                long sumDone = 0, sumTotal = 0;
                string? biggest = null;
                long biggestTotal = -1;
                // The per-file figures cover only files still in flight, and the one with the
                // largest total is shown as the current file name.
                foreach (var kvp in fileCounters)
                {
                    sumDone += kvp.Value[0];
                    sumTotal += kvp.Value[1];
                    if (kvp.Value[1] > biggestTotal) { biggestTotal = kvp.Value[1]; biggest = kvp.Key; }
                }
                Report(progress, Lang.T(nameof(Lang.s_update_downloading)),
                       biggest, sumDone, sumTotal, all, totalBytes, emaSpeed);
            }
        });

        // The semaphore caps concurrent downloads at _parallel: the loop waits for a slot before
        // starting each task, and each task releases its slot in finally.
        var gate = new SemaphoreSlim(_parallel);
        var runners = new List<Task>();
        // Linked to the caller's token, so one failing download can cancel its siblings without
        // cancelling the caller's source.
        var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var finishedLock = new object();

        Exception? firstError = null;
        try
        {
            foreach (var mf in files)
            {
                // If cancellation arrives while waiting for a slot, the loop stops starting files
                // and falls through to await those already running.
                await gate.WaitAsync(cts.Token).ConfigureAwait(false);
                runners.Add(Task.Run(async () =>
                {
                    try
                    {
                        // Returns the final local path whose temp file has verified.
                        var path = await DownloadWithRetryAsync(mf, fileCounters, cts.Token).ConfigureAwait(false);
                        Interlocked.Add(ref totalDone, mf.size);
                        lock (finishedLock) finished.Add(new(mf, path));
                    }
                    catch (Exception)
                    {
                        // The first failure cancels its siblings, then rethrows so this task
                        // faults with that error.
                        cts.Cancel();
                        throw;
                    }
                    finally { gate.Release(); }
                }, cts.Token));
            }
        }
        catch (OperationCanceledException ex) { firstError = ex; }

        try
        {
            await Task.WhenAll(runners).ConfigureAwait(false);
        }
        catch (Exception ex) { firstError = ex; }
        // The reporter is stopped only after every runner ended, so its last figures include all
        // finished files.
        complete = true;
        try { await reporter.ConfigureAwait(false); } catch { }
        cts.Dispose();
        // Rethrows with the original stack; a fault from WhenAll replaces a cancellation caught
        // while scheduling.
        if (firstError != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(firstError).Throw();
    }

    private static long SumEffective(ref long accumulated, ConcurrentDictionary<string, long[]> counters)
    {
        // Returns the completed bytes plus the done count of each file still in flight, each value
        // read atomically.
        var sum = Interlocked.Read(in accumulated);
        foreach (var c in counters)
        {
            sum += Interlocked.Read(in c.Value[0]);
        }
        return sum;
    }

    private async Task<string> DownloadWithRetryAsync(ManifestFile mf, ConcurrentDictionary<string, long[]> fileCounters, CancellationToken token)
    {
        var local = SafeLocalPath(mf.path);
        var temp = local + BuildInfo.UpdateTempSuffix;

        if (!UpdatePolicy.SafeLocation(_clientRoot, temp))
            throw new IOException(Lang.T(nameof(Lang.s_file_download_failed), mf.path) + BuildInfo.UnsafePathHint);
        Directory.CreateDirectory(Path.GetDirectoryName(local)!);
        // The bound check is repeated after CreateDirectory, so it also covers the directories as
        // they now exist on disk.
        if (!UpdatePolicy.SafeLocation(_clientRoot, temp))
            throw new IOException(Lang.T(nameof(Lang.s_file_download_failed), mf.path) + BuildInfo.UnsafePathHint);
        // Reuses a counter seeded from an existing partial, or creates one from the temp's current
        // length; the same array is passed down and updated as bytes arrive.
        var counter = fileCounters.GetOrAdd(mf.path, _ => new[] { PartialLength(temp, mf.size), mf.size });

        // The mirror that served the manifest is tried first, then the others in their original
        // order without repeats.
        var candidates = new List<string>();
        if (_chosenBase != null) candidates.Add(_chosenBase);
        foreach (var c in _baseCandidates)
            if (!candidates.Contains(c)) candidates.Add(c);

        Exception? last = null;
        foreach (var baseUrl in candidates)
        {
            for (int attempt = 0; attempt <= DownloadRetries; attempt++)
            {
                token.ThrowIfCancellationRequested();
                try
                {
                    var hash = await DownloadFileOnceAsync(baseUrl, mf, temp, counter, token).ConfigureAwait(false);
                    // An attempt counts only if the temp has exactly the listed size and its hash
                    // matches, compared case-insensitively.
                    var ok = new FileInfo(temp).Length == mf.size
                             && string.Equals(hash, mf.sha256, StringComparison.OrdinalIgnoreCase);
                    if (ok)
                    {
                        // Removing the counter hands this file's bytes over to totalDone, which
                        // the caller adds next.
                        fileCounters.TryRemove(mf.path, out _);
                        return local!;
                    }
                    SafeDelete(temp);            // verification failed: start clean, never a partial
                    // Progress for this file drops back to zero to match the deleted temp.
                    Interlocked.Exchange(ref counter[0], 0);
                    last = new InvalidDataException(Lang.T(nameof(Lang.s_file_download_failed), mf.path));
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    last = ex;
                    var have = PartialLength(temp, mf.size); // keep ranged partial to resume
                    Interlocked.Exchange(ref counter[0], have);
                }
                // The wait grows linearly, 400, 800 and 1200 ms after attempts 0, 1 and 2; there
                // is no wait after a mirror's last attempt, and the next mirror starts right away.
                if (attempt < DownloadRetries)
                    await Task.Delay(RetryDelayMs * (attempt + 1), token).ConfigureAwait(false);
            }
        }
        // last is set by every failed attempt, so the fallback applies only when no attempt ran.
        throw last ?? new IOException(Lang.T(nameof(Lang.s_file_download_failed), mf.path));
    }

    /// <summary>Length of an existing partial download; an oversized partial is deleted.</summary>
    private static long PartialLength(string path, long expectedSize)
    {
        // Any I/O error while reading the length counts as no partial, so the download restarts
        // from zero.
        try
        {
            if (File.Exists(path))
            {
                var len = new FileInfo(path).Length;
                if (len > expectedSize)
                {
                    SafeDelete(path);
                    return 0;
                }
                return len;
            }
        }
        catch { }
        return 0;
    }

    private static string EncodePath(string path)
    {
        // Each segment is escaped separately and the slashes are kept, so "data/my file.pak"
        // becomes "data/my%20file.pak".
        var parts = path.Split('/');
        for (int i = 0; i < parts.Length; i++)
            parts[i] = Uri.EscapeDataString(parts[i]);
        return string.Join("/", parts);
    }

    private async Task<string> DownloadFileOnceAsync(string baseUrl, ManifestFile mf, string temp, long[] counter,
        CancellationToken token)
    {
        // The first 16 hex characters of the expected hash are appended after
        // BuildInfo.VersionQuery, so a file with new content gets a different URL.
        var url = baseUrl + BuildInfo.FilesDir + EncodePath(mf.path)
                  + BuildInfo.VersionQuery + mf.sha256.Substring(0, 16);
        var existing = PartialLength(temp, mf.size);
        // A temp already at full size skips the network: it is hashed as is and the caller
        // compares the hash. A zero-size file always goes through a request.
        if (existing == mf.size && mf.size > 0)
        {
            // full partial already on disk (interrupted at verification): hash it, move on
            Interlocked.Exchange(ref counter[0], existing);
            return HashFile(temp);
        }

        // The bound covers the body as well, so a mirror that stops sending fails this attempt.
        using var bound = CancellationTokenSource.CreateLinkedTokenSource(token);
        bound.CancelAfter(RequestTimeout);
        token = bound.Token;
        var req = new HttpRequestMessage(HttpMethod.Get, url);
        // Requests bytes from the partial's length onward, e.g. "bytes=1048576-" when 1 MiB is
        // already on disk.
        if (existing > 0)
            req.Headers.Range = new RangeHeaderValue(existing, null);

        // Completing at the headers lets the body stream straight into the temp without being
        // buffered in memory.
        using var resp = await Http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false);
        if (resp.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
        {
            // the server copy is SHORTER than our partial: drop it and start this file clean
            SafeDelete(temp);
            Interlocked.Exchange(ref counter[0], 0);
            throw new IOException(BuildInfo.ErrorGeneric + mf.path + BuildInfo.ErrorDownloadRange);
        }
        resp.EnsureSuccessStatusCode();

        // Appending requires a 206 answer; a server that ignores Range and replies 200 sends the
        // whole file, which is then written over the temp from offset zero.
        bool append = existing > 0 && resp.StatusCode == HttpStatusCode.PartialContent;
        long offset = append ? existing : 0;

        using var hasher = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        var buf = new byte[BufferSize];
        if (append)
        {
            // seed the running hash with the bytes we already have
            using (var pre = new FileStream(temp, FileMode.Open, FileAccess.Read, FileShare.None, BufferSize))
            {
                long left = offset;
                int n;
                // Reads exactly offset bytes; if the file ends earlier it changed after its length
                // was taken, and the resume is abandoned.
                while (left > 0 && (n = pre.Read(buf, 0, (int)Math.Min(buf.Length, left))) > 0)
                {
                    hasher.AppendData(buf, 0, n);
                    left -= n;
                }
                if (left != 0) throw new IOException(Lang.T(nameof(Lang.s_file_resume_short)) + mf.path);
            }
        }

        // The counter is set to where writing starts: offset when appending, zero when rewriting.
        Interlocked.Exchange(ref counter[0], offset);
        var mode = append ? FileMode.Open : FileMode.Create;
        using (var stream = await resp.Content.ReadAsStreamAsync(token).ConfigureAwait(false))
        using (var fs = new FileStream(temp, mode, FileAccess.Write, FileShare.None, BufferSize))
        {
            // When the server sent a full body, SetLength(0) drops the old partial before writing.
            if (append)
                fs.Seek(offset, SeekOrigin.Begin);
            else
                fs.SetLength(0);

            long written = offset;
            int read;
            while ((read = await stream.ReadAsync(buf, 0, buf.Length, token).ConfigureAwait(false)) > 0)
            {
                // A body longer than the listed size aborts the attempt before writing past it;
                // the bytes written so far stay in the temp for a later resume.
                if (written + read > mf.size)
                    throw new InvalidDataException(Lang.T(nameof(Lang.s_file_download_failed), mf.path));
                await fs.WriteAsync(buf, 0, read, token).ConfigureAwait(false);
                hasher.AppendData(buf, 0, read);
                written += read;
                Interlocked.Add(ref counter[0], read);
                // Throttling runs after each chunk is counted, so the limiter sleeps only once the
                // current window's quota is exceeded.
                _limiter.Throttle(read, token);
            }
            // Flush(true) forces the data to disk before the hash is returned, so a temp at full
            // size is still there after a crash.
            fs.Flush(true);
        }
        // The hash covers the seeded prefix plus every appended byte, so it describes the whole
        // temp.
        return UpdatePolicy.Hex(hasher.GetHashAndReset());
    }

    /// <summary>Install a verified temp file, handing the running launcher to the self-update swap.</summary>
    private void InstallVerified(ManifestFile mf, string pathAtDownload, string tempPath, UpdateResult result)
    {
        // final bounds re-check before moving a temp onto its target
        if (!UpdatePolicy.SafeLocation(_clientRoot, pathAtDownload) || !UpdatePolicy.SafeLocation(_clientRoot, tempPath))
            throw new IOException(Lang.T(nameof(Lang.s_file_download_failed), mf.path) + BuildInfo.UnsafePathHint);

        // The running executable is handed to SelfUpdate.Swap instead of a direct move, and the
        // result is flagged so the caller knows the launcher changed.
        if (IsSelfPath(pathAtDownload))
        {
            SelfUpdate.Swap(_clientRoot, pathAtDownload, tempPath);
            lock (_stateGate) { result.LauncherReplaced = true; }
        }
        else
        {
            // Clears attributes such as read-only that would make the overwriting move fail.
            if (File.Exists(pathAtDownload)) File.SetAttributes(pathAtDownload, FileAttributes.Normal);
            File.Move(tempPath, pathAtDownload, overwrite: true);
        }

        // The cache records the installed file's actual length and write time along with the
        // manifest hash, so the next scan accepts the file without rehashing.
        var fi = new FileInfo(pathAtDownload);
        lock (_stateGate)
        {
            _state[mf.path] = new[] { mf.path, fi.Length.ToString(), fi.LastWriteTimeUtc.Ticks.ToString(), mf.sha256.ToLowerInvariant() };
            result.Downloaded++;
        }
    }

    // ------------------------------------------------------------------ delete / retire

    /// <summary>
    /// Retire files no longer in the upstream folder: parked in a per-version directory under
    /// <see cref="RetiredDir"/>, which <see cref="CleanRetiredDir"/> removes on the next check.
    /// </summary>
    private int Retire(List<string> deleteList, long stamp)
    {
        int removed = 0;
        // Files land under RetiredDir/<version>/<relative path>, so with version 12, "bin/old.dll"
        // moves into RetiredDir/12/bin/old.dll.
        var retireRoot = Path.Combine(_clientRoot, RetiredDir, stamp.ToString());
        foreach (var rawPath in deleteList)
        {
            var local = SafeLocalPath(rawPath);
            // Entries already missing on disk or in SkipPaths are skipped and not counted.
            if (local == null || !File.Exists(local) || SkipPaths.Contains(rawPath)) continue;
            var dest = Path.Combine(retireRoot, rawPath.Replace('/', Path.DirectorySeparatorChar));
            // bounds-check source and destination before touching the filesystem, and again after creating the directory
            try
            {
                if (!UpdatePolicy.SafeLocation(_clientRoot, local) || !UpdatePolicy.SafeLocation(_clientRoot, dest)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(dest)!);
                if (!UpdatePolicy.SafeLocation(_clientRoot, dest)) continue;
                File.SetAttributes(local, FileAttributes.Normal);
                // overwrite lets a later retirement under the same version replace an earlier
                // copy.
                File.Move(local, dest, overwrite: true);
                // Only successful moves are counted; a file that fails to move stays in place and
                // the loop continues.
                removed++;
            }
            catch { }
        }
        return removed;
    }

    /// <summary>Remove the retire directory (links are unlinked, never descended).</summary>
    private void CleanRetiredDir()
    {
        try
        {
            var dir = Path.Combine(_clientRoot, RetiredDir);
            if (!Directory.Exists(dir) || !UpdatePolicy.SafeLocation(_clientRoot, dir)) return; // bounded: never enumerate outside the client root
            if (UpdatePolicy.IsLink(new DirectoryInfo(dir))) return; // the junction itself is never descended
            // Any failure ends the cleanup silently, and whatever is left is tried again on the
            // next check.
            CleanRetiredDirRecursive(dir);
        }
        catch { }
    }

    private static void CleanRetiredDirRecursive(string dir)
    {
        // Post-order delete: children go first, so each non-recursive Directory.Delete finds its
        // directory empty.
        foreach (var sub in Directory.GetDirectories(dir))
        {
            if (UpdatePolicy.IsLink(new DirectoryInfo(sub))) Directory.Delete(sub, false); // unlink, never descend
            else CleanRetiredDirRecursive(sub);
        }
        foreach (var f in Directory.GetFiles(dir))
        {
            // Read-only files would make File.Delete fail, so attributes are reset first.
            File.SetAttributes(f, FileAttributes.Normal);
            File.Delete(f);
        }
        Directory.Delete(dir, false);
    }

    // ------------------------------------------------------------------ path safety

    private string? SafeLocalPath(string rawPath)
    {
        var n = UpdatePolicy.Normalize(rawPath);
        if (n == null) return null;
        // GetFullPath resolves any remaining "." or ".." segments, so the prefix test below sees
        // the real target.
        var combined = Path.GetFullPath(Path.Combine(_clientRoot, n.Replace('/', Path.DirectorySeparatorChar)));
        // The root is compared with a trailing separator, so a sibling such as "C:\Game2" does not
        // pass as inside "C:\Game".
        var rootPrefix = _clientRoot.EndsWith(Path.DirectorySeparatorChar.ToString())
            ? _clientRoot
            : _clientRoot + Path.DirectorySeparatorChar;
        // Anything outside the root returns null, and so does a path that resolves to the root
        // itself, since it lacks the trailing separator.
        return combined.StartsWith(rootPrefix, StringComparison.OrdinalIgnoreCase) ? combined : null;
    }

    // ------------------------------------------------------------------ file state

    private bool IsFileConforming(ManifestFile f, string? localPath)
    {
        FileInfo fi;
        string sizeTag, mtimeTag;
        if (localPath == null || !(fi = new FileInfo(localPath)).Exists)
            return false;
        // Size is checked before any hashing, so a file of the wrong length is rejected cheaply.
        if (fi.Length != f.size)
            return false;

        sizeTag = fi.Length.ToString();
        mtimeTag = fi.LastWriteTimeUtc.Ticks.ToString();
        string[]? known;
        // A cached hash is reused only when both the stored length and the last-write ticks equal
        // the file's current values; any change to the file forces a rehash.
        if (_state.TryGetValue(f.path, out known)
            && known[1] == sizeTag && known[2] == mtimeTag)
            return string.Equals(known[3], f.sha256, StringComparison.OrdinalIgnoreCase);

        var sha = HashFile(localPath);
        // A fresh hash updates the cache even when it does not match, so the entry always
        // describes the file as it is on disk.
        _state[f.path] = new string[] { f.path, sizeTag, mtimeTag, sha };
        return string.Equals(sha, f.sha256, StringComparison.OrdinalIgnoreCase);
    }

    private void LoadState()
    {
        _state.Clear();
        try
        {
            if (!File.Exists(_statePath)) return;
            foreach (var line in File.ReadAllLines(_statePath, Encoding.UTF8))
            {
                // Each line is path|size|ticks|sha; lines with any other field count are ignored,
                // and a read error leaves the cache empty, so every file is rehashed.
                var p = line.Split('|');
                if (p.Length == 4) _state[p[0]] = p;
            }
        }
        catch { _state.Clear(); }
    }

    private void SaveState()
    {
        try
        {
            var lines = new List<string>();
            // The snapshot is taken under the lock and written outside it; a failed write is
            // ignored, and the cost is a rehash on the next check.
            lock (_stateGate)
                foreach (var p in _state.Values)
                    lines.Add(string.Join("|", p));
            File.WriteAllLines(_statePath, lines.ToArray(), Encoding.UTF8);
        }
        catch { }
    }

    internal static void SafeDelete(string path)
    {
        // Swallows every error, so callers get deletion as a best effort only.
        try { if (File.Exists(path)) { File.SetAttributes(path, FileAttributes.Normal); File.Delete(path); } } catch { }
    }

    private static void Report(IProgress<UpdateProgress>? p, string state, string? file,
        long fileDone, long fileTotal, long allDone, long allTotal, double speed)
    {
        // Does nothing when no progress sink was supplied.
        p?.Report(new UpdateProgress
        {
            State = state, FileName = file,
            FileDone = fileDone, FileTotal = fileTotal,
            TotalDone = allDone, TotalAll = allTotal,
            BytesPerSecond = speed,
        });
    }

    /// <summary>
    /// SHA-256 of a file. FileShare.ReadWrite so a file some other process happens to keep open
    /// for READING can still be verified instead of failing the whole update.
    /// </summary>
    internal static string HashFile(string path)
    {
        // Hashes the whole stream; if the file cannot be opened it throws to the scan or download
        // caller.
        using var sha = SHA256.Create();
        using var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, BufferSize);
        return UpdatePolicy.Hex(sha.ComputeHash(fs));
    }

    /// <summary>Caps the download rate in one-second windows; a limit of 0 means unlimited.</summary>
    private sealed class SpeedLimiter
    {
        private readonly long _bytesPerSecond;
        /// <summary>
        /// Start of the current one-second window, measured on _clock.
        /// </summary>
        private long _windowStartMs;
        /// <summary>
        /// Bytes counted in the current window across all download threads.
        /// </summary>
        private long _windowBytes;
        private readonly object _gate = new();
        private readonly Stopwatch _clock = Stopwatch.StartNew();

        public SpeedLimiter(long bytesPerSecond)
        {
            _bytesPerSecond = bytesPerSecond;
        }

        public void Throttle(int bytes, CancellationToken token)
        {
            if (_bytesPerSecond <= 0) return;
            int waitMs = 0;
            lock (_gate)
            {
                long now = _clock.ElapsedMilliseconds;
                // A window older than one second is replaced by one starting now.
                if (now - _windowStartMs >= 1000)
                {
                    _windowStartMs = now;
                    _windowBytes = 0;
                }
                _windowBytes += bytes;
                // Once the window's total exceeds the limit, the caller sleeps for the rest of the
                // window: at 512000 B/s, with 600000 bytes counted 300 ms in, it waits 700 ms.
                if (_windowBytes > _bytesPerSecond)
                {
                    long rest = 1000 - (now - _windowStartMs);
                    if (rest > 0) waitMs = (int)rest;
                }
            }
            if (waitMs > 0)
            {
                // Waiting on the token's handle ends the sleep early on cancellation; the
                // cancellation itself surfaces at the caller's next token check.
                try { token.WaitHandle.WaitOne(waitMs); } catch { }
            }
        }
    }
}
