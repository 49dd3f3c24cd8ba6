/*
 * Builds a LauncherConfig from config.ini in the executable folder through Load, which reads
 * [Server], [Sys] and [Media] keys with defaults, makes patch URLs end in "/", and assembles the
 * ordered mirror list. The IniText that Load read stays in the instance, so each Save method
 * updates one field in memory, writes that key back and saves the whole file. GameExeFor and
 * WorkingDirFor rewrite client paths to the folder that matches the chosen DirectX. PcLanguageUrl,
 * CrashUrl and Resolve derive URLs and absolute paths from the loaded values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelviRio.ClientFiles;

namespace VelraDex
{
    // Launcher configuration. Loads config.ini from the executable folder;
    // missing values fall back to defaults.
    public class LauncherConfig
    {
        public string BaseDir;
        /// <summary>
        /// After Load this always equals UpdateUrls[0] and ends with "/".
        /// </summary>
        public string UpdateUrl;           // patch folder (primary)
        /// <summary>
        /// Never empty after Load, because DefaultUpdateUrl is added when every configured entry is
        /// dropped.
        /// </summary>
        public string[] UpdateUrls;        // prioritized mirror list (failover)
        public int DownloadThreads;
        public int DownloadKBps;        // 0 = unlimited
        public string ServerIP;
        /// <summary>
        /// Load's default is 9961.
        /// </summary>
        public int LoginPort;
        public int GamePort;

        // Game client to launch and how to start it.
        public string GameExe;                 // relative to BaseDir
        public string GameArgs;
        public string WorkingDir;              // relative to BaseDir; "" = BaseDir
        public string SettingsIni;
        public bool CloseOnPlay;

        public string Facebook;
        public string Discord;
        public string Website;
        public string ThemeName;
        public string Language;
        public string LanguageUrl;             // explicit language file URL, or "off"
        public string ServerListFile;

        // Last-selected game server (display name).
        public string SelectedServer;
        /// <summary>
        /// Load keeps this at 8 or 9: a configured 8 stays 8 and any other number becomes 9. With
        /// no setting, a GameExe containing "262" defaults to 8 and anything else defaults to 9.
        /// </summary>
        public int DirectX;                    // 8 or 9

        // System check (hardware/OS/disk + runtimes).
        public bool SysCheckEnabled;
        public bool SysCheckBlockOnFail;       // true = stop Play if the check fails
        /// <summary>
        /// Load's default is 500.
        /// </summary>
        public long MinFreeDiskMB;
        public bool CheckDirectX;
        public bool CheckVCRuntime;
        public string VCRedistUrl;
        public string DirectXUrl;
        /// <summary>
        /// Null, not an empty array, when no names are configured (see ParseList).
        /// </summary>
        public string[] RequiredFiles;

        // Crash reporting.
        public bool CrashReporting;
        public bool CrashUpload;
        public string CrashUploadUrl;
        /// <summary>
        /// Load's default is 15, and Load raises any value below 1 to 1.
        /// </summary>
        public int CrashWatchSeconds;

        /// <summary>
        /// Fallback mirror used when no configured URL survives filtering. It already ends with
        /// "/", like every other list entry.
        /// </summary>
        public const string DefaultUpdateUrl = "https://patch.game.example/";

        /// <summary>
        /// Set only by Load to the IniText it read, so the Save methods write back to the same
        /// config.ini.
        /// </summary>
        private IniText _ini;

        public static LauncherConfig Load()
        {
            string dir = App.ExeDir;
            IniText ini = new IniText(Path.Combine(dir, "config.ini"));

            LauncherConfig c = new LauncherConfig();
            c._ini = ini;
            c.BaseDir = dir;
            c.UpdateUrl = ini.Get("Server", "PatchUrl", "");
            // Only a non-empty URL gets the slash, so an empty PatchUrl stays empty and is left
            // out of the mirror list below.
            if (c.UpdateUrl.Length > 0 && !c.UpdateUrl.EndsWith("/"))
                c.UpdateUrl += "/";
            c.ServerIP = ini.Get("Server", "ServerIP", "");
            c.LoginPort = ini.GetInt("Server", "LoginPort", 9961);
            c.GamePort = ini.GetInt("Server", "GamePort", 0);

            c.GameExe = ini.Get("Server", "GameExe", "");
            c.GameArgs = ini.Get("Server", "GameArgs", "");
            // The default is the same \x9 folder segment that SelectDir swaps, so with DirectX 8
            // WorkingDirFor turns it into \x8.
            c.WorkingDir = ini.Get("Server", "WorkingDir", "\\x9");

            c.SettingsIni = ini.Get("Server", "SettingsIni", "");
            // Any value other than "0", including "false", counts as on.
            c.CloseOnPlay = ini.Get("Server", "CloseOnPlay", "1") != "0";

            c.Facebook = ini.Get("Server", "Facebook", "");
            c.Discord = ini.Get("Server", "Discord", "");
            c.Website = ini.Get("Server", "Website", "");

            c.ThemeName = ini.Get("Server", "ThemeName", AppBrand.DefaultThemeName);
            c.Language = ini.Get("Server", "Language", "");
            // Trimmed so that "off" surrounded by spaces still matches the check in PcLanguageUrl.
            c.LanguageUrl = ini.Get("Server", "LanguageUrl", "").Trim();

            c.ServerListFile = ini.Get("Server", "ServerListFile", "");
            c.SelectedServer = ini.Get("Server", "SelectedServer", "");

            // Explicit DirectX setting, else inferred from which client GameExe points at.
            c.DirectX = ini.GetInt("Server", "DirectX", c.GameExe.IndexOf("262", StringComparison.OrdinalIgnoreCase) >= 0 ? 8 : 9) == 8 ? 8 : 9;

            // Prioritized patch-mirror list: primary UpdateUrl first, then any
            // Mirror1..Mirror8 (deduped, trailing "/"). Entries rejected by the
            // update policy are dropped; if none remain, the default is used.
            List<string> mirrors = new List<string>();
            // Example: PatchUrl "p" became "p/" above. Mirror1 "p" is also normalized to "p/" and
            // skipped as a duplicate, while Mirror2 "q" is added as "q/".
            if (c.UpdateUrl.Length > 0) mirrors.Add(c.UpdateUrl);
            for (int k = 1; k <= 8; k++)
            {
                string m = ini.Get("Server", "Mirror" + k, "").Trim();
                if (m.Length == 0) continue;
                if (!m.EndsWith("/")) m += "/";
                // List.Contains compares exactly and case-sensitively, so two URLs that differ
                // only in case are both kept.
                if (!mirrors.Contains(m)) mirrors.Add(m);
            }
            // Filtering runs after deduplication and keeps priority order. Any entry for which
            // UpdatePolicy.UrlAllowed returns false is removed, the primary included.
            mirrors.RemoveAll(a => !UpdatePolicy.UrlAllowed(a));
            if (mirrors.Count == 0) mirrors.Add(DefaultUpdateUrl);
            // If the primary was rejected, the first allowed mirror becomes UpdateUrl.
            c.UpdateUrl = mirrors[0];
            c.UpdateUrls = mirrors.ToArray();

            c.DownloadThreads = ini.GetInt("Server", "Threads", 3);
            c.DownloadKBps = ini.GetInt("Server", "SpeedLimitKBps", 0);

            c.SysCheckEnabled = ini.Get("Sys", "Enabled", "1") != "0";
            // Unlike the neighbouring flags, only the exact value "1" turns this on, and the
            // default is off.
            c.SysCheckBlockOnFail = ini.Get("Sys", "BlockOnFail", "0") == "1";
            c.MinFreeDiskMB = ini.GetInt("Sys", "MinFreeDiskMB", 500);
            c.CheckDirectX = ini.Get("Sys", "CheckDirectX", "1") != "0";
            c.CheckVCRuntime = ini.Get("Sys", "CheckVCRuntime", "1") != "0";
            c.VCRedistUrl = ini.Get("Sys", "VCRedistUrl", "");
            c.DirectXUrl = ini.Get("Sys", "DirectXUrl", "");
            c.RequiredFiles = ParseList(ini.Get("Sys", "RequiredFiles", ""));

            c.CrashReporting = ini.Get("Sys", "CrashEnabled", "1") != "0";
            c.CrashUpload = ini.Get("Sys", "AutoUpload", "1") != "0";
            c.CrashUploadUrl = ini.Get("Sys", "UploadUrl", "").Trim();
            c.CrashWatchSeconds = ini.GetInt("Sys", "WatchSeconds", 15);
            // Keeps the crash watch window at least one second long.
            if (c.CrashWatchSeconds < 1) c.CrashWatchSeconds = 1;

            // Background music: the player's own saved volume / mute choice.
            c.MusicUserVolume = ParseIntDefault(ini.Get("Media", "MusicVolume", ""), -1);
            // Values above 100 become 100. Missing or unparsable text stays -1, which means no
            // saved volume.
            if (c.MusicUserVolume > 100) c.MusicUserVolume = 100;
            string muteRaw = ini.Get("Media", "MusicMute", "").Trim().ToLowerInvariant();
            // Empty gives -1 (unset). "1", "true", "yes" or "on", in any case, give 1. Any other
            // text, such as "no", gives 0.
            c.MusicUserMuted = muteRaw.Length == 0 ? -1
                : (muteRaw == "1" || muteRaw == "true" || muteRaw == "yes" || muteRaw == "on") ? 1 : 0;

            return c;
        }

        /// <summary>
        /// Trims before parsing: " 40 " gives 40, and "abc" gives def.
        /// </summary>
        private static int ParseIntDefault(string s, int def)
        {
            int v;
            if (!int.TryParse(s.Trim(), out v)) return def;
            return v;
        }

        // Persist the music volume back to config.ini [Media] MusicVolume (0..100), clamped.
        public void SaveMusicVolume(int volume0to100) { MusicUserVolume = volume0to100 < 0 ? 0 : (volume0to100 > 100 ? 100 : volume0to100); try { _ini.Set("Media", "MusicVolume", MusicUserVolume.ToString()); _ini.Save(); } catch { } }

        // Persist the music mute flag back to config.ini [Media] MusicMute ("1"/"0").
        public void SaveMusicMuted(bool muted) { MusicUserMuted = muted ? 1 : 0; try { _ini.Set("Media", "MusicMute", muted ? "1" : "0"); _ini.Save(); } catch { } }

        // The player's last saved music volume / mute. -1 = unset.
        public int MusicUserVolume = -1;
        /// <summary>
        /// 1 means muted and 0 means unmuted.
        /// </summary>
        public int MusicUserMuted = -1;

        /// <summary>
        /// Splits on commas and semicolons and drops blank pieces, so "a.dll; ;b.dll" gives
        /// ["a.dll", "b.dll"].
        /// </summary>
        private static string[] ParseList(string v)
        {
            if (string.IsNullOrWhiteSpace(v)) return null;
            string[] parts = v.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list = new List<string>();
            foreach (string p in parts)
            {
                string t = p.Trim();
                if (t.Length > 0) list.Add(t);
            }
            // Returns null rather than an empty array when nothing usable remains.
            return list.Count == 0 ? null : list.ToArray();
        }

        // Path of the game executable, resolved against the active DirectX (8 or 9).
        public string GameExeFor()
        {
            return SelectDir(GameExe);
        }

        // WorkingDir for that same client.
        public string WorkingDirFor()
        {
            return SelectDir(WorkingDir);
        }

        // Swap the client folder for the one matching the active DirectX
        // (x9 -> x8 when DirectX==8, x8 -> x9 when ==9). A path that already
        // names the active DirectX passes through unchanged.
        private string SelectDir(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            string want = (DirectX == 8) ? "\\x8" : "\\x9";
            string drop = (DirectX == 8) ? "\\x9" : "\\x8";
            // Matching is case-insensitive and only the first occurrence is replaced. With DirectX
            // 8, "bin\x9\game.exe" becomes "bin\x8\game.exe".
            int i = s.IndexOf(drop, StringComparison.OrdinalIgnoreCase);
            if (i >= 0) return s.Substring(0, i) + want + s.Substring(i + drop.Length);
            return s;
        }

        // DirectX 8 or 9. Persists the choice.
        public void SaveDirectX(int dx)
        {
            // Any value but 8 is stored as 9, the same rule Load applies.
            DirectX = dx == 8 ? 8 : 9;
            // Memory is updated before the write, so the choice holds for this session even if
            // saving throws and the exception is swallowed. The other Save methods follow the same
            // pattern.
            try { _ini.Set("Server", "DirectX", DirectX.ToString()); _ini.Save(); }
            catch { }
        }

        public void SaveCloseOnPlay(bool value)
        {
            CloseOnPlay = value;
            try { _ini.Set("Server", "CloseOnPlay", value ? "1" : "0"); _ini.Save(); }
            catch { }
        }

        public void SaveLanguage(string code)
        {
            Language = code;
            try { _ini.Set("Server", "Language", code); _ini.Save(); }
            catch { }
        }

        public void SaveSysCheckEnabled(bool value) { SysCheckEnabled = value; try { _ini.Set("Sys","Enabled",value?"1":"0"); _ini.Save(); } catch { } }

        /// <summary>
        /// A null name stays null in memory but is written as an empty value.
        /// </summary>
        public void SaveSelectedServer(string name) { SelectedServer = name; try { _ini.Set("Server", "SelectedServer", name ?? ""); _ini.Save(); } catch { } }

        // Language file URL: "off" disables it, an explicit LanguageUrl wins,
        // otherwise it is derived from the server IP. Empty when none applies.
        public string PcLanguageUrl()
        {
            // "off" is checked first because it is non-empty and would otherwise be returned as a
            // URL by the next check.
            if (string.Equals(LanguageUrl, "off", StringComparison.OrdinalIgnoreCase)) return "";
            if (!string.IsNullOrEmpty(LanguageUrl)) return LanguageUrl;
            if (!string.IsNullOrWhiteSpace(ServerIP)) return "http://" + ServerIP.Trim() + "/public/language/";
            return "";
        }

        // Crash-report URL: empty when uploading is off; otherwise the configured
        // CrashUploadUrl, or the patch server root + the upload handler path.
        public string CrashUrl()
        {
            // The upload switch wins over any configured URL.
            if (!CrashUpload) return "";
            if (!string.IsNullOrEmpty(CrashUploadUrl)) return CrashUploadUrl;
            if (string.IsNullOrEmpty(UpdateUrl)) return "";
            // UpdateUrl ends with "/" after Load, so the handler path lands directly under the
            // first allowed mirror.
            return UpdateUrl + "ConsoleCrashController.ashx";
        }

        public string Resolve(string relative)
        {
            // A null or empty path means BaseDir itself.
            if (string.IsNullOrEmpty(relative)) return BaseDir;
            if (Path.IsPathRooted(relative)) return relative;
            // GetFullPath collapses "." and ".." segments, so "..\x" resolves to x in BaseDir's
            // parent folder.
            return Path.GetFullPath(Path.Combine(BaseDir, relative));
        }
    }
}
