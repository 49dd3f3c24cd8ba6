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
        ["s_update_base_bad"] = new[] { "No hay ninguna dirección de actualización válida.", "No valid update address is configured." },
        ["s_update_checking"] = new[] { "Buscando actualizaciones...", "Checking for updates..." },
        ["s_update_scan"] = new[] { "Comprobando archivos", "Checking files" },
        ["s_update_downloading"] = new[] { "Descargando...", "Downloading..." },
        ["s_update_up_to_date"] = new[] { "El juego está actualizado.", "The game is up to date." },
        ["s_update_finished"] = new[] { "Actualización completa: {0} archivos.", "Update complete: {0} files." },
        ["s_update_unreachable"] = new[] { "No se puede conectar con el servidor de actualizaciones.", "Cannot reach the update server." },
        ["s_update_sig_bad"] = new[] { "La firma del manifiesto no es válida.", "The manifest signature is invalid." },
        ["s_update_manifest_bad"] = new[] { "El manifiesto no es válido.", "The manifest is invalid." },
        ["s_update_format_old"] = new[] { "El manifiesto no sirve para esta lanzadora.", "The manifest does not suit this launcher." },
        ["s_update_format_detail"] = new[] { "(no es formato 2 o no lista archivos)", "(not format 2 or no file list)" },
        ["s_update_version_detail_prefix"] = new[] { "(manifiesto v", "(manifest v" },
        ["s_update_version_detail_mid"] = new[] { " anterior a la versión instalada v", " older than the installed v" },
        ["s_update_partial_prefix"] = new[] { "(", "(" },
        ["s_update_partial_suffix"] = new[] { ")", ")" },
        ["s_update_invalid_path"] = new[] { "Ruta no permitida: ", "Path not allowed: " },
        ["s_update_duplicate_path"] = new[] { "Ruta repetida: ", "Duplicate path: " },
        ["s_update_unsafe_local"] = new[] { "Ruta fuera de la carpeta del juego: ", "Path outside the game folder: " },
        ["s_update_invalid_delete"] = new[] { "Borrado no permitido: ", "Delete not allowed: " },
        ["s_update_conflict"] = new[] { "Archivo escrito y borrado a la vez: ", "File both written and deleted: " },
        ["s_update_required_missing"] = new[] { "Archivo obligatorio sin entrada: ", "Required file not listed: " },
        ["s_update_error_generic"] = new[] { "Error de actualización. ", "Update error. " },
        ["s_update_error_range"] = new[] { ": la copia del servidor es más corta.", ": the server copy is shorter." },
        ["s_update_unsafe_path_hint"] = new[] { " (la ruta sale de la carpeta del juego o cruza un enlace)", " (the path leaves the game folder or crosses a link)" },
        ["s_file_download_failed"] = new[] { "No se pudo descargar {0}", "Could not download {0}" },
        ["s_file_resume_short"] = new[] { "El archivo parcial cambió al reanudar: ", "The partial file changed while resuming: " },
        ["game_closed"] = new[] { "El juego se cerró al iniciar (código {0}).", "The game closed on start (code {0})." },
        ["crash_saved"] = new[] { "El juego se cerró al iniciar. Informe guardado en:\n{0}", "The game closed on start. Report saved at:\n{0}" },
        ["F_TAG_NEW"] = new[] { "NUEVO", "NEW" },
        ["F_TAG_MAIN"] = new[] { "MANTENIMIENTO", "MAINTENANCE" },
        ["F_TAG_UPD"] = new[] { "ACTUALIZACIÓN", "UPDATE" },
        ["Permisos de administrador"] = new[] { "Permisos de administrador", "Administrator rights" },
        ["La lanzadora se ejecuta con permisos de administrador."] = new[] { "La lanzadora se ejecuta con permisos de administrador.", "The launcher is running with administrator rights." },
        ["No se puede reiniciar como administrador automáticamente."] = new[] { "No se puede reiniciar como administrador automáticamente.", "Cannot restart as administrator automatically." },
        ["d3d8.dll encontrado."] = new[] { "d3d8.dll encontrado.", "d3d8.dll found." },
        ["Falta d3d8.dll."] = new[] { "Falta d3d8.dll.", "d3d8.dll is missing." },
        ["Instalar"] = new[] { "Instalar", "Install" },
        ["d3d8to9.dll encontrado en este Windows."] = new[] { "d3d8to9.dll encontrado en este Windows.", "d3d8to9.dll found on this Windows." },
        ["Falta d3d8to9.dll."] = new[] { "Falta d3d8to9.dll.", "d3d8to9.dll is missing." },
        ["Falta la instalación del runtime d3dx9."] = new[] { "Falta la instalación del runtime d3dx9.", "The d3dx9 runtime is not installed." },
        ["Bibliotecas instaladas."] = new[] { "Bibliotecas instaladas.", "Libraries installed." },
        ["Instalado."] = new[] { "Instalado.", "Installed." },
        ["No se detecta la instalación del runtime."] = new[] { "No se detecta la instalación del runtime.", "The runtime installation was not detected." },
        ["Espacio en disco"] = new[] { "Espacio en disco", "Disk space" },
        ["{0} MB libres en {1}."] = new[] { "{0} MB libres en {1}.", "{0} MB free on {1}." },
        ["Solo {0} MB libres en {1}."] = new[] { "Solo {0} MB libres en {1}.", "Only {0} MB free on {1}." },
        ["Corregir"] = new[] { "Corregir", "Fix" },
        ["Archivo requerido"] = new[] { "Archivo requerido", "Required file" },
        ["Encontrado."] = new[] { "Encontrado.", "Found." },
        ["No encontrado."] = new[] { "No encontrado.", "Not found." },
        ["Respuesta del servidor de lista sin formato"] = new[] { "Respuesta del servidor de lista sin formato", "Server list response has no valid format" },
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

    // Update texts, one member per key so callers can name the key with nameof.
    public static string s_update_base_bad => T(nameof(s_update_base_bad));
    public static string s_update_checking => T(nameof(s_update_checking));
    public static string s_update_scan => T(nameof(s_update_scan));
    public static string s_update_downloading => T(nameof(s_update_downloading));
    public static string s_update_up_to_date => T(nameof(s_update_up_to_date));
    public static string s_update_finished => T(nameof(s_update_finished));
    public static string s_update_unreachable => T(nameof(s_update_unreachable));
    public static string s_update_sig_bad => T(nameof(s_update_sig_bad));
    public static string s_update_manifest_bad => T(nameof(s_update_manifest_bad));
    public static string s_update_format_old => T(nameof(s_update_format_old));
    public static string s_update_format_detail => T(nameof(s_update_format_detail));
    public static string s_update_version_detail_prefix => T(nameof(s_update_version_detail_prefix));
    public static string s_update_version_detail_mid => T(nameof(s_update_version_detail_mid));
    public static string s_update_partial_prefix => T(nameof(s_update_partial_prefix));
    public static string s_update_partial_suffix => T(nameof(s_update_partial_suffix));
    public static string s_update_invalid_path => T(nameof(s_update_invalid_path));
    public static string s_update_duplicate_path => T(nameof(s_update_duplicate_path));
    public static string s_update_unsafe_local => T(nameof(s_update_unsafe_local));
    public static string s_update_invalid_delete => T(nameof(s_update_invalid_delete));
    public static string s_update_conflict => T(nameof(s_update_conflict));
    public static string s_update_required_missing => T(nameof(s_update_required_missing));
    public static string s_update_error_generic => T(nameof(s_update_error_generic));
    public static string s_update_error_range => T(nameof(s_update_error_range));
    public static string s_update_unsafe_path_hint => T(nameof(s_update_unsafe_path_hint));
    public static string s_file_download_failed => T(nameof(s_file_download_failed));
    public static string s_file_resume_short => T(nameof(s_file_resume_short));
}
