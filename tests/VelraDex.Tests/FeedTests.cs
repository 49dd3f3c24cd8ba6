/*
 * Checks Lang lookups and the localized feed types: the language switch, the fallback for missing
 * keys, per-language fields with their fallback order, player counts by server name, weekly and
 * one-off event scheduling, and the feed cache on disk. The current language is global state, so
 * each test sets it before reading a localized property.
 */
using System.Text.Json;
using Xunit;

namespace VelraDex.Tests;

public class FeedTests
{
    [Fact]
    public void Lang_SetAndT_FollowTheChosenLanguage()
    {
        // The code is trimmed and lowercased, so "ES " selects "es".
        Lang.Set("ES ");
        Assert.Equal("es", Lang.Current);
        Assert.Equal("El juego está actualizado.", Lang.T("s_update_up_to_date"));
        Assert.Equal("Actualización completa: 2 archivos.", Lang.T("s_update_finished", 2));
        Lang.Set("en");
        Assert.Equal("The game is up to date.", Lang.s_update_up_to_date);
        // An unknown key comes back as the key itself.
        Assert.Equal("no_such_key", Lang.T("no_such_key"));
    }

    [Fact]
    public void NewsFeed_PicksSpanishThenEnglishThenLegacy()
    {
        var feed = JsonSerializer.Deserialize<NewsFeed>(
            "{\"items\":[{\"title_es\":\"Hola\",\"title_en\":\"Hello\",\"body\":\"legado\",\"tag_en\":\" Nuevo \"}," +
            "{\"title_es\":\"Solo\",\"tag\":\"Evento\"}],\"images\":[{\"url\":\"a.png\",\"caption\":\"Foto\"}]}")!;
        Lang.Set("es");
        Assert.Equal("Hola", feed.items[0].Title);
        // With no per-language body, the legacy body field is used in both languages.
        Assert.Equal("legado", feed.items[0].Body);
        Assert.Equal("Foto", feed.images[0].Caption);
        // The known tag " Nuevo " shows as "NUEVO" in Spanish and "NEW" in English. The unknown
        // tag "Evento" is kept as written.
        Assert.Equal("NUEVO", feed.items[0].Tag);
        Lang.Set("en");
        Assert.Equal("Hello", feed.items[0].Title);
        // The second item has only title_es, so English falls back to the Spanish title.
        Assert.Equal("Solo", feed.items[1].Title);
        Assert.Equal("NEW", feed.items[0].Tag);
        Assert.Equal("Evento", feed.items[1].Tag);
        Assert.Equal("Foto", feed.images[0].Caption);
    }

    [Fact]
    public void Status_MessageAndPlayers()
    {
        var s = JsonSerializer.Deserialize<StatusDto>(
            "{\"maintenance\":true,\"message_en\":\"Back soon\",\"message\":\"old\",\"servers\":[{\"name\":\"Alpha\",\"players\":12},{\"name\":\"Beta\"}]}")!;
        Lang.Set("es");
        // Under Spanish, with no message_es, message_en wins over the legacy message.
        Assert.Equal("Back soon", s.Message);
        // Names match without regard to case. A server without players, an unknown name and a
        // status with no servers all give -1.
        Assert.Equal(12, s.PlayersOf("ALPHA"));
        Assert.Equal(-1, s.PlayersOf("Beta"));
        Assert.Equal(-1, s.PlayersOf("Gamma"));
        Assert.Equal(-1, new StatusDto().PlayersOf("Alpha"));
        Assert.Equal("Back soon", new GameServerDto { notice_en = "Back soon" }.Notice);
    }

    [Fact]
    public void Events_NextAndUpcomingMergeOneOffAndWeekly()
    {
        var feed = JsonSerializer.Deserialize<EventsFeed>(
            "{\"events\":[{\"name\":\"Past\",\"time\":\"2026-12-13T10:00:00\"},{\"name_es\":\"Torneo\",\"name_en\":\"Tournament\",\"time\":\"2026-12-16T20:00:00\"}]," +
            "\"weekly\":[{\"name\":\"Raid\",\"day\":\"mon,Tuesday\",\"time\":\"18:30\"},{\"name\":\"Bad\",\"day\":\"7,xyz\",\"time\":\"10:00\"}]}")!;
        // Monday's 18:30 Raid has already passed at 19:00. The next Raid is therefore Tuesday the
        // 15th, which comes before the tournament on the 16th. The event on the 13th lies in the
        // past and is dropped.
        var now = new DateTime(2026, 12, 14, 19, 0, 0, DateTimeKind.Local); // a Monday, after 18:30
        Lang.Set("en");

        var next = feed.Next(now)!;
        Assert.Equal("Raid", next.Name);
        Assert.Equal(new DateTime(2026, 12, 15, 18, 30, 0), next.When);
        // A limit of 0 returns every upcoming occurrence; a limit of 1 returns only the first.
        var all = feed.Upcoming(now, 0);
        Assert.Equal(new[] { "Raid", "Tournament" }, all.Select(o => o.Name));
        Assert.Single(feed.Upcoming(now, 1));
        // "mon" gives 1 and "Tuesday" gives 2. "7" and "xyz" give no days, so that event never
        // occurs. "*" yields a lone -1.
        Assert.Equal(new[] { 1, 2 }, feed.weekly[0].DayIndices());
        Assert.Empty(feed.weekly[1].DayIndices());
        Assert.Null(feed.weekly[1].NextLocal(now));
        Assert.Equal(new[] { -1 }, new WeeklyEvent { day = "mon,*" }.DayIndices());
        // Day "1" is Monday; 18:30 that day has passed, so the next occurrence is the following
        // Monday, the 21st.
        Assert.Equal(new DateTime(2026, 12, 21, 18, 30, 0), new WeeklyEvent { day = "1", time = "18:30" }.NextLocal(now));
    }

    [Fact]
    public void FeedCache_SavesAndLoadsUnderExeDir()
    {
        var dir = Listener.ExeDir();
        Assert.Null(FeedCache.Load("latest.json"));
        FeedCache.Save("latest.json", "{\"items\":[]}");
        // Saving an empty string leaves the earlier cached content in place.
        FeedCache.Save("latest.json", "");
        Assert.Equal("{\"items\":[]}", FeedCache.Load("latest.json"));
        Assert.True(File.Exists(Path.Combine(dir, "cache", "latest.json")));
    }
}
