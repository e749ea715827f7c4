// Stand-in for Syncfusion DocIO's WordDocument: a Word document as sections of paragraphs and
// tables. A .docx is read through DocumentFormat.OpenXml (LeitorDocx); DocToPDFConverter renders it
// with PDFsharp. Charts are not read, so the chart converter is only kept.
using Syncfusion.DocIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syncfusion.DocIO.DLS
{
    public class WordDocument : IDisposable
    {
        /// <summary>
        /// Um documento novo, sem seções.
        /// </summary>
        public WordDocument()
        {
        }

        /// <summary>
        /// Abre o arquivo do caminho dado.
        /// </summary>
        public WordDocument(string fileName, FormatType formatType)
        {
            LeitorDocx.Ler(fileName, this);
        }

        public WSectionCollection Sections { get; } = new WSectionCollection();

        /// <summary>
        /// Conversor de gráficos para imagem; o documento não lê gráficos, então só é guardado.
        /// </summary>
        public Syncfusion.OfficeChartToImageConverter.ChartToImageConverter ChartToImageConverter { get; set; }

        /// <summary>
        /// Fonte padrão do documento (do próprio arquivo, quando ele a dá).
        /// </summary>
        internal string FontePadrao { get; set; } = "Calibri";

        internal float TamanhoPadrao { get; set; } = 11f;

        public WSection AddSection()
        {
            var secao = new WSection();
            Sections.Add(secao);
            return secao;
        }

        /// <summary>
        /// Acrescenta ao fim deste documento uma cópia de cada seção do outro.
        /// </summary>
        public void ImportContent(WordDocument doc, ImportOptions importOptions)
        {
            if (Sections.Count == 0)
            {
                FontePadrao = doc.FontePadrao;
                TamanhoPadrao = doc.TamanhoPadrao;
            }
            foreach (var secao in doc.Sections.ToList())
                Sections.Add(secao.Clone());
        }

        /// <summary>
        /// Troca cada ocorrência de given por replace no texto do documento (tabelas incluídas),
        /// também quando a ocorrência está partida entre trechos de formatos diferentes, e diz
        /// quantas trocou.
        /// </summary>
        public int Replace(string given, string replace, bool caseSensitive, bool wholeWord)
        {
            if (string.IsNullOrEmpty(given))
                return 0;
            var total = 0;
            foreach (var secao in Sections)
                total += Trocar(secao.Body, given, replace ?? string.Empty, caseSensitive, wholeWord);
            return total;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }

        private static int Trocar(WTextBody corpo, string procurado, string novo, bool diferenciaMaiusculas, bool palavraInteira)
        {
            var total = 0;
            foreach (var filho in corpo.ChildEntities)
            {
                if (filho is WParagraph paragrafo)
                {
                    // Trechos de texto seguidos formam um bloco; uma quebra ou imagem separa blocos.
                    var bloco = new List<WTextRange>();
                    foreach (var item in paragrafo.Items)
                    {
                        if (item is WTextRange trecho)
                        {
                            bloco.Add(trecho);
                            continue;
                        }
                        total += TrocarNoBloco(bloco, procurado, novo, diferenciaMaiusculas, palavraInteira);
                        bloco.Clear();
                    }
                    total += TrocarNoBloco(bloco, procurado, novo, diferenciaMaiusculas, palavraInteira);
                }
                else if (filho is WTable tabela)
                {
                    foreach (var linha in tabela.Rows)
                        foreach (var celula in linha.Cells)
                            total += Trocar(celula, procurado, novo, diferenciaMaiusculas, palavraInteira);
                }
            }
            return total;
        }

        private static int TrocarNoBloco(List<WTextRange> bloco, string procurado, string novo, bool diferenciaMaiusculas, bool palavraInteira)
        {
            if (bloco.Count == 0)
                return 0;

            var comparacao = diferenciaMaiusculas ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var total = 0;
            var inicioBusca = 0;
            while (true)
            {
                var texto = string.Concat(bloco.Select(t => t.Text));
                var posicao = texto.IndexOf(procurado, inicioBusca, comparacao);
                if (posicao < 0)
                    return total;

                var fim = posicao + procurado.Length;
                if (palavraInteira && !EhPalavraInteira(texto, posicao, fim))
                {
                    inicioBusca = posicao + 1;
                    continue;
                }

                // O texto novo fica no trecho onde a ocorrência começa; o resto dela sai dos trechos seguintes.
                var deslocamento = 0;
                var colocado = false;
                foreach (var trecho in bloco)
                {
                    var inicioTrecho = deslocamento;
                    var fimTrecho = deslocamento + trecho.Text.Length;
                    deslocamento = fimTrecho;
                    if (fimTrecho <= posicao)
                        continue;
                    if (inicioTrecho >= fim)
                        break;

                    var corteInicio = Math.Max(posicao, inicioTrecho) - inicioTrecho;
                    var corteFim = Math.Min(fim, fimTrecho) - inicioTrecho;
                    var sb = new StringBuilder(trecho.Text);
                    sb.Remove(corteInicio, corteFim - corteInicio);
                    if (!colocado)
                    {
                        sb.Insert(corteInicio, novo);
                        colocado = true;
                    }
                    trecho.Text = sb.ToString();
                }

                total++;
                inicioBusca = posicao + novo.Length;
            }
        }

        private static bool EhPalavraInteira(string texto, int inicio, int fim)
        {
            if (inicio > 0 && EhLetra(texto[inicio]) && EhLetra(texto[inicio - 1]))
                return false;
            if (fim < texto.Length && EhLetra(texto[fim - 1]) && EhLetra(texto[fim]))
                return false;
            return true;
        }

        private static bool EhLetra(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
