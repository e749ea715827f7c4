// Stand-in for Syncfusion DocIO's WTableRow: a table row and its cells.
using System.Collections.Generic;

namespace Syncfusion.DocIO.DLS
{
    public class WTableRow
    {
        public List<WTableCell> Cells { get; } = new List<WTableCell>();

        /// <summary>
        /// Altura mínima lida do arquivo, em pontos.
        /// </summary>
        internal double AlturaMinima { get; set; }

        internal WTableRow Copiar()
        {
            var copia = new WTableRow { AlturaMinima = AlturaMinima };
            foreach (var celula in Cells)
                copia.Cells.Add((WTableCell)celula.Copiar());
            return copia;
        }
    }
}
