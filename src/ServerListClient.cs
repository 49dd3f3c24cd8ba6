/*
 * Downloads the server list over HTTP, turns the JSON into a ServerListDto with unusable servers
 * dropped, and converts it into guard file entries. Fetch is synchronous and feeds Parse.
 * ToGuardEntries relies on the cleanup Parse does. Every request goes through one shared static
 * HttpClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using PelviRio.ClientFiles;

namespace VelraDex
{
    /// <summary>
    /// Cliente del endpoint de lista de servidores: GET con parámetro
    /// anti-caché, parse del JSON y traducción a entradas guard.ini.
    /// </summary>
    public static class ServerListClient
    {
        /// <summary>
        /// One client for the whole process, reused by every Fetch so connections are pooled; its
        /// timeout and user agent are set once in CreateHttp.
        /// </summary>
        private static readonly HttpClient s_http = CreateHttp();

        private static HttpClient CreateHttp()
        {
            // Six seconds caps each request, so a slow server makes Fetch throw instead of hanging
            // the caller.
            var client = new HttpClient { Timeout = TimeSpan.FromSeconds(6) };
            client.DefaultRequestHeaders.UserAgent.ParseAdd(AppBrand.UserAgent);
            return client;
        }

        /// <summary>Descarga y parsea la lista. Lanza si la red o el formato fallan.</summary>
        public static ServerListDto Fetch(string baseUrl)
        {
            // Parámetro anti-caché.
            string url = baseUrl + AppBrand.ServerListParam + DateTime.UtcNow.Ticks;
            // Blocks the calling thread until the download finishes; network errors and the
            // timeout surface here as exceptions.
            byte[] bytes = s_http.GetByteArrayAsync(url).GetAwaiter().GetResult();
            return Parse(Encoding.UTF8.GetString(bytes));
        }

        public static ServerListDto Parse(string json)
        {
            ServerListDto? list = JsonSerializer.Deserialize<ServerListDto>(json, Updater.JsonOptions);
            if (list == null || list.servers == null)
                throw new InvalidDataException(Lang.T("Respuesta del servidor de lista sin formato"));
            // Drops null servers and those with a blank name, so ToGuardEntries can call
            // name.Trim() without a null check.
            list.servers.RemoveAll(s => s == null || string.IsNullOrWhiteSpace(s.name));
            return list;
        }

        /// <summary>
        /// Convierte la lista a entradas de guard.ini. Cada servidor recibe
        /// el host/puerto de login de respaldo; el servidor seleccionado va
        /// primero.
        /// </summary>
        public static List<GuardFile.Entry> ToGuardEntries(
            ServerListDto list, string? selected, string? fallbackHost, int fallbackPort)
        {
            var entries = new List<GuardFile.Entry>();
            if (list == null || list.servers == null) return entries;
            foreach (GameServerDto srv in list.servers)
            {
                // The fallback host and port are used for every server, so if either is unusable
                // all servers are skipped and the result is empty.
                if (string.IsNullOrWhiteSpace(fallbackHost) || fallbackPort <= 0) continue;   // sin login usable, no guard entry

                var e = new GuardFile.Entry
                {
                    LoginName = (string.IsNullOrWhiteSpace(srv.loginName) ? srv.name : srv.loginName).Trim(),
                    DisplayName = srv.name.Trim(),
                    LoginHost = fallbackHost.Trim(),
                    LoginPort = fallbackPort,
                    Icon = srv.icon,
                    Hint = srv.hint
                };
                // Case-insensitive match on the untrimmed name, and a match is moved to the front:
                // with servers A, B, C and selected "b", the result is B, A, C.
                if (!string.IsNullOrEmpty(selected) && string.Equals(srv.name, selected, StringComparison.OrdinalIgnoreCase))
                    entries.Insert(0, e);
                else entries.Add(e);
            }
            return entries;
        }
    }
}
