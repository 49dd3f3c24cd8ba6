/*
 * Reads one theme's launcher.ini and turns its values into WPF colours, brushes, images, fonts,
 * numbers, flags and localized texts. Load picks the theme folder and creates the IniText that
 * every getter reads through. Each getter takes a section, a key and a default for missing or
 * unusable values. ApplyResources gathers colours and fonts into named frozen brushes and font
 * families in a resource dictionary.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PelviRio.ClientFiles;

namespace VelraDex
{
    /// <summary>
    /// Tema de la lanzadora: lee launcher.ini del directorio del tema y
    /// expone colores, textos, imágenes y fuentes.
    /// </summary>
    public class Theme
    {
        public string Dir { get; private set; }
        /// <summary>
        /// Set only in Load, so the getters need a Theme obtained from Load.
        /// </summary>
        private IniText ini;

        public static Theme Load(string baseDir, string themeName)
        {
            string dir;
            if (string.IsNullOrWhiteSpace(themeName))
                themeName = AppBrand.DefaultThemeName;

            dir = Path.Combine(baseDir, AppBrand.ThemeFolderName, themeName);
            // A missing theme folder falls back to the default theme folder, which itself is not
            // checked for existence.
            if (!Directory.Exists(dir))
                dir = Path.Combine(baseDir, AppBrand.ThemeFolderName, AppBrand.DefaultThemeName);
            return new Theme { Dir = dir, ini = new IniText(Path.Combine(dir, "launcher.ini")) };
        }

        public string Str(string section, string key, string def)
        {
            return ini.Get(section, key, def);
        }

        /// <summary>
        /// Texto localizado: en español se busca key+"_es"; en otro idioma,
        /// key. Si no existe, def.
        /// </summary>
        public string Text(string section, string key, string def)
        {
            // In Spanish only key_es is looked up, with no fallback to the bare key, so a theme
            // without _es keys shows def in Spanish.
            string v = ini.Get(section, key + (Lang.IsSpanish ? "_es" : ""), null);
            return v ?? def;
        }

        public double Num(string section, string key, double def)
        {
            string s = ini.Get(section, key, "");
            double d;
            // Parsed with the invariant culture, so "1.5" reads as 1.5 whatever the user's locale;
            // an empty or unparsable value gives def.
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : def;
        }

        public bool Bool(string section, string key, bool def)
        {
            // The default goes in as "1" or "0", so a missing key yields def; a present value
            // counts as true only for 1, true, yes or on in any letter case.
            string s = ini.Get(section, key, def ? "1" : "0").Trim().ToLowerInvariant();
            return s == "1" || s == "true" || s == "yes" || s == "on";
        }

        public Color Col(string section, string key, string def)
        {
            // The default string is parsed first, with white as its own fallback, and then serves
            // as the fallback for the theme's value.
            return ParseColor(ini.Get(section, key, def), ParseColor(def, Colors.White));
        }

        public static Color ParseColor(string s, Color fallback)
        {
            try
            {
                // Accepts colour names and hex forms such as #34343c; a null string throws at Trim
                // and, like any parse error, yields the fallback.
                return ColorConverter.ConvertFromString(s.Trim()) is Color color ? color : fallback;
            }
            catch { return fallback; }
        }

        /// <summary>
        /// Ruta de un archivo del tema referenciado por clave; si es relativa,
        /// es relativa al directorio del tema. Null si no existe.
        /// </summary>
        public string FilePath(string section, string key, string def)
        {
            string v = ini.Get(section, key, def);
            if (string.IsNullOrWhiteSpace(v)) return null;
            // Relative paths resolve against the theme folder; a blank value or a file that does
            // not exist gives null.
            string abs = Path.IsPathRooted(v) ? v : Path.GetFullPath(Path.Combine(Dir, v));
            return File.Exists(abs) ? abs : null;
        }

        /// <summary>Imagen del tema, cargada en memoria.</summary>
        public ImageSource Image(string section, string key, string def)
        {
            string p = FilePath(section, key, def);
            return p == null ? null : LoadImage(p, 0);
        }

        /// <summary>
        /// Carga un mapa de bits en memoria desde un archivo (de cualquier
        /// directorio). decodeWidth &gt; 0 lo decodifica a ese ancho en
        /// píxeles.
        /// </summary>
        public static BitmapImage LoadImage(string path, int decodeWidth)
        {
            try
            {
                // Reading all bytes first closes the file before decoding, so the bitmap does not
                // keep the file open.
                byte[] bytes = File.ReadAllBytes(path);
                var bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = new MemoryStream(bytes);
                // OnLoad decodes during EndInit, and Freeze then makes the image read-only and
                // usable from other threads; any read or decode error returns null.
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                if (decodeWidth > 0) bmp.DecodePixelWidth = decodeWidth;
                bmp.EndInit();
                bmp.Freeze();
                return bmp;
            }
            catch { return null; }
        }

        /// <summary>
        /// Fuente del tema. Acepta «ruta#familia» para fuentes incluidas en
        /// el tema (ruta relativa al directorio del tema); si el archivo no
        /// existe, la familia se usa como fuente del sistema.
        /// </summary>
        public FontFamily Font(string section, string key, string def)
        {
            string v = ini.Get(section, key, def);
            if (string.IsNullOrWhiteSpace(v)) v = def;
            int hash = v.IndexOf('#');
            // hash > 0 requires text before the '#'; a value that starts with '#' or has none is
            // used whole as a family name.
            if (hash > 0)
            {
                // Example: "fonts/a.ttf#My Font" gives rel "fonts/a.ttf" and fam "My Font", and
                // the file is looked up relative to the theme folder.
                string rel = v.Substring(0, hash).Trim();
                string fam = v.Substring(hash + 1).Trim();
                string abs = Path.GetFullPath(Path.Combine(Dir, rel));
                if (File.Exists(abs))
                {
                    string folder = Path.GetDirectoryName(abs).Replace('\\', '/') + "/";
                    // The "./#" family is looked up among the font files in the folder's file
                    // URI, and Segoe UI follows as the fallback, as in the other two returns.
                    return new FontFamily(new Uri(folder), "./#" + fam + ", Segoe UI");
                }
                return new FontFamily(fam + ", Segoe UI");   // la familia sin ruta queda como fuente del sistema
            }
            return new FontFamily(v + ", Segoe UI");
        }

        /// <summary>Aplica los colores y las fuentes como recursos de ventana.</summary>
        public void ApplyResources(ResourceDictionary res)
        {
            Color c1 = Col("app", "ring_c1", "#34343c");
            Color c2 = Col("app", "ring_c2", "#191719");
            Color c3 = Col("app", "ring_c3", "#9b9b9b");

            // Vertical gradient that starts and ends on c1 and passes through c2 and c3; the wire
            // brush below runs diagonally and ends on c3.
            var ring = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 1) };
            ring.GradientStops.Add(new GradientStop(c1, 0));
            ring.GradientStops.Add(new GradientStop(c2, 0.45));
            ring.GradientStops.Add(new GradientStop(c3, 0.75));
            ring.GradientStops.Add(new GradientStop(c1, 1));
            // Frozen so the shared resource is read-only and usable from any thread.
            ring.Freeze();
            res["RingBrush"] = ring;
            var wire = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 1) };
            wire.GradientStops.Add(new GradientStop(c1, 0));
            wire.GradientStops.Add(new GradientStop(c3, 0.35));
            wire.GradientStops.Add(new GradientStop(c2, 0.65));
            wire.GradientStops.Add(new GradientStop(c3, 1));
            wire.Freeze();
            res["WireBrush"] = wire;
            res["AccentBrush"] = SolidOf(c2);
            // Same colour as the accent with alpha 112 of 255, about 44% opacity.
            res["AccentSoftBrush"] = SolidOf(Color.FromArgb(112, c2.R, c2.G, c2.B));
            res["InkBrush"] = SolidOf(Col("app", "ink", "#191719"));
            res["PillInkBrush"] = SolidOf(Col("app", "pill_ink", "#191719"));
            res["DimBrush"] = SolidOf(Col("app", "dim", "#5a5a5a"));
            res["LogBgBrush"] = SolidOf(Col("app", "log_bg", "#0e0e0e"));
            res["LogFgBrush"] = SolidOf(Col("app", "log_fg", "#d6d6d6"));
            res["LogErrBrush"] = SolidOf(Col("app", "log_err", "#e07b7b"));
            res["PillBandHeadBrush"] = GradientOf(Col("app", "pill_band_head", "#ffffff"));
            res["PillBandTailBrush"] = GradientOf(Col("app", "pill_band_tail", "#9a9a9a"));
            res["PillFillBrush"] = SolidOf(Col("app", "pill_fill", "#1b1b1d"));
            res["PillBorderBrush"] = SolidOf(Col("app", "pill_border", "#bfbfbf"));
            res["PillDarkBrush"] = SolidOf(Col("app", "pill_dark", "#141416"));
            res["PillGhostBrush"] = SolidOf(Col("app", "pill_ghost", "#8c8c8c"));
            res["JoinTopBrush"] = SolidOf(Col("app", "join_top", "#222225"));
            res["JoinBotBrush"] = SolidOf(Col("app", "join_bot", "#0f0f11"));
            res["ServersTopBrush"] = SolidOf(Col("app", "servers_top", "#2a2a2d"));
            res["ServersBotBrush"] = SolidOf(Col("app", "servers_bot", "#171719"));

            // fuentes
            res["NameBigFont"] = Font("fonts", "name_big", "Consolas");
            res["PixelFont"] = Font("fonts", "pixel", "Consolas");
            res["NameBreadFont"] = Font("fonts", "name_bread", "Segoe UI");
        }

        private static SolidColorBrush SolidOf(Color c)
        {
            var b = new SolidColorBrush(c);
            b.Freeze();
            return b;
        }

        /// <summary>Degradado horizontal de oscuro a claro a partir de un color.</summary>
        private static LinearGradientBrush GradientOf(Color c)
        {
            // Left to right: darkened by 45%, darkened by 15% at the middle, lightened by 28%; for
            // #ffffff the channels run 140, 216, 255.
            var b = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };
            b.GradientStops.Add(new GradientStop(Darken(c, 0.45), 0));
            b.GradientStops.Add(new GradientStop(Darken(c, 0.15), 0.5));
            b.GradientStops.Add(new GradientStop(Lighten(c, 0.28), 1));
            b.Freeze();
            return b;
        }

        public static Color Lighten(Color c, double k)
        {
            // Moves each channel the fraction k toward 255 and truncates: 154 with k = 0.28 gives
            // 154 + 101 × 0.28 = 182.28, so 182. Alpha is kept.
            return Color.FromArgb(c.A,
                (byte)(c.R + (255 - c.R) * k), (byte)(c.G + (255 - c.G) * k), (byte)(c.B + (255 - c.B) * k));
        }

        public static Color Darken(Color c, double k)
        {
            // Scales each channel by 1 − k and truncates: 154 with k = 0.45 gives 84.7, so 84.
            // Alpha is kept.
            return Color.FromArgb(c.A,
                (byte)(c.R * (1 - k)), (byte)(c.G * (1 - k)), (byte)(c.B * (1 - k)));
        }
    }
}
