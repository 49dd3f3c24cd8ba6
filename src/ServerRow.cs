/*
 * Carries the ready-to-show texts and brushes for one row of the server list, so the view binds to
 * them directly.
 */
using System.Windows.Media;

namespace VelraDex
{
    /// <summary>Fila de la lista de servidores en la interfaz.</summary>
    public class ServerRow
    {
        public string Name { get; set; }
        public string StateText { get; set; }
        public string Tip { get; set; }
        public Brush DotBrush { get; set; }
        public Brush RowBackground { get; set; }
        public Brush RowBorder { get; set; }
    }
}
