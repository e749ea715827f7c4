// Stand-in for Syncfusion DocIO's WTableCell: a table cell, a text body of its own.
namespace Syncfusion.DocIO.DLS
{
    public class WTableCell : WTextBody
    {
        public CellFormat CellFormat { get; private set; } = new CellFormat();

        /// <summary>
        /// Largura lida do arquivo, em pontos; 0 quando a coluna divide a largura com as outras.
        /// </summary>
        internal double Largura { get; set; }

        /// <summary>
        /// Quantas colunas da grade a célula ocupa.
        /// </summary>
        internal int Colunas { get; set; } = 1;

        internal override Entity Copiar()
        {
            var copia = new WTableCell { CellFormat = CellFormat.Copiar(), Largura = Largura, Colunas = Colunas };
            CopiarFilhosPara(copia);
            return copia;
        }
    }
}
