// Stand-in for System.Data.OleDb.OleDbCommand as MetaBusiness queries an Excel workbook through the
// ACE OLE DB provider (see OleDbConnection): the one query form it sends, SELECT * FROM [Sheet1$],
// answered from the named sheet's rows.
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace OleDbExcel
{
    public class OleDbCommand : IDisposable
    {
        static readonly Regex TodaPlanilha = new Regex(@"^\s*select\s+\*\s+from\s+\[([^\]]+?)\$?\]\s*;?\s*$", RegexOptions.IgnoreCase);

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            var consulta = TodaPlanilha.Match(CommandText ?? "");
            if (!consulta.Success) throw new NotSupportedException("Only SELECT * FROM [Sheet$] is read from a workbook here: " + CommandText);
            if (Connection == null) throw new InvalidOperationException("ExecuteReader requires a connection.");
            return new OleDbDataReader(Connection.Planilha(consulta.Groups[1].Value), (behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
        }

        public void Dispose()
        {
        }
    }
}
