/*
 * The client's guard.ini login list as the launcher builds it: one Entry per game server, with the
 * login name the client sends, the name shown, the login host and port, and the optional icon and
 * hint that ServerListClient.ToGuardEntries copies from the server list.
 */
namespace PelviRio.ClientFiles
{
    /// <summary>Lista de servidores de login de guard.ini.</summary>
    public static class GuardFile
    {
        /// <summary>Una entrada de guard.ini.</summary>
        public class Entry
        {
            public string LoginName { get; set; }
            public string DisplayName { get; set; }
            public string LoginHost { get; set; }
            public int LoginPort { get; set; }
            public string Icon { get; set; }
            public string Hint { get; set; }
        }
    }
}
