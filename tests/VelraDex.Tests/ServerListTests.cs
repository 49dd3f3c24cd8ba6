/*
 * Runs one fixed server-list JSON through ServerListClient, both fetched from a local Listener and
 * parsed directly. The tests check the query string and user agent sent, which entries survive
 * parsing, and how a chosen server, login host and port become guard entries.
 */
using System.IO;
using System.Text;
using PelviRio.ClientFiles;
using Xunit;

namespace VelraDex.Tests;

public class ServerListTests
{
    /// <summary>
    /// The null entry and the entry named by a single space are the two the Fetch test expects
    /// dropped; "Beta " keeps its trailing space in the parsed list.
    /// </summary>
    private const string Json = "{\"servers\":[null,{\"name\":\" \"},{\"name\":\"Alpha\",\"loginName\":\"alpha_login\"},{\"name\":\"Beta \",\"icon\":\"b.png\",\"hint\":\"PvP\"}]}";

    [Fact]
    public void Fetch_SendsAntiCacheParameterAndUserAgent()
    {
        using var server = new Listener();
        server.Files["/servers.json"] = Encoding.UTF8.GetBytes(Json);

        var list = ServerListClient.Fetch(server.Url + "servers.json");

        Assert.Equal(new[] { "Alpha", "Beta " }, list.servers.Select(s => s.name));
        var req = Assert.Single(server.Requests);
        Assert.StartsWith(AppBrand.ServerListParam, req.Query);
        // The query must be the parameter prefix followed by text that parses as a long.
        Assert.True(long.TryParse(req.Query[AppBrand.ServerListParam.Length..], out _));
        Assert.Equal(AppBrand.UserAgent, req.UserAgent);
    }

    [Fact]
    public void Parse_RejectsABodyWithoutServers()
    {
        Assert.Throws<InvalidDataException>(() => ServerListClient.Parse("{\"other\":[]}"));
    }

    [Fact]
    public void ToGuardEntries_PutsSelectedFirstAndNeedsAFallbackHost()
    {
        var list = ServerListClient.Parse(Json);

        // "beta " selects "Beta " despite case and spacing, and it moves to the front; the host is
        // trimmed. Beta has no loginName, so its trimmed display name is used instead, while Alpha
        // uses alpha_login.
        var entries = ServerListClient.ToGuardEntries(list, "beta ", " 10.0.0.5 ", 9961);
        Assert.Equal(new[] { "Beta", "Alpha" }, entries.Select(e => e.DisplayName));
        Assert.Equal(new[] { "Beta", "alpha_login" }, entries.Select(e => e.LoginName));
        Assert.All(entries, e => Assert.Equal("10.0.0.5", e.LoginHost));
        Assert.Equal("PvP", entries[0].Hint);
        // An empty host or a zero port yields no entries at all.
        Assert.Empty(ServerListClient.ToGuardEntries(list, null, "", 9961));
        Assert.Empty(ServerListClient.ToGuardEntries(list, null, "10.0.0.5", 0));
    }
}
