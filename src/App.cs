/*
 * Starts the launcher. Main loads config.ini, sets the language, sends unhandled exceptions to the
 * crash report and shows one window built in code: the themed header, a status text, the server
 * names and the Play button. When the window has loaded it runs the system check, the update and
 * the server list in the background, and enables Play once the update succeeded. Play checks,
 * starts the game and watches it; it touches no WPF type, so it also runs where WPF is absent.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VelraDex;

/// <summary>Arranque de la lanzadora.</summary>
public static class App
{
    /// <summary>Folder of the executable; config.ini, the feed cache and crash reports live here.</summary>
    public static string ExeDir { get; set; } = AppContext.BaseDirectory;

    /// <summary>The settings Main loaded; null until then.</summary>
    public static LauncherConfig Config { get; set; }

    [STAThread]
    public static void Main()
    {
        Config = LauncherConfig.Load();
        Lang.Set(Config.Language);
        if (Config.CrashReporting)
            AppDomain.CurrentDomain.UnhandledException += (_, e) => CrashReport.WriteLauncherCrash(e.ExceptionObject as Exception);
        var app = new Application();
        app.Run(BuildWindow(app));
    }

    /// <summary>
    /// The one window: header, status, server names and Play, with the background work started
    /// on Loaded and Play on click.
    /// </summary>
    private static Window BuildWindow(Application app)
    {
        var theme = Theme.Load(ExeDir, Config.ThemeName);
        theme.ApplyResources(app.Resources);
        var header = new Grid { Height = 170, HorizontalAlignment = HorizontalAlignment.Center };
        Color light = theme.Col("header", "gold_light", "#fff1b8"), gold = theme.Col("header", "gold", "#d4a640");
        Color dark = theme.Col("header", "gold_dark", "#7a5418"), disc = theme.Col("header", "disc", "#3a2a1c");
        var font = theme.Font("header", "font", "Georgia");
        var logo = theme.Image("header", "logo", "");
        if (logo != null)
            Emblem.BuildImage(header, logo, theme.Num("header", "logo_width", 300), theme.Num("header", "logo_offset", 0),
                theme.Text("header", "ribbon", ""), font, light, gold, dark, disc);
        else
            Emblem.Build(header, theme.Text("header", "title", ""), theme.Text("header", "sub", ""), null,
                font, theme.Font("header", "sub_font", "Segoe UI"), light, gold, dark, disc);

        var status = new TextBlock { Margin = new Thickness(12), TextWrapping = TextWrapping.Wrap, Foreground = (Brush)app.Resources["LogFgBrush"] };
        var servers = new ListBox { Margin = new Thickness(12, 0, 12, 0), MaxHeight = 140 };
        var play = new Button { Content = Lang.T("btn_playnow"), Margin = new Thickness(12), Padding = new Thickness(24, 8, 24, 8), IsEnabled = false };
        var panel = new StackPanel();
        panel.Children.Add(header);
        panel.Children.Add(status);
        panel.Children.Add(servers);
        panel.Children.Add(play);
        var window = new Window
        {
            Title = Lang.T("m_titulo"), Width = 520, SizeToContent = SizeToContent.Height,
            Background = (Brush)app.Resources["LogBgBrush"], Content = panel,
        };

        SystemCheckResult? check = null;
        window.Loaded += async (_, _) =>
        {
            if (Config.SysCheckEnabled) check = await Task.Run(() => SystemCheck.Run(Config));
            var progress = new Progress<UpdateProgress>(p => status.Text = p.FileName == null ? p.State : p.State + " " + p.FileName);
            UpdateResult result;
            try
            {
                result = await Task.Run(() => new Updater(Config.UpdateUrls, Config.BaseDir, Config.DownloadThreads, Config.DownloadKBps).Run(progress, CancellationToken.None));
            }
            catch (Exception ex) { result = new UpdateResult { Error = ex.Message }; }
            if (result.Error != null) status.Text = result.Error;
            play.IsEnabled = result.Error == null;
            if (string.IsNullOrEmpty(Config.ServerListFile)) return;
            try
            {
                var list = await Task.Run(() => ServerListClient.Fetch(Config.UpdateUrl + Config.ServerListFile));
                foreach (var entry in ServerListClient.ToGuardEntries(list, Config.SelectedServer, Config.ServerIP, Config.LoginPort))
                    servers.Items.Add(entry.DisplayName);
            }
            catch (Exception ex) { status.Text += "\n" + ex.Message; }
        };
        play.Click += async (_, _) =>
        {
            play.IsEnabled = false;
            string? report = null;
            var message = await Task.Run(() => Play(check, out report));
            if (message == null && Config.CloseOnPlay) { window.Close(); return; }
            status.Text = message ?? "";
            if (report != null) CrashReport.OpenFolder(report);
            play.IsEnabled = true;
        };
        return window;
    }

    /// <summary>
    /// Starts the game unless BlockOnFail stops it on a failed check, and watches it for
    /// CrashWatchSeconds. Returns the text to show, or null when the game still runs after the
    /// watch. report is the crash report written for an early exit, or null.
    /// </summary>
    public static string? Play(SystemCheckResult? check, out string? report)
    {
        report = null;
        if (Config.SysCheckBlockOnFail && check != null && check.HasFail)
            return SystemCheck.Summary(check, true);
        Process game;
        try
        {
            var start = new ProcessStartInfo(Config.Resolve(Config.GameExeFor()), Config.GameArgs)
            {
                WorkingDirectory = Config.Resolve(Config.WorkingDirFor()),
                UseShellExecute = false,
            };
            game = Process.Start(start)!;
        }
        catch { return Lang.T("launch_error"); }
        var clock = Stopwatch.StartNew();
        using (game)
        {
            if (!game.WaitForExit(Config.CrashWatchSeconds * 1000)) return null;
            if (!Config.CrashReporting) return Lang.T("game_closed", game.ExitCode);
            report = CrashReport.WriteGameCrash(Config, check, game.ExitCode, clock.Elapsed.TotalSeconds);
            return Lang.T("crash_saved", report);
        }
    }
}
