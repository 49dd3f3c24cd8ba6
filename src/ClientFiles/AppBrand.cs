/*
 * Names the launcher's brand values that the client-file code shares: the User-Agent sent with
 * every request, the anti-cache query prefix for the server list, and the theme folder names that
 * Theme.Load and LauncherConfig.Load fall back to.
 */
namespace PelviRio.ClientFiles
{
    /// <summary>Valores de marca de la lanzadora.</summary>
    public static class AppBrand
    {
        /// <summary>
        /// "VelraDex/" and the assembly version in three parts, such as "VelraDex/1.0.0"; the one
        /// User-Agent of the server list, the updater and the crash upload.
        /// </summary>
        public static readonly string UserAgent = "VelraDex/" + typeof(AppBrand).Assembly.GetName().Version!.ToString(3);

        /// <summary>
        /// Query prefix that ServerListClient.Fetch puts before the current ticks, so every fetch
        /// is a distinct URL that no cache on the way can answer.
        /// </summary>
        public const string ServerListParam = "?nocache=";

        /// <summary>Theme used when none is configured or the configured folder is missing.</summary>
        public const string DefaultThemeName = "Default";

        /// <summary>Folder beside the executable that holds one folder per theme.</summary>
        public const string ThemeFolderName = "themes";
    }
}
