/*
 * Holds one game server exactly as the list JSON delivers it. The lowercase properties match the
 * JSON fields, and Notice is left out of serialization because it only derives a display text from
 * notice and notice_en.
 */
using System.Text.Json.Serialization;

namespace VelraDex
{
    /// <summary>Servidor de juego tal como llega en el JSON de la lista.</summary>
    public class GameServerDto
    {
        public int id { get; set; }
        public string name { get; set; }
        public string loginName { get; set; }
        public string host { get; set; }
        public int port { get; set; }
        public string loginHost { get; set; }
        public int loginPort { get; set; }
        public bool online { get; set; }
        public bool maintenance { get; set; }
        public int players { get; set; }
        public string icon { get; set; }
        public string hint { get; set; }
        public string notice { get; set; }
        public string notice_en { get; set; }

        /// <summary>Aviso en el idioma de la lanzadora.</summary>
        [JsonIgnore]
        public string Notice
        {
            // Passes notice, notice_en and null to NewsItem.PickLang and returns whichever
            // text it picks.
            get { return NewsItem.PickLang(notice, notice_en, null); }
        }
    }
}
