// Stand-in for Syncfusion DocIO's WTable: rows of cells, each cell a text body.
using System;
using System.Collections.Generic;

namespace Syncfusion.DocIO.DLS
{
    public class WTable : Entity, IWTable
    {
        public List<WTableRow> Rows { get; } = new List<WTableRow>();

        public RowFormat TableFormat { get; private set; } = new RowFormat();

        /// <summary>
        /// Larguras das colunas da grade lidas do arquivo, em pontos; vazia quando as colunas
        /// dividem a largura da página por igual.
        /// </summary>
        internal List<double> LargurasColunas { get; } = new List<double>();

        public WTableCell this[int row, int column]
        {
            get
            {
                if (row < 0 || row >= Rows.Count)
                    throw new ArgumentOutOfRangeException(nameof(row), "A tabela tem " + Rows.Count + " linha(s).");
                var cells = Rows[row].Cells;
                if (column < 0 || column >= cells.Count)
                    throw new ArgumentOutOfRangeException(nameof(column), "A linha tem " + cells.Count + " célula(s).");
                return cells[column];
            }
        }

        /// <summary>
        /// Descarta as linhas e células atuais e cria uma grade vazia de rowsCount x columnsCount,
        /// com colunas de larguras iguais.
        /// </summary>
        public void ResetCells(int rowsCount, int columnsCount)
        {
            Rows.Clear();
            LargurasColunas.Clear();
            for (var i = 0; i < rowsCount; i++)
            {
                var linha = new WTableRow();
                for (var j = 0; j < columnsCount; j++)
                    linha.Cells.Add(new WTableCell());
                Rows.Add(linha);
            }
        }

        internal override Entity Copiar()
        {
            var copia = new WTable { TableFormat = TableFormat.Copiar() };
            copia.LargurasColunas.AddRange(LargurasColunas);
            foreach (var linha in Rows)
                copia.Rows.Add(linha.Copiar());
            return copia;
        }
    }
}
