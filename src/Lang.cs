/*
 * Holds the launcher's language as "es" or "en" and maps text keys to one entry of a two-element
 * array. Current stays at its default until Set is called. Set takes the user's choice and falls
 * back to the Windows UI language for anything that is not exactly "es" or "en". T and Culture
 * read Current on every call, so they follow the latest Set.
 */
namespace VelraDex;

// Launcher chrome translation. Spanish-Spain (es-ES) vs English; lets the user
// force a language regardless of Windows locale.
public static class Lang
{
    /// <summary>
    /// Stays "en" until Set runs, even on a Spanish Windows.
    /// </summary>
    public static string Current { get; private set; } = "en";
    public static bool IsSpanish => Current == "es";

    public static string Normalize(string code)
    {
        // null becomes "" and falls through to the Windows language. "ES " gives "es", but "es-ES"
        // lowercases to "es-es", misses both checks and also goes to Windows.
        var c = (code ?? "").Trim().ToLowerInvariant();
        if (c == "es" || c == "en") return c;
        return WindowsLanguage();
    }

    public static string WindowsLanguage()
    {
        // Any Spanish culture, such as es-MX, yields "es", and every other language yields "en".
        try { return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? "es" : "en"; }
        catch { return "en"; }
    }

    public static void Set(string code) { Current = Normalize(code); }
    /// <summary>
    /// Builds a new culture object on each access, es-ES or en-US according to Current.
    /// </summary>
    public static System.Globalization.CultureInfo Culture => new(IsSpanish ? "es-ES" : "en-US");

    /// <summary>
    /// T reads each two-entry array by position: index 0 when Current is "es" and index 1
    /// otherwise, so every entry needs both slots.
    /// </summary>
    private static readonly Dictionary<string, string[]> Strings = new() {
        ["m_titulo"] = new[] { "CONQUISTA DE TRONOS", "THRONE CONQUEST" },
        ["m_sub"] = new[] { "NETWORK LOCATION DIALOG", "NETWORK LOCATION DIALOG" },
        ["m_use_custom"] = new[] { "Override the server address (LAN / self-hosted)", "Override the server address (LAN / self-hosted)" },
        ["m_game_server"] = new[] { "GAME SERVER ADDRESS / IP", "GAME SERVER ADDRESS / IP" },
        ["m_shop_server"] = new[] { "SHOP SERVER ADDRESS / IP", "SHOP SERVER ADDRESS / IP" },
        ["m_enable"] = new[] { "Enable override", "Enable override" },
        ["tile"] = new[] { "CONQUEST OF THRONES", "CONQUEST OF THRONES" },
        ["btn_close"] = new[] { "CLOSE", "CLOSE" },
        ["btn_confirm"] = new[] { "CONFIRM", "CONFIRM" },
        ["btn_start"] = new[] { "LOGIN", "LOGIN" },
        ["btn_playnow"] = new[] { "PLAY", "PLAY" },
        ["update_game"] = new[] { "GAME UPDATE AVAILABLE", "GAME UPDATE AVAILABLE" },
        ["block"] = new[] { "LAUNCHER SETTINGS", "LAUNCHER SETTINGS" },
        ["eyebrow"] = new[] { "LAUNCHER CONFIGURATION", "LAUNCHER CONFIGURATION" },
        ["btn_language"] = new[] { "Language", "Language" },
        ["btn_color"] = new[] { "Color", "Color" },
        ["block_int"] = new[] { "INTERFACE", "INTERFACE" },
        ["block_text"] = new[] { "TEXT", "TEXT" },
        ["eyebrow_int"] = new[] { "APPEARANCE & STYLE", "APPEARANCE & STYLE" },
        ["eyebrow_text"] = new[] { "FONTS & SIZE", "FONTS & SIZE" },
        ["btn_apply"] = new[] { "APPLY", "APPLY" },
        ["btn_reset"] = new[] { "RESET", "RESET" },
        ["op_label"] = new[] { "OPERATION MODE:", "OPERATION MODE:" },
        ["op_launch"] = new[] { "1", "1" },
        ["op_connect"] = new[] { "2", "2" },
        ["op_update"] = new[] { "3", "3" },
        ["launch_error"] = new[] { "Failed to launch game.\nCheck TC.exe settings.", "Failed to launch game.\nCheck TC.exe settings." },
        ["btn_password_inazul332"] = new[] { "Character Ghost Files", "Character Ghost Files" },
        ["p_current"] = new[] { "NEW", "NEW" },
        ["p_new"] = new[] { "NEW", "NEW" },
        ["g_all"] = new[] { "ALL", "ALL" },
        ["f_label"] = new[] { "FILTER", "FILTER" },
        ["f_emu"] = new[] { "EMULATORS", "EMULATORS" },
        ["f_char"] = new[] { "CHARACTERS", "CHARACTERS" },
        ["i_brand"] = new[] { "CONQUEST OF THRONES", "CONQUEST OF THRONES" },
        ["i_version"] = new[] { "VERSION {0} GHOST AGE", "VERSION {0} GHOST AGE" },
        ["start_blocked"] = new[] { "NOT AVAILABLE", "NOT AVAILABLE" },
    };

    public static string T(string key)
    {
        // An unknown key is returned as its own text, so a missing entry shows the key on screen
        // instead of throwing.
        if (!Strings.TryGetValue(key, out var v)) return key;
        return IsSpanish ? v[0] : v[1];
    }

    /// <summary>
    /// Fills {0} with arg, so T("i_version", "2.1") gives "VERSION 2.1 GHOST AGE". A text without
    /// {0}, including an unknown key returned as is, comes back unchanged.
    /// </summary>
    public static string T(string key, object arg) => string.Format(T(key), arg);
}
