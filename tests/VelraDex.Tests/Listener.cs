/*
 * Test helpers: an HTTP server on 127.0.0.1 that serves fixed bodies by path, answers a Range
 * header with 206, stalls a body on request, and records each request; and a fresh temp folder set
 * as App.ExeDir.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelraDex.Tests;

public sealed class Listener : IDisposable
{
    public record Request(string Method, string Path, string Query, string? UserAgent, string? Range, string Body);

    private readonly HttpListener _http = new();
    /// <summary>Root URL, ending in "/".</summary>
    public readonly string Url;
    /// <summary>Bodies by unescaped absolute path, such as "/files/a.dat".</summary>
    public readonly ConcurrentDictionary<string, byte[]> Files = new();
    public readonly ConcurrentQueue<Request> Requests = new();
    /// <summary>Paths whose answer sends the headers and one body byte, then hangs until Dispose.</summary>
    public readonly HashSet<string> Stall = new();
    private readonly ManualResetEventSlim _stop = new();

    public Listener()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = $"http://127.0.0.1:{port}/";
        _http.Prefixes.Add(Url);
        _http.Start();
        Task.Run(async () =>
        {
            while (_http.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _http.GetContextAsync(); } catch { return; }
                _ = Task.Run(() => Answer(ctx));
            }
        });
    }

    private void Answer(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        var body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
        var path = Uri.UnescapeDataString(req.Url!.AbsolutePath);
        Requests.Enqueue(new Request(req.HttpMethod, path, req.Url.Query, req.UserAgent, req.Headers["Range"], body));
        var resp = ctx.Response;
        try
        {
            if (req.HttpMethod == "POST") { resp.StatusCode = 200; return; }
            if (!Files.TryGetValue(path, out var data)) { resp.StatusCode = 404; return; }
            var range = req.Headers["Range"];
            if (range != null)
            {
                var from = int.Parse(range["bytes=".Length..].TrimEnd('-'));
                resp.StatusCode = 206;
                resp.AddHeader("Content-Range", $"bytes {from}-{data.Length - 1}/{data.Length}");
                data = data[from..];
            }
            resp.ContentLength64 = data.Length;
            if (Stall.Contains(path)) { resp.OutputStream.Write(data, 0, 1); resp.OutputStream.Flush(); _stop.Wait(); return; }
            resp.OutputStream.Write(data);
        }
        finally { resp.Close(); }
    }

    /// <summary>Waits up to ten seconds for a request that matches.</summary>
    public Request WaitFor(Func<Request, bool> match)
    {
        for (var i = 0; i < 200; i++)
        {
            var hit = Requests.FirstOrDefault(match);
            if (hit != null) return hit;
            Thread.Sleep(50);
        }
        throw new TimeoutException("no matching request");
    }

    public void Dispose() { _stop.Set(); _http.Close(); }

    /// <summary>A new empty folder under the temp folder, set as App.ExeDir.</summary>
    public static string ExeDir(string? configIni = null)
    {
        var dir = Path.Combine(Path.GetTempPath(), "velradex-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        if (configIni != null) File.WriteAllText(Path.Combine(dir, "config.ini"), configIni);
        App.ExeDir = dir;
        return dir;
    }
}
