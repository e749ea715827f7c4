/*
 * Exports a three-column DataTable to an Excel file with one column ignored, then opens the file
 * with EPPlus. It checks that the header and data cells hold only the columns that were kept.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using OfficeOpenXml;
using Xunit;
using ZenraVel.Util;

namespace Enterprise.Tests.ZenraVel
{
    public class ExportacaoTests
    {
        [Fact]
        public void ExportacaoExcelEscreveAsColunasNaoIgnoradasComCabecalho()
        {
            var tabela = new DataTable();
            tabela.Columns.Add("Id", typeof(int));
            tabela.Columns.Add("Nome", typeof(string));
            tabela.Columns.Add("Senha", typeof(string));
            tabela.Rows.Add(7, "Ana", "segredo");

            var caminho = new Exportacao().ExportacaoExcel("exportacao-teste.xlsx", tabela, new List<string> { "Senha" });

            using (var pacote = new ExcelPackage(new FileInfo(caminho)))
            {
                // This indexes the first worksheet, because this EPPlus worksheet collection
                // starts at 1.
                var planilha = pacote.Workbook.Worksheets[1];
                Assert.Equal("Id", planilha.Cells["A1"].Text);
                Assert.Equal("Nome", planilha.Cells["B1"].Text);
                Assert.Equal("Ana", planilha.Cells["B2"].Text);
                // The ignored column leaves no third header, so only Id and Nome are written.
                Assert.Equal("", planilha.Cells["C1"].Text);
            }
            // The export removes the ignored column from the caller's own table, not from a copy.
            Assert.False(tabela.Columns.Contains("Senha"));
        }
    }
}
