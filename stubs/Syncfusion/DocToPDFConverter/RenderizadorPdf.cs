// Part of the Syncfusion DocToPDFConverter stand-in: lays a WordDocument out on PDF pages with
// PDFsharp. Each section with content starts a page of its own size and margins; paragraphs wrap
// word by word (left, centre, right or justified) and flow onto new pages; tables take the width
// of their grid (or share the page width), a row moving whole to the next page when it does not fit;
// pictures shrink to the width they have; a section's header and footer repeat on each of its pages.
// Floating shapes, text boxes and charts are not drawn.
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Syncfusion.DocIO.DLS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Syncfusion.DocToPDFConverter
{
    /// <summary>
    /// Syncfusion's converter honours text colour, underline, indents, line spacing, list numbering
    /// and cell shading. This renderer draws every word in black, with the font's own line height,
    /// and draws table borders as single 0.5-point black lines.
    /// </summary>
    internal class RenderizadorPdf
    {
        private static readonly Regex Palavras = new Regex(@"\s+|\S+", RegexOptions.Compiled);

        private readonly WordDocument documento;
        private readonly Dictionary<string, XFont> fontes = new Dictionary<string, XFont>();
        private PdfSharp.Pdf.PdfDocument pdf;
        private XGraphics gfx;
        private PaginaSecao pagina;
        private WSection secaoAtual;
        private double y;
        private double topoPagina;
        private double basePagina;

        public RenderizadorPdf(WordDocument documento)
        {
            this.documento = documento;
        }

        private double Topo => topoPagina;

        private double Base => basePagina;

        private double Esquerda => pagina.MargemEsquerda;

        private double LarguraUtil => Math.Max(10, pagina.Largura - pagina.MargemEsquerda - pagina.MargemDireita);

        public PdfSharp.Pdf.PdfDocument Renderizar()
        {
            ResolvedorFontes.Registrar();
            pdf = new PdfSharp.Pdf.PdfDocument();

            // Every section starts on a new page here, whatever its break type. In Syncfusion's
            // layout, a continuous section break keeps the following text on the same page.
            foreach (var secao in documento.Sections)
            {
                // Uma seção esvaziada não gera página.
                if (secao.Body.ChildEntities.Count == 0)
                    continue;

                pagina = secao.Pagina;
                secaoAtual = secao;
                NovaPagina();
                foreach (var entidade in secao.Body.ChildEntities)
                {
                    if (entidade is WParagraph paragrafo)
                        FluirParagrafo(paragrafo);
                    else if (entidade is WTable tabela)
                        FluirTabela(tabela);
                }
            }

            // Um PDF sem páginas não abre: o documento vazio dá uma página em branco.
            if (pdf.PageCount == 0)
            {
                pagina = new PaginaSecao();
                secaoAtual = null;
                NovaPagina();
            }

            gfx?.Dispose();
            gfx = null;
            return pdf;
        }

        private void NovaPagina()
        {
            gfx?.Dispose();
            var novaPagina = pdf.AddPage();
            novaPagina.Width = XUnit.FromPoint(pagina.Largura);
            novaPagina.Height = XUnit.FromPoint(pagina.Altura);
            gfx = XGraphics.FromPdfPage(novaPagina);
            topoPagina = pagina.MargemSuperior;
            basePagina = pagina.Altura - pagina.MargemInferior;

            // O cabeçalho e o rodapé da seção vão em cada página; o texto começa abaixo de um e acaba acima do outro.
            var cabecalho = secaoAtual?.Cabecalho;
            if (cabecalho != null && cabecalho.ChildEntities.Count > 0)
            {
                var altura = LayoutCorpo(cabecalho, Esquerda, pagina.DistanciaCabecalho, LarguraUtil, true);
                topoPagina = Math.Max(topoPagina, pagina.DistanciaCabecalho + altura);
            }
            var rodape = secaoAtual?.Rodape;
            if (rodape != null && rodape.ChildEntities.Count > 0)
            {
                var altura = LayoutCorpo(rodape, Esquerda, 0, LarguraUtil, false);
                var topoRodape = pagina.Altura - pagina.DistanciaRodape - altura;
                LayoutCorpo(rodape, Esquerda, topoRodape, LarguraUtil, true);
                basePagina = Math.Min(basePagina, topoRodape);
            }
            if (basePagina - topoPagina < 20)
                basePagina = topoPagina + 20;
            y = Topo;
        }

        private void FluirParagrafo(WParagraph paragrafo)
        {
            if (y > Topo)
                y += paragrafo.ParagraphFormat.BeforeSpacing;

            var linhas = QuebrarLinhas(paragrafo, LarguraUtil);
            foreach (var linha in linhas)
            {
                if (linha.QuebraPaginaAntes)
                    NovaPagina();
                // Lines move to the next page one by one, with no widow or orphan control and no
                // keep-with-next. Syncfusion's paragraph format carries WidowControl, Keep and
                // KeepFollow for its layout.
                if (y + linha.Altura > Base && y > Topo)
                    NovaPagina();
                DesenharLinha(linha, paragrafo.ParagraphFormat.HorizontalAlignment, Esquerda, y, LarguraUtil);
                y += linha.Altura;
            }

            y += paragrafo.ParagraphFormat.AfterSpacing;
        }

        private void FluirTabela(WTable tabela)
        {
            var larguras = LargurasColunas(tabela, LarguraUtil);
            foreach (var linha in tabela.Rows)
            {
                // A row taller than the usable page height is still drawn whole from the new
                // page's top, running past the bottom margin. Syncfusion's converter can break a
                // row across pages when the row's format allows it.
                var altura = LayoutLinhaTabela(tabela, linha, larguras, Esquerda, y, false);
                if (y + altura > Base && y > Topo)
                    NovaPagina();
                LayoutLinhaTabela(tabela, linha, larguras, Esquerda, y, true);
                y += altura;
            }
        }

        /// <summary>
        /// Mede (e, se desenhar, desenha) um corpo de célula a partir de (x, topo), sem quebra de página.
        /// </summary>
        private double LayoutCorpo(WTextBody corpo, double x, double topo, double largura, bool desenhar)
        {
            var altura = 0.0;
            foreach (var entidade in corpo.ChildEntities)
            {
                if (entidade is WParagraph paragrafo)
                {
                    if (altura > 0)
                        altura += paragrafo.ParagraphFormat.BeforeSpacing;
                    foreach (var linha in QuebrarLinhas(paragrafo, largura))
                    {
                        if (desenhar)
                            DesenharLinha(linha, paragrafo.ParagraphFormat.HorizontalAlignment, x, topo + altura, largura);
                        altura += linha.Altura;
                    }
                    altura += paragrafo.ParagraphFormat.AfterSpacing;
                }
                else if (entidade is WTable tabela)
                {
                    var larguras = LargurasColunas(tabela, largura);
                    foreach (var linha in tabela.Rows)
                        altura += LayoutLinhaTabela(tabela, linha, larguras, x, topo + altura, desenhar);
                }
            }
            return altura;
        }

        private double LayoutLinhaTabela(WTable tabela, WTableRow linha, List<double> larguras, double x, double topo, bool desenhar)
        {
            var alturaMinimaTexto = Fonte(null).GetHeight();
            var altura = Math.Max(linha.AlturaMinima, 0);
            var celulas = new List<Tuple<WTableCell, double, double, Paddings>>();

            var coluna = 0;
            var posicao = x;
            foreach (var celula in linha.Cells)
            {
                if (coluna >= larguras.Count)
                    break;
                var largura = larguras.Skip(coluna).Take(celula.Colunas).Sum();
                coluna += celula.Colunas;

                var margens = celula.CellFormat.Paddings.Definido ? celula.CellFormat.Paddings : tabela.TableFormat.Paddings;
                var larguraInterna = Math.Max(1, largura - margens.Left - margens.Right);
                var conteudo = Math.Max(LayoutCorpo(celula, 0, 0, larguraInterna, false), alturaMinimaTexto);
                altura = Math.Max(altura, conteudo + margens.Top + margens.Bottom);
                celulas.Add(Tuple.Create(celula, posicao, largura, margens));
                posicao += largura;
            }

            if (desenhar)
            {
                foreach (var item in celulas)
                {
                    var margens = item.Item4;
                    LayoutCorpo(item.Item1, item.Item2 + margens.Left, topo + margens.Top, Math.Max(1, item.Item3 - margens.Left - margens.Right), true);
                    if (tabela.TableFormat.Borders.BorderType != BorderStyle.None)
                        gfx.DrawRectangle(new XPen(XColors.Black, 0.5), item.Item2, topo, item.Item3, altura);
                }
            }

            return altura;
        }

        /// <summary>
        /// Larguras das colunas: as da grade do arquivo (reduzidas se passam da largura dada) ou a
        /// largura dividida por igual.
        /// </summary>
        private static List<double> LargurasColunas(WTable tabela, double larguraDisponivel)
        {
            var colunas = tabela.Rows.Count == 0 ? 0 : tabela.Rows.Max(l => l.Cells.Sum(c => c.Colunas));
            if (colunas == 0)
                return new List<double>();

            var grade = tabela.LargurasColunas;
            if (grade.Count == colunas && grade.Sum() > 0)
            {
                var escala = Math.Min(1.0, larguraDisponivel / grade.Sum());
                return grade.Select(l => l * escala).ToList();
            }

            return Enumerable.Repeat(larguraDisponivel / colunas, colunas).ToList();
        }

        private List<Linha> QuebrarLinhas(WParagraph paragrafo, double largura)
        {
            var linhas = new List<Linha>();
            var atual = new Linha();
            var quebraPaginaPendente = false;

            Action fechar = () =>
            {
                atual.RemoverEspacosFinais();
                if (atual.Pecas.Count == 0)
                    atual.Acrescentar(Peca.Vazia(Fonte(null)));
                atual.QuebraPaginaAntes = quebraPaginaPendente;
                quebraPaginaPendente = false;
                linhas.Add(atual);
                atual = new Linha();
            };

            foreach (var item in paragrafo.Items)
            {
                if (item is WTextRange trecho)
                {
                    var fonte = Fonte(trecho.CharacterFormat);
                    // A tab becomes four spaces, measured like any other space. Syncfusion's
                    // layout moves text to the paragraph's tab stops instead.
                    var texto = (trecho.Text ?? string.Empty).Replace("\t", "    ").Replace("\r\n", "\n").Replace('\r', '\n');
                    var partes = texto.Split('\n');
                    for (var i = 0; i < partes.Length; i++)
                    {
                        if (i > 0)
                            fechar();
                        foreach (Match palavra in Palavras.Matches(partes[i]))
                        {
                            var espaco = char.IsWhiteSpace(palavra.Value[0]);
                            if (espaco)
                            {
                                if (atual.Pecas.Count > 0)
                                    atual.Acrescentar(Peca.Texto(" ", fonte, Medir(" ", fonte), true));
                                continue;
                            }

                            var larguraPalavra = Medir(palavra.Value, fonte);
                            if (atual.Largura + larguraPalavra > largura && atual.TemConteudo)
                                fechar();

                            if (larguraPalavra <= largura)
                            {
                                atual.Acrescentar(Peca.Texto(palavra.Value, fonte, larguraPalavra, false));
                                continue;
                            }

                            // Uma palavra maior que a linha é partida letra a letra.
                            var pedaco = string.Empty;
                            foreach (var letra in palavra.Value)
                            {
                                var tentativa = pedaco + letra;
                                if (pedaco.Length > 0 && atual.Largura + Medir(tentativa, fonte) > largura)
                                {
                                    atual.Acrescentar(Peca.Texto(pedaco, fonte, Medir(pedaco, fonte), false));
                                    fechar();
                                    tentativa = letra.ToString();
                                }
                                pedaco = tentativa;
                            }
                            if (pedaco.Length > 0)
                                atual.Acrescentar(Peca.Texto(pedaco, fonte, Medir(pedaco, fonte), false));
                        }
                    }
                }
                else if (item is Break quebra)
                {
                    fechar();
                    if (quebra.BreakType == BreakType.PageBreak)
                        quebraPaginaPendente = true;
                }
                else if (item is WPicture figura && figura.Dados != null && figura.Dados.Length > 0)
                {
                    double larguraFigura = figura.Width > 0 ? figura.Width : 100;
                    double alturaFigura = figura.Height > 0 ? figura.Height : 100;
                    var alturaMaxima = Math.Max(10, pagina.Altura - pagina.MargemSuperior - pagina.MargemInferior);
                    var escala = Math.Min(1.0, Math.Min(largura / larguraFigura, alturaMaxima / alturaFigura));
                    larguraFigura *= escala;
                    alturaFigura *= escala;

                    if (atual.Largura + larguraFigura > largura && atual.TemConteudo)
                        fechar();
                    atual.Acrescentar(Peca.Imagem(figura.Dados, larguraFigura, alturaFigura));
                }
            }

            if (atual.Pecas.Count > 0 || linhas.Count == 0 || quebraPaginaPendente)
                fechar();
            linhas[linhas.Count - 1].Ultima = true;
            return linhas;
        }

        private void DesenharLinha(Linha linha, HorizontalAlignment alinhamento, double x, double topo, double largura)
        {
            var sobra = Math.Max(0, largura - linha.Largura);
            var deslocamento = 0.0;
            var extraPorEspaco = 0.0;
            if (alinhamento == HorizontalAlignment.Center)
                deslocamento = sobra / 2;
            else if (alinhamento == HorizontalAlignment.Right)
                deslocamento = sobra;
            else if (alinhamento == HorizontalAlignment.Justify && !linha.Ultima)
            {
                var espacos = linha.Pecas.Count(p => p.Espaco);
                if (espacos > 0)
                    extraPorEspaco = sobra / espacos;
            }

            var linhaBase = topo + linha.Ascendente;
            var posicao = x + deslocamento;
            foreach (var peca in linha.Pecas)
            {
                if (peca.Dados != null)
                {
                    using (var ms = new MemoryStream(peca.Dados))
                    using (var imagem = XImage.FromStream(ms))
                        gfx.DrawImage(imagem, posicao, linhaBase - peca.Altura, peca.Largura, peca.Altura);
                }
                else if (!peca.Espaco && peca.Conteudo.Length > 0)
                {
                    gfx.DrawString(peca.Conteudo, peca.Fonte, XBrushes.Black, posicao, linhaBase);
                }
                posicao += peca.Largura + (peca.Espaco ? extraPorEspaco : 0);
            }
        }

        private double Medir(string texto, XFont fonte)
        {
            return gfx.MeasureString(texto, fonte).Width;
        }

        private XFont Fonte(WCharacterFormat formato)
        {
            var nome = string.IsNullOrEmpty(formato?.FontName) ? documento.FontePadrao : formato.FontName;
            var tamanho = formato != null && formato.FontSize > 0 ? formato.FontSize : documento.TamanhoPadrao;
            var estilo = XFontStyleEx.Regular;
            if (formato != null && formato.Bold)
                estilo |= XFontStyleEx.Bold;
            if (formato != null && formato.Italic)
                estilo |= XFontStyleEx.Italic;

            var chave = nome + "|" + tamanho + "|" + (int)estilo;
            XFont fonte;
            if (!fontes.TryGetValue(chave, out fonte))
            {
                fonte = new XFont(nome, tamanho, estilo);
                fontes[chave] = fonte;
            }
            return fonte;
        }

        /// <summary>
        /// Uma linha pronta: as peças, a largura e a altura (acima e abaixo da linha de base).
        /// </summary>
        private class Linha
        {
            public List<Peca> Pecas { get; } = new List<Peca>();

            public double Largura { get; private set; }

            public double Ascendente { get; private set; }

            public double Descendente { get; private set; }

            public double Altura => Ascendente + Descendente;

            public bool QuebraPaginaAntes { get; set; }

            public bool Ultima { get; set; }

            public bool TemConteudo => Pecas.Any(p => !p.Espaco);

            public void Acrescentar(Peca peca)
            {
                Pecas.Add(peca);
                Largura += peca.Largura;
                Ascendente = Math.Max(Ascendente, peca.Ascendente);
                Descendente = Math.Max(Descendente, peca.Descendente);
            }

            public void RemoverEspacosFinais()
            {
                while (Pecas.Count > 0 && Pecas[Pecas.Count - 1].Espaco && Pecas.Any(p => !p.Espaco))
                {
                    Largura -= Pecas[Pecas.Count - 1].Largura;
                    Pecas.RemoveAt(Pecas.Count - 1);
                }
            }
        }

        /// <summary>
        /// Um pedaço de linha: uma palavra, um espaço ou uma imagem.
        /// </summary>
        private class Peca
        {
            public string Conteudo { get; private set; } = string.Empty;

            public XFont Fonte { get; private set; }

            public byte[] Dados { get; private set; }

            public double Largura { get; private set; }

            public double Altura { get; private set; }

            public double Ascendente { get; private set; }

            public double Descendente { get; private set; }

            public bool Espaco { get; private set; }

            public static Peca Texto(string conteudo, XFont fonte, double largura, bool espaco)
            {
                var peca = new Peca { Conteudo = conteudo, Fonte = fonte, Largura = largura, Espaco = espaco };
                peca.MedirAltura(fonte);
                return peca;
            }

            public static Peca Vazia(XFont fonte)
            {
                var peca = new Peca { Fonte = fonte, Espaco = true };
                peca.MedirAltura(fonte);
                return peca;
            }

            public static Peca Imagem(byte[] dados, double largura, double altura)
            {
                return new Peca { Dados = dados, Largura = largura, Altura = altura, Ascendente = altura };
            }

            private void MedirAltura(XFont fonte)
            {
                var alturaLinha = fonte.GetHeight();
                var metricas = fonte.Metrics;
                var total = (double)metricas.Ascent + metricas.Descent;
                Ascendente = total > 0 ? alturaLinha * metricas.Ascent / total : alturaLinha * 0.8;
                Descendente = alturaLinha - Ascendente;
                Altura = alturaLinha;
            }
        }
    }
}
