/*
 * Draws a fixed-size vector header onto a Canvas and installs it as the only child of the given
 * Grid, clearing whatever was there. Build layers a glow, a doubled star burst, concentric rings,
 * compass diamonds, a ribbon plate and either a supplied image or auto-sized title lettering, with
 * an optional subtitle tab below. BuildImage instead shows a supplied logo scaled to a requested
 * width, with an optional caption ribbon across it. Both use MeasureText geometry for lettering,
 * Place for positioned children and frozen LGrad brushes. Children are added back to front, so
 * later shapes paint over earlier ones.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VelraDex;

/// <summary>
/// Vector heraldic medallion drawn on a <see cref="Canvas"/>: a soft glow, a gold star burst,
/// a ringed disc, a ribbon plate with gradient title lettering, or a supplied logo image.
/// </summary>
public static class Emblem
{
    public static void Build(Grid host, string name, string sub, ImageSource? logoImage,
        FontFamily logoFont, FontFamily subFont, Color goldLight, Color gold, Color goldDark, Color discColor)
    {
        // Clearing first lets repeated calls replace the art rather than stack copies.
        host.Children.Clear();
        // Every circular part below is centred on (150, 78): the 126 disc at (87, 15), the 112
        // beads at (94, 22) and so on.
        var c = new Canvas { Width = 300, Height = 160 };

        // ---- Glow behind the disc: warm orange core fading out. ----
        var nebula = new Ellipse { Width = 280, Height = 170, Opacity = 0.55 };
        nebula.Fill = new RadialGradientBrush(
            new GradientStopCollection
            {
                new(Color.FromArgb(0xB0, 0xFF, 0x80, 0x30), 0.0),
                new(Color.FromArgb(0x40, 0xC0, 0x30, 0x10), 0.5),
                new(Color.FromArgb(0x00, 0x80, 0x10, 0x00), 1.0),
            });
        // At x 10 and y -7 the 280 by 170 ellipse is also centred on (150, 78); it pokes past the
        // canvas edges, which the Canvas does not clip by default.
        Place(c, nebula, 10, -7);

        // ---- Gold star burst with dark outlines. ----
        var gradH = LGrad(goldLight, gold, goldDark, true);
        // Both brushes are frozen, so they are shared across many shapes here and cannot be
        // altered afterwards.
        var gradV = LGrad(goldLight, gold, goldDark, false);
        var outline = new SolidColorBrush(Color.FromRgb(0x2A, 0x10, 0x04));
        // 24 spikes make 48 vertices 7.5 degrees apart; the 0.5 phase turns this star half a step
        // (3.75 degrees) against the core star below, so its points show between the core's
        // points.
        var cross = new Path { Data = StarBurst(150, 78, 24, 65, 73, 0.5), Fill = gradV, Stroke = outline, StrokeThickness = 0.8 };
        c.Children.Add(cross);
        // Radii 62 to 68 keep this darker star inside the 65 to 73 outer one, giving the spikes a
        // dark centre.
        var core = new Path { Data = StarBurst(150, 78, 24, 62, 68, 0.0), Fill = new SolidColorBrush(Darken(goldDark, 0.25)), Stroke = outline, StrokeThickness = 0.6 };
        c.Children.Add(core);

        // ---- Ringed disc. ----
        var disc = new Ellipse { Width = 126, Height = 126, StrokeThickness = 3.5, Stroke = gradH };
        var discFill = new RadialGradientBrush { GradientOrigin = new Point(0.5, 0.35) };
        discFill.GradientStops.Add(new GradientStop(Lighten(discColor, 0.18), 0));
        discFill.GradientStops.Add(new GradientStop(discColor, 0.6));
        discFill.GradientStops.Add(new GradientStop(Darken(discColor, 0.7), 1));
        disc.Fill = discFill;
        Place(c, disc, 87, 15);
        var discEdge = new Ellipse { Width = 126, Height = 126, StrokeThickness = 1, Stroke = outline };
        Place(c, discEdge, 87, 15);
        // Dash and gap lengths are multiples of the 3 px stroke, so the ring becomes short marks
        // about 1 px long with gaps of 4.8 px.
        var beads = new Ellipse
        {
            Width = 112, Height = 112, StrokeThickness = 3, Stroke = gradV,
            StrokeDashArray = new DoubleCollection { 0.35, 1.6 }, Opacity = 0.85
        };
        Place(c, beads, 94, 22);
        var innerRing = new Ellipse { Width = 100, Height = 100, StrokeThickness = 0.9, Stroke = new SolidColorBrush(Color.FromArgb(0xC0, gold.R, gold.G, gold.B)) };
        Place(c, innerRing, 100, 28);
        var centerRing = new Ellipse { Width = 86, Height = 86, StrokeThickness = 0.6, Stroke = new SolidColorBrush(Color.FromArgb(0x70, gold.R, gold.G, gold.B)) };
        Place(c, centerRing, 107, 35);

        // four small diamond stars at the compass points.
        for (int i = 0; i < 4; i++)
        {
            double a = i * Math.PI / 2;
            // Angle 0 points up, so the four stars land at (150, 15), (213, 78), (150, 141) and
            // (87, 78), 63 from the centre.
            double cx = 150 + Math.Sin(a) * 63, cy = 78 - Math.Cos(a) * 63;
            var s = new Path
            {
                Data = Geometry.Parse(string.Format(CultureInfo.InvariantCulture,
                    "M {0},{1} L {2},{3} L {0},{4} L {5},{3} Z", cx, cy - 6, cx + 5, cy, cy + 6, cx - 5)),
                Fill = gradH, Stroke = outline, StrokeThickness = 0.8,
            };
            c.Children.Add(s);
        }

        // gold star inside the glow at the top
        var spark = new Path
        {
            Data = Geometry.Parse("M 150 32 L 159 42 L 157 54 L 167 60 L 157 66 L 159 78 L 150 70 L 141 78 L 143 66 L 133 60 L 143 54 L 141 42 Z"),
            Fill = gradV, Opacity = 0.9
        };
        c.Children.Add(spark);

        // ---- Gold ribbon behind the data plate. ----
        double plateW = 236, plateH = 40, plateX = 150 - plateW / 2, plateY = 66;
        // Hexagon with pointed ends: the top edge runs from 44 to 256 at y 66, the right tip is at
        // (268, 86), the bottom is at y 106 and the left tip is at (32, 86).
        var ribbon = new Path
        {
            Data = Geometry.Parse(string.Format(CultureInfo.InvariantCulture, "M {0},{1} L {2},{1} L {3},{4} L {2},{5} L {0},{5} L {6},{4} Z",
                plateX + 12, plateY, plateX + plateW - 12, plateX + plateW, plateY + plateH / 2, plateY + plateH, plateX)),
            Stroke = gradH, StrokeThickness = 1.6
        };
        var ribbonFill = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 1) };
        ribbonFill.GradientStops.Add(new GradientStop(Lighten(discColor, 0.1), 0));
        ribbonFill.GradientStops.Add(new GradientStop(Darken(discColor, 0.75), 1));
        ribbon.Fill = ribbonFill;
        c.Children.Add(ribbon);
        // Same hexagon inset by 3 vertically and about 5 to 15 horizontally, drawn as a thin inner
        // border.
        var plate = new Path
        {
            Data = Geometry.Parse(string.Format(CultureInfo.InvariantCulture,
                "M {0},{1} L {2},{1} L {3},{4} L {2},{5} L {0},{5} L {6},{4} Z",
                plateX + 15, plateY + 3, plateX + plateW - 15, plateX + plateW - 5, plateY + plateH / 2, plateY + plateH - 3, plateX + 5)),
            Stroke = new SolidColorBrush(Color.FromArgb(0x90, gold.R, gold.G, gold.B)),
            StrokeThickness = 0.7
        };
        c.Children.Add(plate);

        // ---- Title (black-glow gradient lettering) or the maker's logo image. ----
        if (logoImage != null)
        {
            // Uniform stretch fits the image inside a 220 by 46 box at (40, 58) without distorting
            // it, centred over the plate.
            var img = new Image { Source = logoImage, Height = 46, Width = 220, Stretch = Stretch.Uniform };
            Place(c, img, 150 - 110, plateY - 8);
        }
        else
        {
            // A blank name falls back to the launcher title, Lang.T("m_titulo").
            string text = string.IsNullOrWhiteSpace(name) ? Lang.T("m_titulo") : name.Trim();
            double size = 40;
            var ftFit = MeasureText(text, logoFont, size, FontWeights.Bold);
            // The size shrinks in steps of 2 until the text is at most 250 wide, but never below
            // 18 (40, 38 … 18). A very long title can therefore still exceed 250.
            while (ftFit.Width > 250 && size > 18) { size -= 2; ftFit = MeasureText(text, logoFont, size, FontWeights.Bold); }
            // Centres the text at x 150 and on the plate's middle line (y 86), nudged up 2.
            double x = 150 - ftFit.Width / 2, y = plateY + plateH / 2 - ftFit.Height / 2 - 2;
            // One geometry is shared by the shadow, outline and fill paths, so all three outline
            // the same letter shapes.
            var geo = ftFit.BuildGeometry(new Point(x, y));
            // Black drop shadow and dark outline under the lettering.
            var glow = new Path { Data = geo, Fill = new SolidColorBrush(Color.FromArgb(0xC0, 0x00, 0x00, 0x00)) };
            glow.RenderTransform = new TranslateTransform(0, 2.2);
            c.Children.Add(glow);
            // Drawn after the shadow and before the fill, so only the outer half of this 3.2
            // stroke shows around the letters.
            var glowCore = new Path { Data = geo, Stroke = outline, StrokeThickness = 3.2, StrokeLineJoin = PenLineJoin.Round };
            c.Children.Add(glowCore);
            var titleFill = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 1) };
            titleFill.GradientStops.Add(new GradientStop(Lighten(goldLight, 0.5), 0));
            titleFill.GradientStops.Add(new GradientStop(goldLight, 0.3));
            titleFill.GradientStops.Add(new GradientStop(gold, 0.52));
            titleFill.GradientStops.Add(new GradientStop(goldDark, 0.56));
            titleFill.GradientStops.Add(new GradientStop(gold, 0.85));
            titleFill.GradientStops.Add(new GradientStop(goldLight, 1));
            var title = new Path { Data = geo, Fill = titleFill, Stroke = new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xF4, 0xD0)), StrokeThickness = 0.4 };
            c.Children.Add(title);
        }

        // optional subtitle tab
        if (!string.IsNullOrWhiteSpace(sub))
        {
            // Spaced, upper-cased text at 9 pt. The tab is 26 wider than the text and sits 2 below
            // the plate bottom, at y 108 and 15 high.
            var sft = MeasureText(Spaced(sub.Trim().ToUpperInvariant()), subFont, 9, FontWeights.Bold);
            double pw = sft.Width + 26, px = 150 - pw / 2, py = plateY + plateH + 2, ph = 15;
            // Trapezoid whose bottom corners are pulled in by 8, centred at x 150.
            var pill = new Path
            {
                Data = Geometry.Parse(string.Format(CultureInfo.InvariantCulture, "M {0},{1} L {2},{1} L {3},{4} L {5},{4} Z",
                    px, py, px + pw, px + pw - 8, py + ph, px + 8)),
                Fill = new SolidColorBrush(Darken(discColor, 0.6)), Stroke = gradH, StrokeThickness = 1
            };
            c.Children.Add(pill);
            var st = new Path { Data = sft.BuildGeometry(new Point(150 - sft.Width / 2, py + ph / 2 - sft.Height / 2)), Fill = gradH };
            c.Children.Add(st);
        }

        host.Children.Add(c);
        // Keep the art crisp at HiDPI.
        host.CacheMode = new BitmapCache { RenderAtScale = 1.5, SnapsToDevicePixels = false };
    }

    /// <summary>Supplied logo art with an optional gold ribbon across its lower part.</summary>
    public static void BuildImage(Grid host, ImageSource logo, double width, double offsetY, string ribbon,
        FontFamily font, Color goldLight, Color gold, Color goldDark, Color plateColor)
    {
        host.Children.Clear();
        var c = new Canvas { Width = 360, Height = 200 };
        // Width is clamped to 80 through 360, so a request of 400 gives 360.
        double w = Math.Max(80, Math.Min(360, width));
        // Height follows the logo's aspect ratio: a 200 by 100 logo at width 360 gives 180. A
        // zero-width logo falls back to 0.7 of the width.
        double h = logo.Width > 0 ? w * logo.Height / logo.Width : w * 0.7;
        var img = new Image { Source = logo, Width = w, Height = h, Stretch = Stretch.Uniform };
        RenderOptions.SetBitmapScalingMode(img, BitmapScalingMode.HighQuality);
        // offsetY shifts the image from a base of 10 above the canvas top.
        double headerY = -10 + offsetY;
        Place(c, img, 180 - w / 2, headerY);

        if (!string.IsNullOrWhiteSpace(ribbon))
        {
            var ribbonBrush = LGrad(goldLight, gold, goldDark, true);
            var ribbonText = MeasureText(Spaced(ribbon.Trim().ToUpperInvariant()), font, 10.5, FontWeights.Bold);
            double rw = ribbonText.Width + 46, rh = 19, rx = 180 - rw / 2;
            // Centres the ribbon on the point 80 percent down the image.
            double ry = headerY + h * 0.8 - rh / 2;
            // Capping at 162 keeps the offset back shape (bottom at ry + 19 + 4 = 185) inside the
            // 200-high canvas.
            if (ry > 162) ry = 162;
            // Backing shape lies 4 lower and reaches 12 past the plate at its top corners, with
            // tips pulled in to 5 outside, so it shows behind the plate as notched tails.
            var back = new Path
            {
                Data = Geometry.Parse(string.Format(CultureInfo.InvariantCulture, "M {0},{1} L {2},{1} L {3},{4} L {2},{5} L {0},{5} L {6},{4} Z",
                    rx - 12, ry + 4, rx + rw + 12, rx + rw + 5, ry + rh / 2 + 4, ry + rh + 4, rx - 5)),
                Fill = new SolidColorBrush(Theme.Darken(plateColor, 0.55)), Stroke = ribbonBrush, StrokeThickness = 0.9
            };
            c.Children.Add(back);
            var plate = new Path
            {
                Data = Geometry.Parse(string.Format(CultureInfo.InvariantCulture, "M {0},{1} L {2},{1} L {3},{4} L {2},{5} L {0},{5} L {6},{4} Z",
                    rx + 6, ry, rx + rw - 6, rx + rw, ry + rh / 2, ry + rh, rx)),
                Stroke = ribbonBrush, StrokeThickness = 1.3,
                Fill = new LinearGradientBrush(Theme.Lighten(plateColor, 0.12), Theme.Darken(plateColor, 0.6), 90)
            };
            c.Children.Add(plate);
            var title = new Path { Data = ribbonText.BuildGeometry(new Point(180 - ribbonText.Width / 2, ry + rh / 2 - ribbonText.Height / 2)), Fill = ribbonBrush };
            c.Children.Add(title);
        }

        host.Children.Add(c);
        host.CacheMode = new BitmapCache { RenderAtScale = 1.5, SnapsToDevicePixels = false };
    }

    /// <summary>
    /// Puts two spaces between characters and turns each existing space into four, so "AB C"
    /// becomes "A  B" followed by six spaces and then "C". An empty string stays empty.
    /// </summary>
    private static string Spaced(string s)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++)
        {
            sb.Append(s[i]);
            // The last character gets no padding, so centring on the measured width is not thrown
            // off by trailing spaces.
            if (i < s.Length - 1) sb.Append(s[i] == ' ' ? "   " : "  ");
        }
        return sb.ToString();
    }

    /// <summary>
    /// The text is only measured and turned into geometry; the brush given here is never seen,
    /// because the paths set their own fill. One pixel per DIP is assumed.
    /// </summary>
    private static FormattedText MeasureText(string text, FontFamily font, double size, FontWeight weight)
        => new(text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
               new Typeface(font, FontStyles.Normal, weight, FontStretches.Normal), size, Brushes.Black, 1.0);

    /// <summary>
    /// Sets the Canvas attached position before adding, so the element is placed at (x, y) from its
    /// top-left corner.
    /// </summary>
    private static void Place(Canvas c, UIElement e, double x, double y)
    {
        Canvas.SetLeft(e, x);
        Canvas.SetTop(e, y);
        c.Children.Add(e);
    }

    /// <summary>Star burst: <paramref name="points"/> long spikes + <paramref name="points"/> short ones.</summary>
    private static Geometry StarBurst(double cx, double cy, int points, double inner, double outer, double phaseHalfPoints)
    {
        var g = new StreamGeometry();
        using (var ctx = g.Open())
        {
            for (int i = 0; i < points * 2; i++)
            {
                // Vertices are 180/points degrees apart, measured clockwise from straight up. Even
                // indices sit at the outer radius and odd ones at the inner radius, which
                // alternates spike tips and valleys.
                double a = (i + phaseHalfPoints) * Math.PI / points;
                double r = i % 2 == 0 ? outer : inner;
                var p = new Point(cx + Math.Sin(a) * r, cy - Math.Cos(a) * r);
                // The first vertex opens a filled, closed figure, so the path returns to it
                // without an explicit final line.
                if (i == 0) ctx.BeginFigure(p, true, true);
                else ctx.LineTo(p, true, false);
            }
        }
        // Freezing makes the geometry read-only and shareable.
        g.Freeze();
        return g;
    }

    private static LinearGradientBrush LGrad(Color a, Color b, Color c, bool vertical)
    {
        // When vertical is false the gradient runs diagonally from top-left to bottom-right rather
        // than horizontally.
        var br = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = vertical ? new Point(0, 1) : new Point(1, 1) };
        br.GradientStops.Add(new GradientStop(a, 0));
        br.GradientStops.Add(new GradientStop(b, 0.4));
        br.GradientStops.Add(new GradientStop(c, 0.7));
        // Ending on the first colour again gives a light, mid, dark, light sheen across the shape.
        br.GradientStops.Add(new GradientStop(a, 1));
        br.Freeze();
        return br;
    }

    private static Color Lighten(Color a, double t) => Theme.Lighten(a, t);
    private static Color Darken(Color a, double t) => Theme.Darken(a, t);
}
