/*
 * Defines the shapes of the server status and event feeds; property names match the JSON keys, and
 * JsonIgnore keeps the computed Message and Name out of serialization. StatusDto holds the
 * maintenance state and per-server rows. EventsFeed merges one-off EventTime dates with
 * WeeklyEvent schedules into EventOccurrence values, first turning each candidate into local time
 * through AtLocal or NextLocal and then comparing it with now.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelraDex
{
    // Model for the server status feed: maintenance state, bilingual
    // maintenance message and the per-server rows.
    public class StatusDto
    {
        public bool maintenance { get; set; }
        public string until { get; set; }
        public string message_es { get; set; }
        public string message_en { get; set; }
        public string message { get; set; }
        /// <summary>
        /// May be null, in which case PlayersOf returns -1. Otherwise PlayersOf returns the players
        /// value of the first row whose name matches, ignoring case.
        /// </summary>
        public List<StatusServer> servers { get; set; }

        /// <summary>
        /// Computed from the three message fields through NewsItem.PickLang.
        /// </summary>
        [JsonIgnore]
        public string Message { get { return NewsItem.PickLang(message_es, message_en, message); } }

        // Player count for a server row by name, or -1.
        public int PlayersOf(string name) { if (servers == null) return -1; foreach (StatusServer x in servers) { if (string.Equals(x.name, name, StringComparison.OrdinalIgnoreCase)) return x.players; } return -1; }
    }

    public class StatusServer
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool online { get; set; }
        // In-game player count; -1 when the server sent none.
        private int _players = -1;
        /// <summary>
        /// The initial -1 remains when the JSON has no players key, because the setter is never
        /// called. A matching row can therefore still give -1 from PlayersOf.
        /// </summary>
        public   int players { get { return _players; } set { _players = value; } }
        public bool maintenance { get; set; }
    }

    public class EventsFeed
    {
        public List<EventTime> events { get; set; }
        public List<WeeklyEvent> weekly { get; set; }

        // Next occurrence across the one-off dates and the weekly schedule — null if none.
        public EventOccurrence Next(DateTime now)
        {
            // The strict < keeps the earlier candidate on ties, so a one-off event beats a weekly
            // one at the same instant.
            EventOccurrence first = null;
            if (events != null)
                foreach (EventTime t in events)
                {
                    DateTime? d = t.AtLocal();
                    // One-off dates must lie strictly after now, so an event exactly at now counts
                    // as past.
                    if (!d.HasValue || d.Value <= now) continue;
                    if (first == null || d.Value < first.When) first = new EventOccurrence(t.Name, d.Value);
                }
            if (weekly != null)
                foreach (WeeklyEvent w in weekly)
                {
                    // Weekly times get no check against now here; NextLocal alone decides which
                    // time is returned.
                    DateTime? d = w.NextLocal(now);
                    if (d.HasValue && (first == null || d.Value < first.When)) first = new EventOccurrence(w.Name, d.Value);
                }
            return first;
        }

        // All upcoming occurrences, soonest first, capped at max.
        public List<EventOccurrence> Upcoming(DateTime now, int max)
        {
            List<EventOccurrence> list = new List<EventOccurrence>();
            if (events != null)
                foreach (EventTime t in events)
                {
                    DateTime? d = t.AtLocal();
                    if (d.HasValue && d.Value > now) list.Add(new EventOccurrence(t.Name, d.Value));
                }
            if (weekly != null)
                foreach (WeeklyEvent w in weekly)
                {
                    DateTime? d = w.NextLocal(now);
                    if (d.HasValue) list.Add(new EventOccurrence(w.Name, d.Value));
                }
            // Orders the list by time only.
            list.Sort(delegate(EventOccurrence a, EventOccurrence b) { return a.When.CompareTo(b.When); });
            // A max of 0 or less means no cap. For example, 5 items with max 3 lose the last 2.
            if (max > 0 && list.Count > max) list.RemoveRange(max, list.Count - max);
            return list;
        }
    }

    public class EventTime
    {
        public string name_es { get; set; }
        public string name_en { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Instant text that AtLocal parses.
        /// </summary>
        public string time { get; set; }

        [JsonIgnore]
        public string Name { get { return NewsItem.PickLang(name_es, name_en, name); } }

        // ISO-8601 instant -> local DateTime; null if absent or unparseable.
        public DateTime? AtLocal()
        {
            if (string.IsNullOrWhiteSpace(time)) return null;
            DateTime dt;
            if (!DateTime.TryParse(time, System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AllowWhiteSpaces |
                    System.Globalization.DateTimeStyles.RoundtripKind, out dt))
                return null;
            // With RoundtripKind, a "Z" suffix gives Utc, which is converted to local time. An
            // explicit offset already gives local time, which ToLocalTime leaves unchanged. No
            // zone gives Unspecified, which is taken as local wall-clock time without shifting.
            return dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime()
                : dt.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(dt, DateTimeKind.Local)
                : dt.ToLocalTime();
        }
    }
}
