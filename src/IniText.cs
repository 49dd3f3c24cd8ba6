/*
 * Loads a settings file of sections and keys into a list of raw lines, reads values by section and
 * key, edits or adds lines in that list, and writes the whole list back. The constructor picks the
 * encoding that Save reuses. A file with a UTF-8 byte-order mark keeps it, and a file that is not
 * valid UTF-8 is read and written in the ANSI code page. Get and Set both scan the same list from
 * top to bottom, tracking the current section header, and Set changes only memory until Save is
 * called.
 */
using System.IO;
using System.Text;

namespace VelraDex;

public class IniText
{
    public string FilePath { get; private set; }
    private readonly List<string> _lines = new();
    /// <summary>
    /// This default is used when the file is missing or is plain UTF-8, and Save then writes no
    /// byte-order mark.
    /// </summary>
    private Encoding _enc = new UTF8Encoding(false);

    public IniText(string path)
    {
        FilePath = path;
        // A missing file leaves the list empty, so Get returns its defaults and the first Set
        // starts a new section.
        if (!File.Exists(path)) return;
        var data = File.ReadAllBytes(path);
        string text;
        if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
        {
            _enc = new UTF8Encoding(true);
            text = new UTF8Encoding(false).GetString(data, 3, data.Length - 3);
        }
        else
        {
            // The throwing decoder makes invalid UTF-8 bytes fail, which switches the file to the
            // ANSI code page instead of turning those bytes into replacement characters.
            try { text = new UTF8Encoding(false, true).GetString(data); }
            catch (DecoderFallbackException) { _enc = AnsiEncoding(); text = _enc.GetString(data); }
        }
        // For example, "a\r\nb\r\n" splits into "a", "b" and "", and the next line drops the empty
        // last entry, so the final CRLF that Save adds does not grow a blank line on each round
        // trip.
        _lines.AddRange(text.Replace("\r\n", "\n").Split('\n'));
        if (_lines.Count > 0 && _lines[^1].Length == 0) _lines.RemoveAt(_lines.Count - 1);
    }

    private static Encoding AnsiEncoding()
    {
        try { return Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage); }
        catch { return Encoding.GetEncoding(1252); }
    }

    public string Get(string section, string key, string def)
    {
        string? cur = null;
        foreach (var l in _lines)
        {
            var t = l.Trim();
            if (t.Length == 0 || t.StartsWith("//") || t.StartsWith("#") || t.StartsWith(";")) continue;
            if (t.StartsWith("[") && t.EndsWith("]")) { cur = t[1..^1].Trim(); continue; }
            int eq = t.IndexOf('=');
            // eq > 0 skips lines that start with '=', keys above any header never match, and the
            // first match wins: "  Width = 800 " under [Video] gives "800" for ("video", "width").
            if (eq > 0 && cur != null && string.Equals(cur, section, StringComparison.OrdinalIgnoreCase)
                && string.Equals(t[..eq].Trim(), key, StringComparison.OrdinalIgnoreCase))
                return t[(eq + 1)..].Trim();
        }
        return def;
    }

    /// <summary>
    /// A missing key gives "", which fails to parse, so missing and non-numeric values both return
    /// def.
    /// </summary>
    public int GetInt(string section, string key, int def) =>
        int.TryParse(Get(section, key, ""), out var v) ? v : def;

    public void Set(string section, string key, string value)
    {
        string? cur = null;
        int insertAt = -1;
        for (int i = 0; i < _lines.Count; i++)
        {
            var t = _lines[i].Trim();
            if (t.StartsWith("[") && t.EndsWith("]"))
            {
                cur = t[1..^1].Trim();
                if (string.Equals(cur, section, StringComparison.OrdinalIgnoreCase)) insertAt = i + 1;
                continue;
            }
            if (string.Equals(cur, section, StringComparison.OrdinalIgnoreCase))
            {
                // Blank lines don't move insertAt, so a new key lands after the section's last
                // non-blank line and ahead of any blank gap before the next header.
                if (t.Length > 0) insertAt = i + 1;
                int eq = t.IndexOf('=');
                if (eq > 0 && !t.StartsWith("//") && string.Equals(t[..eq].Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // Keeps the original line up to '=' (indent, key spelling and spacing) and
                    // puts one space after it only if there was one, so "Width=800" becomes
                    // "Width=1024" and "Width = 800" becomes "Width = 1024".
                    var raw = _lines[i]; int rawEq = raw.IndexOf('=');
                    var prefix = raw[..(rawEq + 1)];
                    var sep = rawEq + 1 < raw.Length && raw[rawEq + 1] == ' ' ? " " : "";
                    _lines[i] = prefix + sep + value;
                    return;
                }
            }
        }
        if (insertAt < 0)
        {
            // Adds a blank line to separate the new section from existing content, unless the last
            // line is already blank.
            if (_lines.Count > 0 && _lines[^1].Trim().Length > 0) _lines.Add("");
            _lines.Add($"[{section}]");
            _lines.Add($"{key} = {value}");
        }
        else _lines.Insert(insertAt, $"{key} = {value}");
    }

    /// <summary>
    /// Lines are always rejoined with CRLF, so a file read with LF endings is written back with
    /// CRLF.
    /// </summary>
    public void Save() => File.WriteAllText(FilePath, string.Join("\r\n", _lines) + "\r\n", _enc);
}
