/*
 * Models a launcher news feed read with System.Text.Json, where the JsonIgnore properties on
 * NewsItem and NewsImage pick Spanish or English text through PickLang according to
 * Lang.IsSpanish. NewsRow, GalleryItem and NewsDot are plain view models for the news list, photo
 * gallery and carousel. TextDir chooses a FlowDirection per string by scanning for characters in
 * U+0590–U+08FF. PatchUrl turns a feed image url into an absolute Uri only when it ends up with
 * the same scheme, host and port as the update url, and returns null otherwise.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Win32;

namespace VelraDex
{
/// <summary>Feed de noticias del launcher.</summary>
public class NewsFeed
{
    /// <summary>
    /// Neither list has a default, so either one is null when the JSON omits it.
    /// </summary>
    public List<NewsItem>  items  { get; set; }
    // Fotos (formato nuevo): [{url, link?, caption?}].
    public List<NewsImage> images { get; set; }
}
public class NewsItem
{
    public int    id     { get; set; }
    public string tag    { get; set; }          // LEGADO: fallback si tag_es/tag_en no vienen
    public string image  { get; set; }
    public string date   { get; set; }
    public string author { get; set; }
    public string link   { get; set; }
    public string title_es { get; set; }        // ES/EN
    public string title_en { get; set; }
    public string title    { get; set; }        // LEGADO: fallback
    public string body_es { get; set; }
    public string body_en { get; set; }
    public string body    { get; set; }         // LEGADO: fallback
    public string tag_es { get; set; }           // tag por idioma (castellano/inglés)
    public string tag_en { get; set; }
    // Resueltos según el idioma (Lang.IsSpanish): ES → es || en || legado. EN → en || es || legado.
    [JsonIgnore] public string Tag   => LocalizeTag(PickLang(tag_es, tag_en, tag));
    [JsonIgnore] public string Title => PickLang(title_es, title_en, title);
    [JsonIgnore] public string Body  => PickLang(body_es, body_en, body);
    // Elige el texto del idioma actual, luego el del otro idioma, luego el legado.
    internal static string PickLang(string a, string b, string? c = null) => Lang.IsSpanish ? (string.IsNullOrEmpty(a) ? (string.IsNullOrEmpty(b) ? c : b) : a) : (string.IsNullOrEmpty(b) ? (string.IsNullOrEmpty(a) ? c : a) : b);
    // Traduce los tags conocidos; los demás se muestran tal cual.
    private static string LocalizeTag(string a)
    {
        if (string.IsNullOrEmpty(a)) return Lang.T("F_TAG_UPD");
        // Matching trims and lowercases, so " Nuevo " maps to F_TAG_NEW. An unmatched tag comes
        // back as the original untrimmed string.
        var t = a.Trim().ToLowerInvariant();
        if (t == "nuevo") return Lang.T("F_TAG_NEW");
        if (t == "mantenimiento") return Lang.T("F_TAG_MAIN");
        if (t == "actualización") return Lang.T("F_TAG_UPD");
        return a;
    }
}
/// <summary>Foto "cruda" de latest.json en el nuevo formato (url + link + caption opcionales).</summary>
public class NewsImage
{
    public string url { get; set; }
    public string link { get; set; }
    public string caption { get; set; }
    public string caption_en { get; set; }
    // Caption resuelto por idioma (Lang.IsSpanish → caption/caption_en, fallback al otro).
    [JsonIgnore] public string Caption => NewsItem.PickLang(caption, caption_en);
}
/// <summary>Una fila del panel de noticias. Flow sigue la escritura del texto.</summary>
public class NewsRow
{
    public int Index { get; set; }
    public string Tag { get; set; }
    public string Title { get; set; }
    public string Date { get; set; }
    public FlowDirection Flow { get; set; }
}
/// <summary>Thumbnail de la galería de fotos: índice + imagen + link + caption.</summary>
public class GalleryItem
{
    public ImageSource Image { get; set; }
    public string Link { get; set; }
    public string Caption { get; set; }
    /// <summary>
    /// Starts at -1 rather than 0 until a position is assigned.
    /// </summary>
    public int Index { get; set; } = -1;
    /// <summary>
    /// Recomputed from Caption on every read, so it changes if Caption is replaced.
    /// </summary>
    public FlowDirection CaptionFlow => TextDir.Of(Caption);
}
/// <summary>Punto del carrusel.</summary>
public class NewsDot
{
    public int Index { get; set; }
    public double Size { get; set; }
    public Brush Fill { get; set; }
}

/// <summary>Detecta si un string es right-to-left (hebreo, árabe y bloques afines,
/// U+0590–U+08FF) para elegir FlowDirection por texto.</summary>
public static class TextDir
{
    public static bool IsRightToLeft(string s)
    {
        if (string.IsNullOrEmpty(s)) return false;
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            // The first matching character decides the result: "Hello שלום" returns true even
            // though it is mostly Latin.
            if (c >= '\u0590' && c <= '\u08FF') return true;
        }
        return false;
    }
    public static FlowDirection Of(string s) => IsRightToLeft(s) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
}
/// <summary>Resolución de images[].url contra update_url: solo http/https, sin credenciales,
/// y con el mismo scheme, host y puerto que update_url.</summary>
public static class PatchUrl
{
    public static Uri Image(string updateUrl, string url)
    {
        // Every rejection returns null, so callers must check for null before loading.
        if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(updateUrl) || !Uri.TryCreate(updateUrl, UriKind.Absolute, out var baseUri)) return null;
        if (baseUri.Scheme != Uri.UriSchemeHttp && baseUri.Scheme != Uri.UriSchemeHttps) return null;
        if (!string.IsNullOrEmpty(baseUri.UserInfo)) return null; // belt & suspenders
        Uri uri;
        // Scheme explícito: se toma la URL absoluta, pero igual se exige mismo
        // scheme+host+port que update_url una vez resuelto.
        if (url.StartsWith(f.ch.axe(), StringComparison.OrdinalIgnoreCase) || url.StartsWith(f.ch.ayi(), StringComparison.OrdinalIgnoreCase))
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return null;
        }
        else
        {
            // Sin scheme: rechazar backslash y rutas no permitidas antes de resolver contra update_url.
            if (url.Contains('\\') || url.StartsWith("/") || url.StartsWith("file:")) return null;
            if (!Uri.TryCreate(baseUri, url.TrimStart('/'), out uri)) return null;
        }
        if (!string.IsNullOrEmpty(uri.UserInfo) || !string.Equals(uri.Scheme, baseUri.Scheme, StringComparison.OrdinalIgnoreCase)
            || !string.Equals(uri.Host, baseUri.Host, StringComparison.OrdinalIgnoreCase) || uri.Port != baseUri.Port) return null;
        return uri;
    }
}
}
