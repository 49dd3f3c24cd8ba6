/*
 * Turns a weekly event's day list and 24-hour time into its next local start, wraps each upcoming
 * occurrence in a bindable row whose countdown text is refreshed by calling Tick with the current
 * time, and keeps raw feed JSON in a cache folder beside the executable. NextLocal parses the time
 * and the day list, then scans forward day by day for the earliest start strictly after now. Rows
 * raise change notification only for Countdown, so their other properties must be set before the
 * UI binds to them. The cache swallows every IO error: saving silently does nothing and loading
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;

namespace VelraDex
{
    public class WeeklyEvent
    {
        // Evento semanal que se repite cada semana en los dias y horas indicados (hora local del cliente).
        // day admite una lista separada por comas de dias (abreviatura inglesa de 3 letras o prefijo: "sun".."sat"),
        // numeros 0-6 o "*" (todos).
        // time admite: "HH:mm" en formato de 24 horas, hora local del cliente.
        // name_es / name_en / name: mismo esquema de idioma que el resto de items.
        public string name_es { get; set; }
        public string name_en { get; set; }
        public string name    { get; set; }
        public string day     { get; set; }
        public string time    { get; set; }

        // Nombre resuelto por idioma activo, para la UI y las notificaciones.
        [JsonIgnore]
        public string Name { get { return NewsItem.PickLang(name_es, name_en, name); } }

        // Calcula la proxima aparicion posterior a now (hora local).
        // Devuelve null si la hora no parsea o no hay ningun dia valido. Cero red, solo math local.
        public DateTime? NextLocal(DateTime now)
        {
            int h, m;
            if (!TryParseTime(time, out h, out m)) return null;
            List<int> days = DayListParse(day);
            if (days.Count == 0) return null;
            DateTime? best = null;
            // Eight days, today plus seven, so an event held only on today's weekday whose time
            // has passed still finds next week's date; for example, at Monday 20:00 with "mon" at
            // 18:00, i=0 is skipped and i=7 gives the following Monday 18:00.
            for (int i = 0; i <= 7; i++)
            {
                DateTime d = now.Date.AddDays(i);
                if (!(days.Contains(-1) || days.Contains((int)d.DayOfWeek))) continue;
                DateTime cand = new DateTime(d.Year, d.Month, d.Day, h, m, 0, DateTimeKind.Local);
                // Strictly later, so an event starting exactly at now counts as next week's or the
                // next matching day's occurrence.
                if (cand <= now) continue;
                // Days are visited in increasing order, so the first accepted candidate is already
                // the earliest and later ones never replace it.
                if (best == null || cand < best.Value) best = cand;
            }
            return best;
        }

        private static bool TryParseTime(string t, out int h, out int m)
        {
            h = m = 0;
            if (string.IsNullOrWhiteSpace(t)) return false;
            // Extra parts are ignored, so "18:30:45" reads as 18:30, while "24:00" or "18:60" fail
            // the range checks below.
            string[] parts = t.Trim().Split(':');
            if (parts.Length < 2) return false;
            if (!int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out h)) return false;
            if (!int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out m)) return false;
            if (h < 0 || h > 23) return false;
            if (m < 0 || m > 59) return false;
            return true;
        }

        // 0=Domingo .. 6=Sabado. Si day es null o "*" -> todos los dias (-1).
        public int[] DayIndices()
        {
            // Yields [-1] for every day, or an empty array when no token is recognised.
            return DayListParse(day).ToArray();
        }

        private static List<int> DayListParse(string d)
        {
            var result = new List<int>();
            // A missing or blank day means every day, marked as -1.
            if (string.IsNullOrWhiteSpace(d)) { result.Add(-1); return result; }
            string[] tokens = d.Split(',');
            for (int i = 0; i < tokens.Length; i++)
            {
                string t = tokens[i].Trim().ToLowerInvariant();
                if (t.Length == 0) continue;
                // A wildcard anywhere in the list discards days already collected and leaves only
                // -1.
                if (t == "*" || t == "all" || t == "todos") { result.Clear(); result.Add(-1); return result; }
                int n;
                // Numbers outside 0-6 fall through to the prefix match, where they match nothing
                // and are dropped; "7" is ignored.
                if (int.TryParse(t, out n) && n >= 0 && n <= 6)
                {
                    result.Add(n);
                    continue;
                }
                // The first three letters decide, so "Monday", "mon" and "MONxyz" all give 1;
                // unknown tokens are dropped, so a list of only unknown tokens comes back empty
                // and NextLocal returns null. Duplicates such as "mon,1" give [1,1], which
                // Contains tolerates.
                string p = t.Substring(0, Math.Min(3, t.Length));
                if (p == "sun") result.Add(0);
                else if (p == "mon") result.Add(1);
                else if (p == "tue") result.Add(2);
                else if (p == "wed") result.Add(3);
                else if (p == "thu") result.Add(4);
                else if (p == "fri") result.Add(5);
                else if (p == "sat") result.Add(6);
            }
            return result;
        }
    }

    /// <summary>
    /// Holds an event's resolved name and start time; both are set once in the constructor.
    /// </summary>
    public class EventOccurrence
    {
        private string _name;
        private DateTime _when;
        public string Name { get { return _name; } private set { _name = value; } }
        public DateTime When { get { return _when; } private set { _when = value; } }
        public EventOccurrence(string name, DateTime when) { Name = name; When = when; }
    }

    public class EventScheduleRow : System.ComponentModel.INotifyPropertyChanged
    {
        // Una fila de ocurrencia concreta de un evento semanal, con su cuenta atras local.
        // Nunca toca red: solo math sobre la hora local del cliente.
        private string _name;
        private string _day;
        private string _time;
        private System.Windows.FlowDirection _nameFlow;
        private DateTime _when;
        private string _countdown = "--:--:--";
        private System.Windows.Media.Brush _highlight;

        public string Name        { get { return _name; }        set { _name = value; } }
        public string Day         { get { return _day; }         set { _day = value; } }
        public string Time        { get { return _time; }        set { _time = value; } }
        public System.Windows.FlowDirection NameFlow { get { return _nameFlow; } set { _nameFlow = value; } }
        public DateTime When      { get { return _when; }        set { _when = value; } }
        public System.Windows.Media.Brush Highlight { get { return _highlight; } set { _highlight = value; } }
        public string Countdown
        {
            get { return _countdown; }
            set
            {
                // Setting the same text again raises no notification, so a per-second refresh only
                // redraws when the text changes.
                if (_countdown == value) return;
                _countdown = value;
                // The handler is copied first so a subscriber removed between the null check and
                // the call cannot cause a null invocation.
                var h = PropertyChanged;
                if (h != null) h(this, new System.ComponentModel.PropertyChangedEventArgs("Countdown"));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        // Recalcula Countdown = tiempo restante, o cero si ya paso.
        public void Tick(DateTime now)
        {
            TimeSpan left = When - now;
            // An event already past shows 00:00:00 instead of a negative time.
            if (left < TimeSpan.Zero) left = TimeSpan.Zero;
            Countdown = Format(left);
        }

        public static string Format(TimeSpan left)
        {
            if (left < TimeSpan.Zero) left = TimeSpan.Zero;
            CultureInfo ci = CultureInfo.InvariantCulture;
            // From one day up, seconds are dropped: 1 day 2 h 5 min 30 s shows "1d 02:05", while
            // 3725 seconds shows "01:02:05".
            if (left.TotalDays >= 1d)
            {
                return left.Days.ToString(ci) + "d " +
                       left.Hours.ToString("00", ci) + ":" +
                       left.Minutes.ToString("00", ci);
            }
            return left.Hours.ToString("00", ci) + ":" +
                   left.Minutes.ToString("00", ci) + ":" +
                   left.Seconds.ToString("00", ci);
        }
    }

    // ---------------- Cache de feeds remotos (sobrevive a cortes) --------------------
    public static class FeedCache
    {
        /// <summary>
        /// Recomputed from App.ExeDir on every access.
        /// </summary>
        private static string Dir { get { return Path.Combine(App.ExeDir, "cache"); } }

        public static void Save(string name, string json)
        {
            // An empty download is not written, so the previous cached copy survives.
            if (string.IsNullOrEmpty(json)) return;
            // Overwrites any earlier copy, as UTF-8 without a byte order mark.
            try { Directory.CreateDirectory(Dir); File.WriteAllText(Path.Combine(Dir, name), json, new UTF8Encoding(false)); }
            catch { }
        }

        // Devuelve null si no hay cache de este archivo.
        public static string Load(string name)
        {
            try
            {
                string p = Path.Combine(Dir, name);
                // A missing file and a read error both give null, so callers cannot tell them
                // apart.
                return File.Exists(p) ? File.ReadAllText(p, Encoding.UTF8) : null;
            }
            catch { return null; }
        }
    }
}
