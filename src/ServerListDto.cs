/*
 * Root of the server list JSON: the servers array, each one a GameServerDto. ServerListClient.Parse
 * rejects a body without it and drops unusable entries.
 */
using System.Collections.Generic;

namespace VelraDex
{
    /// <summary>Lista de servidores tal como llega en el JSON.</summary>
    public class ServerListDto
    {
        public List<GameServerDto> servers { get; set; }
    }
}
