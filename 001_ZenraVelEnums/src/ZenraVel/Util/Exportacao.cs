using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using OfficeOpenXml;

namespace ZenraVel.Util
{
    /// <summary>
    /// Builds .xlsx files on disk from DataTables or DataSets, in the folder named by the
    /// "UrlInserArquivos" app setting. Each export method returns the full path it wrote.
    /// </summary>
    public class Exportacao
    {
        /// <summary>
        /// Caminho, nome e extensão do arquivo excel criado pelo programa
        /// </summary>
        private string caminhoArquivo;

        /// <summary>
        /// Instância da classe MemoryStream utilizada para acessar o cache da memória RAM
        /// </summary>
        public MemoryStream MemoryStream = new MemoryStream();

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public Exportacao()
        {
            // Atribui o caminho que o excel será inserido e o nome do arquivo que o será gerado
           this.caminhoArquivo = ConfigurationManager.AppSettings["UrlInserArquivos"];
        }

        /// <summary>
        /// Tipo do arquivo excel que será gerado: .xlsx
        /// </summary>
        public string ExcelContentType
        {
            get { return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"; }
        }

        /// <summary>
        /// Método que irá exportar o DataTable passado como parâmetro para um arquivo excel
        /// </summary>
        /// <param name="dataTable">DataTable que será exportado para o excel</param>
        /// <returns>Local do arquivo</returns>
        public string ExportacaoExcel(string fileName, DataTable dataTable, List<string> IgnoredColumns, string Heading = "")
        {
            // The path is a plain concatenation, so the setting must end with a path separator. If
            // the setting is missing it is null, and the result is just fileName, relative to the
            // process's current directory.
            var caminhoCompletoArquivo = caminhoArquivo + fileName;

            // File.Create overwrites any existing file with the same name.
            var dataFile = File.Create(caminhoCompletoArquivo);

            // Utiliza a função using para criar o objeto ExcelPackage que será responsavel por criar o package excel, que só será visivel
            // dentro do escopo do bloco using
            using (var pck = new OfficeOpenXml.ExcelPackage())
            {
                // Cria uma worksheet com o nome passado deontro estrutura do excel
                var ws = pck.Workbook.Worksheets.Add(fileName);

                // Carrega o conteúdo do DataTable para a worksheet a partir da linha inicial
                int startFromRow = string.IsNullOrEmpty(Heading) ? 1 : 3;
                // Passing true writes the column names as a header row at startFromRow, with data
                // below it. With a heading, data starts at row 3, leaving rows 1 and 2 free for
                // the title.
                ws.Cells["A" + startFromRow].LoadFromDataTable(dataTable, true);

                // Cria um estilo default (Comum) para todas as células
                ws.Cells.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                // The base font is set before AutoFitColumns so that widths are measured with
                // Arial 12.
                ws.Cells.Style.Font.SetFromFont(new System.Drawing.Font("Arial", 12));

                //Cria um estilo personalizado para o cabeçalho do excel
                FormatingHeader(ws, startFromRow, dataTable);	

                // Organiza a estrutura das células e ajusta o conteúdo de cada célula para otimizar o espaçamento conforme o tamanho do conteúdo dela
                ws.Cells.AutoFitColumns();


                // This runs after the header styling and the autofit, and it also removes the
                // ignored columns from the caller's DataTable. The date loop below therefore sees
                // the reduced table, whose indices match the sheet after deletion.
                RemoverColunas(dataTable, IgnoredColumns, ws);

                // Laço de repetição para checar os dados de cada coluna
                List<int> DateColumns = new List<int>();
                for (int indice = 0; indice < dataTable.Columns.Count; indice++)
                {
                    // Caso o tipo de dado da coluna corrente sejá Data e Hora, formata a coluna para o tipo "dd/mm/yyyy hh:mm:ss"
                    if (dataTable.Columns[indice].DataType.Name.Equals("DateTime"))
                    {
                        DateColumns.Add(indice);
                    }
                }
                foreach (int colIndex in DateColumns)
                {
                    // EPPlus columns are 1-based. For example, a DateTime column at table index 2
                    // is formatted as sheet column 3.
                    ws.Column(colIndex + 1).Style.Numberformat.Format = "dd/mm/yyyy hh:mm:ss";
                }

                //adiciona o título ao arquivo
                if (!string.IsNullOrEmpty(Heading))
                {
                    // The title goes in A1, which startFromRow = 3 left empty.
                    ws.Cells["A1"].Value = Heading;
                    ws.Cells["A1"].Style.Font.Size = 20;

                    // Inserting a column and then a row moves everything one step right and one
                    // step down. The title ends up in B2, the table header in row 4 starting at
                    // column B, and column A becomes a 5-wide margin.
                    ws.InsertColumn(1, 1);
                    ws.InsertRow(1, 1);
                    ws.Column(1).Width = 5;
                }

               
                //Salva o arquivo
                pck.SaveAs(dataFile);
            }

            //fecha o arquivo
            dataFile.Close();
            dataFile.Dispose();
            return caminhoCompletoArquivo;
        }

        /// <summary>
        /// Método que irá exportar a lista de DataTables passada como parâmetro para um arquivo excel
        /// </summary>
        /// <param name="dataTable">DataTables que serão exportados para o excel</param>
        /// <returns>Local do arquivo</returns>
        public string ExportacaoExcel(string fileName, List<DataTable> dataTable, List<string> IgnoredColumns, string Heading = "")
        {
            // This overload's path is the setting followed by fileName. That same string is both
            // the name of the file created and the value returned.
            var caminhoCompletoArquivo = caminhoArquivo + fileName;

            // Utiliza a função using para criar o objeto ExcelPackage que será responsavel por criar o package excel, que só será visivel
            // dentro do escopo do bloco using
            using (var pck = new OfficeOpenXml.ExcelPackage())
            {
                var dataFile = File.Create(caminhoCompletoArquivo);

                // Each table becomes a sheet named after its TableName. EPPlus rejects duplicate
                // sheet names, so two tables with the same name make Worksheets.Add throw.
                foreach (DataTable dt in dataTable)
                {
                    // Tables without columns get no sheet at all.
                    if (dt.Columns.Count > 0)
                    {
                        // Cria uma worksheet com o nome passado deontro estrutura do excel
                        var ws = pck.Workbook.Worksheets.Add(dt.TableName);

                        // Carrega o conteúdo do DataTable para a worksheet a partir da linha inicial
                        int startFromRow = string.IsNullOrEmpty(Heading) ? 1 : 3;
                        ws.Cells["A" + startFromRow].LoadFromDataTable(dt, true);

                        // Cria um estilo default (Comum) para todas as células
                        ws.Cells.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                        ws.Cells.Style.Font.SetFromFont(new System.Drawing.Font("Arial", 12));

                        //Cria um estilo personalizado para o cabeçalho do excel
                        FormatingHeader(ws, startFromRow, dt);

                        // Organiza a estrutura das células e ajusta o conteúdo de cada célula para otimizar o espaçamento conforme o tamanho do conteúdo dela
                        ws.Cells.AutoFitColumns();

                        // As in the single-table overload, this removes the ignored columns from
                        // dt itself.
                        RemoverColunas(dt, IgnoredColumns, ws);

                        // Laço de repetição para checar os dados de cada coluna
                        List<int> DateColumns = new List<int>();
                        for (int indice = 0; indice < dt.Columns.Count; indice++)
                        {
                            // Caso o tipo de dado da coluna corrente sejá Data e Hora, formata a coluna para o tipo "dd/mm/yyyy hh:mm:ss"
                            if (dt.Columns[indice].DataType.Name.Equals("DateTime"))
                            {
                                DateColumns.Add(indice);
                            }
                        }
                        foreach (int colIndex in DateColumns)
                        {
                            ws.Column(colIndex + 1).Style.Numberformat.Format = "dd/mm/yyyy hh:mm:ss";
                        }

                        //adiciona o título ao arquivo
                        if (!string.IsNullOrEmpty(Heading))
                        {
                            ws.Cells["A1"].Value = Heading;
                            ws.Cells["A1"].Style.Font.Size = 20;

                            ws.InsertColumn(1, 1);
                            ws.InsertRow(1, 1);
                            ws.Column(1).Width = 5;
                        }
                    }
                }

                //Salva o arquivo
                pck.SaveAs(dataFile);

                //fecha o arquivo
                dataFile.Close();
                dataFile.Dispose();
            }
            return caminhoCompletoArquivo;
        }

        /// <summary>
        /// Método que irá exportar a lista de DataSets passada como parâmetro para um arquivo excel
        /// </summary>
        /// <param name="listaDataSet">DataSets cujas primeiras tabelas serão exportadas para o excel</param>
        /// <returns>Local do arquivo</returns>
        public string ExportacaoExcel(string fileName, List<DataSet> listaDataSet, List<string> IgnoredColumns, string Heading = "")
        {
            // As in the list-of-tables overload, the returned string is the exact name of the
            // file created.
            var caminhoCompletoArquivo = caminhoArquivo + fileName;

            // Utiliza a função using para criar o objeto ExcelPackage que será responsavel por criar o package excel, que só será visivel
            // dentro do escopo do bloco using
            using (var pck = new OfficeOpenXml.ExcelPackage())
            {
                var dataFile = File.Create(caminhoCompletoArquivo);
                foreach (DataSet ds in listaDataSet)
                {
                    // Only the first table of each DataSet is exported. A DataSet with no tables
                    // makes this indexer throw.
                    DataTable dt = ds.Tables[0];
                    // Cria uma worksheet com o nome passado deontro estrutura do excel
                    var ws = pck.Workbook.Worksheets.Add(dt.TableName);

                    // Here the sheet is added before this check, so a table without columns still
                    // produces an empty sheet.
                    if (dt.Columns.Count > 0)
                    {
                        // Carrega o conteúdo do DataTable para a worksheet a partir da linha inicial
                        int startFromRow = string.IsNullOrEmpty(Heading) ? 1 : 3;
                        ws.Cells["A" + startFromRow].LoadFromDataTable(dt, true);
                         
                        // Cria um estilo default (Comum) para todas as células
                        ws.Cells.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                        ws.Cells.Style.Font.SetFromFont(new System.Drawing.Font("Arial", 12));

                        //Cria um estilo personalizado para o cabeçalho do excel
                        FormatingHeader(ws, startFromRow, dt);

                        // Organiza a estrutura das células e ajusta o conteúdo de cada célula para otimizar o espaçamento conforme o tamanho do conteúdo dela
                        ws.Cells.AutoFitColumns();

                        RemoverColunas(dt, IgnoredColumns, ws);

                        // Laço de repetição para checar os dados de cada coluna
                        List<int> DateColumns = new List<int>();
                        for (int indice = 0; indice < dt.Columns.Count; indice++)
                        {
                            // Caso o tipo de dado da coluna corrente sejá Data e Hora, formata a coluna para o tipo "dd/mm/yyyy hh:mm:ss"
                            if (dt.Columns[indice].DataType.Name.Equals("DateTime"))
                            {
                                DateColumns.Add(indice);
                            }
                        }
                        foreach (int colIndex in DateColumns)
                        {
                            ws.Column(colIndex + 1).Style.Numberformat.Format = "dd/mm/yyyy hh:mm:ss";
                        }

                        //adiciona o título ao arquivo
                        if (!string.IsNullOrEmpty(Heading))
                        { 
                            ws.Cells["A1"].Value = Heading;
                            ws.Cells["A1"].Style.Font.Size = 20;

                            ws.InsertColumn(1, 1);
                            ws.InsertRow(1, 1);
                            ws.Column(1).Width = 5;
                        }
                    }
                }

                //Salva o arquivo
                pck.SaveAs(dataFile);

                //fecha o arquivo
                dataFile.Close();
                dataFile.Dispose();
            }
            return caminhoCompletoArquivo;
        }

        /// <summary>
        /// Metódo que retira as colunas indesejadas do excel
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="IgnoredColumns"></param>
        /// <param name="ws"></param>
        private static void RemoverColunas(DataTable dataTable, List<string> IgnoredColumns, ExcelWorksheet ws)
        {
            List<int> deletedIndexes = new List<int>();
            // Columns are walked from last to first, so deleting sheet column x + 1 never shifts a
            // column that is still to be checked. For example, ignoring indices 1 and 3 deletes
            // sheet column 4 first, then sheet column 2.
            for (int x = dataTable.Columns.Count - 1; x >= 0; x-- )
            {
                // The match is exact and case-sensitive on ColumnName. IgnoredColumns must not be
                // null whenever the table has columns; pass an empty list to keep every column.
                if (IgnoredColumns.Contains(dataTable.Columns[x].ColumnName))
                {
                    deletedIndexes.Add(x);
                    ws.DeleteColumn(x + 1);

                }
            }
            foreach (int index in deletedIndexes)
            {
                // deletedIndexes is in descending order, so each RemoveAt leaves the remaining
                // indices valid.
                dataTable.Columns.RemoveAt(index);           
            }
        }

        /// <summary>
        /// Metódo utilizado para estilizar o cabeçalho do excel
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="startFromRow"></param>
        /// <param name="dt"></param>
        private void FormatingHeader(ExcelWorksheet ws, int startFromRow, DataTable dt)
        {
            // The range spans the header row over every table column. It is applied before the
            // ignored columns are removed, so it uses the full column count.
            using (ExcelRange rng = ws.Cells[startFromRow, 1, startFromRow, dt.Columns.Count])
            {
                rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                rng.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightBlue);
                rng.Style.Font.Bold = true;
            }
        }
    }
}
