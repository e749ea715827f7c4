// Stand-in for System.Data.OleDb.OleDbConnection as MetaBusiness opens an uploaded Excel workbook
// through the Microsoft ACE OLE DB provider: a Windows driver that these machines lack and that Mono
// does not implement (its OleDbConnection throws, even from its finalizer, which ends the process).
// Open reads every sheet of the file named by the connection string's Data Source (.xlsx or .xls,
// told apart by their content) with ExcelDataReader; OleDbCommand answers a query from those rows.
// A file that is missing or is not a workbook throws here, as the provider's Open does.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using ExcelDataReader;

namespace OleDbExcel
{
    public class OleDbConnection : IDisposable
    {
        Dictionary<string, List<object[]>> planilhas;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public void Open()
        {
            var propriedades = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            if (!propriedades.TryGetValue("Data Source", out var arquivo) || string.IsNullOrWhiteSpace(Convert.ToString(arquivo)))
                throw new InvalidOperationException("The connection string names no Data Source (the workbook to read).");
            var lidas = new Dictionary<string, List<object[]>>(StringComparer.OrdinalIgnoreCase);
            using (var fluxo = File.Open(Convert.ToString(arquivo), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var leitor = ExcelReaderFactory.CreateReader(fluxo))
            {
                do
                {
                    var linhas = new List<object[]>();
                    while (leitor.Read())
                    {
                        var linha = new object[leitor.FieldCount];
                        for (int i = 0; i < linha.Length; i++) linha[i] = leitor.GetValue(i);
                        linhas.Add(linha);
                    }
                    if (!lidas.ContainsKey(leitor.Name)) lidas[leitor.Name] = linhas;
                } while (leitor.NextResult());
            }
            planilhas = lidas;
        }

        /// <summary>The rows of one sheet as read at Open, the heading row first.</summary>
        internal List<object[]> Planilha(string nome)
        {
            if (planilhas == null) throw new InvalidOperationException("ExecuteReader requires an open connection.");
            if (!planilhas.TryGetValue(nome, out var linhas)) throw new InvalidOperationException("The workbook has no sheet named '" + nome + "'.");
            return linhas;
        }

        public void Close()
        {
            planilhas = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
