// Stand-in for System.Data.OleDb.OleDbDataReader over an Excel sheet as the ACE OLE DB provider
// returns it (see OleDbConnection): the first row that holds a value gives the column names (HDR=YES,
// the provider's default; an empty heading is named F1, F2 … by its position), each later row that
// holds a value is a row, an empty cell is DBNull. Values keep the cell's type (text, double, bool,
// DateTime).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace OleDbExcel
{
    public class OleDbDataReader : IDisposable
    {
        readonly string[] nomes;
        readonly List<object[]> linhas;
        readonly OleDbConnection fecharAoFim;
        int atual = -1;

        internal OleDbDataReader(List<object[]> planilha, OleDbConnection fecharAoFim)
        {
            var cheias = planilha.Where(l => l.Any(v => v != null && !(v is string s && s.Length == 0))).ToList();
            int colunas = cheias.Count == 0 ? 0 : cheias.Max(l => l.Length);
            nomes = new string[colunas];
            for (int i = 0; i < colunas; i++)
            {
                string titulo = i < cheias[0].Length ? Convert.ToString(cheias[0][i], CultureInfo.CurrentCulture) : null;
                nomes[i] = string.IsNullOrWhiteSpace(titulo) ? "F" + (i + 1) : titulo;
            }
            linhas = cheias.Skip(1).ToList();
            this.fecharAoFim = fecharAoFim;
        }

        public int FieldCount => nomes.Length;

        /// <summary>One row per column with what the provider says of it: name, position, unique, nullable, read-only.</summary>
        public DataTable GetSchemaTable()
        {
            var esquema = new DataTable("SchemaTable");
            esquema.Columns.Add("ColumnName", typeof(string));
            esquema.Columns.Add("ColumnOrdinal", typeof(int));
            esquema.Columns.Add("IsUnique", typeof(bool));
            esquema.Columns.Add("AllowDBNull", typeof(bool));
            esquema.Columns.Add("IsReadOnly", typeof(bool));
            for (int i = 0; i < nomes.Length; i++) esquema.Rows.Add(nomes[i], i, false, true, false);
            return esquema;
        }

        public bool Read()
        {
            if (atual < linhas.Count) atual++;
            return atual < linhas.Count;
        }

        public object GetValue(int i)
        {
            if (atual < 0 || atual >= linhas.Count) throw new InvalidOperationException("No current row: call Read first.");
            if (i < 0 || i >= nomes.Length) throw new IndexOutOfRangeException("Column " + i + " is not in the sheet.");
            var linha = linhas[atual];
            return i < linha.Length && linha[i] != null ? linha[i] : DBNull.Value;
        }

        public void Close()
        {
            fecharAoFim?.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
