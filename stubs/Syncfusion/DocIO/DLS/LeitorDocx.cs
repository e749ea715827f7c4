// Part of the Syncfusion DocIO stand-in: reads a .docx through DocumentFormat.OpenXml into the
// WordDocument model. It keeps what the PDF rendering uses: sections with their page size and
// margins, paragraphs (alignment, spacing, text runs with font, size, bold and italic, line and page
// breaks, inline pictures), tables (column widths, row heights, cells, whether borders show) and
// each section's default header and footer.
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
    /// <summary>
    /// Syncfusion's WordDocument keeps far more of a .docx than this reader: lists, fields,
    /// bookmarks, footnotes, text colour, underline, indents and line spacing all exist in its
    /// model. Here they are dropped while reading.
    /// </summary>
    internal static class LeitorDocx
    {
        private const double TwipsPorPonto = 20.0;
        private const double EmuPorPonto = 12700.0;

        public static void Ler(string caminho, WordDocument documento)
        {
            using (var arquivo = WordprocessingDocument.Open(caminho, false))
            {
                var principal = arquivo.MainDocumentPart;
                LerPadroes(principal, documento);

                var corpo = principal.Document.Body;
                var secao = new WSection();
                foreach (var elemento in Blocos(corpo))
                {
                    if (elemento is W.Paragraph paragrafo)
                    {
                        secao.Body.ChildEntities.Add(LerParagrafo(paragrafo, principal));
                        var fimSecao = paragrafo.ParagraphProperties?.SectionProperties;
                        if (fimSecao != null)
                        {
                            FecharSecao(secao, fimSecao, principal, documento);
                            secao = new WSection();
                        }
                    }
                    else if (elemento is W.Table tabela)
                    {
                        secao.Body.ChildEntities.Add(LerTabela(tabela, principal));
                    }
                }

                FecharSecao(secao, corpo.GetFirstChild<W.SectionProperties>(), principal, documento);
            }
        }

        /// <summary>
        /// Dá à seção a página, o cabeçalho e o rodapé dela; a seção sem cabeçalho ou rodapé próprio
        /// repete os da anterior.
        /// </summary>
        private static void FecharSecao(WSection secao, W.SectionProperties propriedades, MainDocumentPart principal, WordDocument documento)
        {
            var anterior = documento.Sections.Count > 0 ? documento.Sections[documento.Sections.Count - 1] : null;
            if (propriedades != null)
            {
                secao.Pagina = LerPagina(propriedades);
                secao.Cabecalho = LerCabecalhoOuRodape(propriedades.Elements<W.HeaderReference>().Select(r => Tuple.Create(r.Type?.Value, r.Id?.Value)), principal);
                secao.Rodape = LerCabecalhoOuRodape(propriedades.Elements<W.FooterReference>().Select(r => Tuple.Create(r.Type?.Value, r.Id?.Value)), principal);
            }
            if (secao.Cabecalho == null && anterior?.Cabecalho != null)
                secao.Cabecalho = (WTextBody)anterior.Cabecalho.Copiar();
            if (secao.Rodape == null && anterior?.Rodape != null)
                secao.Rodape = (WTextBody)anterior.Rodape.Copiar();
            documento.Sections.Add(secao);
        }

        /// <summary>
        /// O cabeçalho (ou rodapé) padrão da seção, o das páginas comuns.
        /// </summary>
        private static WTextBody LerCabecalhoOuRodape(IEnumerable<Tuple<W.HeaderFooterValues?, string>> referencias, MainDocumentPart principal)
        {
            var lista = referencias.ToList();
            // One header or footer per section is kept: the default one, or else the first listed.
            // Syncfusion's WSection keeps the first-page, odd and even headers and footers apart.
            var escolhida = lista.FirstOrDefault(r => r.Item1 == null || r.Item1 == W.HeaderFooterValues.Default) ?? lista.FirstOrDefault();
            if (escolhida == null || string.IsNullOrEmpty(escolhida.Item2))
                return null;

            var parte = principal.GetPartById(escolhida.Item2);
            OpenXmlElement raiz = (parte as HeaderPart)?.Header ?? (OpenXmlElement)(parte as FooterPart)?.Footer;
            if (raiz == null)
                return null;

            var corpo = new WTextBody();
            foreach (var elemento in Blocos(raiz))
            {
                if (elemento is W.Paragraph paragrafo)
                    corpo.ChildEntities.Add(LerParagrafo(paragrafo, parte));
                else if (elemento is W.Table tabela)
                    corpo.ChildEntities.Add(LerTabela(tabela, parte));
            }
            return corpo;
        }

        /// <summary>
        /// Parágrafos e tabelas de um corpo, com o conteúdo dos controles de conteúdo aberto.
        /// </summary>
        private static IEnumerable<OpenXmlElement> Blocos(OpenXmlElement corpo)
        {
            foreach (var filho in corpo.ChildElements)
            {
                if (filho is W.Paragraph || filho is W.Table)
                {
                    yield return filho;
                }
                else if (filho is W.SdtBlock controle && controle.SdtContentBlock != null)
                {
                    foreach (var interno in Blocos(controle.SdtContentBlock))
                        yield return interno;
                }
            }
        }

        /// <summary>
        /// Only the document defaults and the default paragraph style give the document-wide ASCII
        /// font and size. Named paragraph and character styles on each paragraph or run are never
        /// followed, so a font, size or alignment set only through a style is lost. Syncfusion
        /// resolves each entity's own style chain.
        /// </summary>
        private static void LerPadroes(MainDocumentPart principal, WordDocument documento)
        {
            var estilos = principal.StyleDefinitionsPart?.Styles;
            if (estilos == null)
                return;

            var padrao = estilos.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle;
            AplicarPadrao(padrao?.GetFirstChild<W.RunFonts>(), padrao?.GetFirstChild<W.FontSize>(), documento);

            var normal = estilos.Elements<W.Style>().FirstOrDefault(e => e.Type != null && e.Type.Value == W.StyleValues.Paragraph && e.Default != null && e.Default.Value);
            var fonte = normal?.StyleRunProperties;
            AplicarPadrao(fonte?.GetFirstChild<W.RunFonts>(), fonte?.GetFirstChild<W.FontSize>(), documento);
        }

        private static void AplicarPadrao(W.RunFonts fontes, W.FontSize tamanho, WordDocument documento)
        {
            if (!string.IsNullOrEmpty(fontes?.Ascii?.Value))
                documento.FontePadrao = fontes.Ascii.Value;
            float meiosPontos;
            if (tamanho?.Val?.Value != null && float.TryParse(tamanho.Val.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out meiosPontos))
                documento.TamanhoPadrao = meiosPontos / 2f;
        }

        private static WParagraph LerParagrafo(W.Paragraph origem, OpenXmlPart principal)
        {
            var paragrafo = new WParagraph();
            var propriedades = origem.ParagraphProperties;
            var alinhamento = propriedades?.Justification?.Val;
            if (alinhamento != null)
            {
                var valor = alinhamento.Value;
                if (valor == W.JustificationValues.Center)
                    paragrafo.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Center;
                else if (valor == W.JustificationValues.Right || valor == W.JustificationValues.End)
                    paragrafo.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Right;
                else if (valor == W.JustificationValues.Both || valor == W.JustificationValues.Distribute)
                    paragrafo.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Justify;
            }

            var espacamento = propriedades?.SpacingBetweenLines;
            paragrafo.ParagraphFormat.BeforeSpacing = (float)(Numero(espacamento?.Before?.Value) / TwipsPorPonto);
            paragrafo.ParagraphFormat.AfterSpacing = (float)(Numero(espacamento?.After?.Value) / TwipsPorPonto);

            // Runs inside hyperlinks and fields are reached through Descendants and join the
            // paragraph as plain text. Syncfusion keeps them as WField items, and keeps text boxes
            // as WTextBox items in the paragraph.
            foreach (var corrida in origem.Descendants<W.Run>())
            {
                // Caixas de texto e textos alternativos ficam de fora do fluxo do parágrafo.
                if (corrida.Ancestors<W.TextBoxContent>().Any())
                    continue;

                var formato = LerFormato(corrida.RunProperties);
                WTextRange trecho = null;
                foreach (var peca in corrida.ChildElements)
                {
                    string texto = null;
                    if (peca is W.Text t)
                        texto = t.Text;
                    else if (peca is W.TabChar)
                        texto = "\t";
                    else if (peca is W.NoBreakHyphen)
                        texto = "-";

                    if (texto != null)
                    {
                        if (trecho == null)
                        {
                            trecho = (WTextRange)paragrafo.AppendText(texto);
                            CopiarFormato(formato, trecho.CharacterFormat);
                        }
                        else
                        {
                            trecho.Text += texto;
                        }
                        continue;
                    }

                    trecho = null;
                    if (peca is W.Break quebra)
                    {
                        var pagina = quebra.Type != null && quebra.Type.Value == W.BreakValues.Page;
                        paragrafo.AppendBreak(pagina ? BreakType.PageBreak : BreakType.LineBreak);
                    }
                    else if (peca is W.CarriageReturn)
                    {
                        paragrafo.AppendBreak(BreakType.LineBreak);
                    }
                    else if (peca is W.Drawing || peca is AlternateContent)
                    {
                        // Numa alternativa de compatibilidade vale o primeiro desenho (o da escolha principal).
                        var desenho = peca as W.Drawing ?? peca.Descendants<W.Drawing>().FirstOrDefault();
                        var figura = desenho == null ? null : LerFigura(desenho, principal);
                        if (figura != null)
                            paragrafo.Acrescentar(figura);
                    }
                }
            }

            return paragrafo;
        }

        private static WCharacterFormat LerFormato(W.RunProperties propriedades)
        {
            var formato = new WCharacterFormat();
            if (propriedades == null)
                return formato;

            formato.Bold = Ligado(propriedades.Bold);
            formato.Italic = Ligado(propriedades.Italic);
            if (!string.IsNullOrEmpty(propriedades.RunFonts?.Ascii?.Value))
                formato.FontName = propriedades.RunFonts.Ascii.Value;
            var meiosPontos = Numero(propriedades.FontSize?.Val?.Value);
            if (meiosPontos > 0)
                formato.FontSize = (float)(meiosPontos / 2);
            return formato;
        }

        private static void CopiarFormato(WCharacterFormat origem, WCharacterFormat destino)
        {
            destino.FontName = origem.FontName;
            destino.FontSize = origem.FontSize;
            destino.Bold = origem.Bold;
            destino.Italic = origem.Italic;
        }

        private static bool Ligado(W.OnOffType valor)
        {
            return valor != null && (valor.Val == null || valor.Val.Value);
        }

        /// <summary>
        /// Anchored (floating) pictures are read like inline ones, at the run's place in the text.
        /// Syncfusion's WPicture keeps their text wrapping style and position.
        /// </summary>
        private static WPicture LerFigura(W.Drawing desenho, OpenXmlPart principal)
        {
            var blip = desenho.Descendants<A.Blip>().FirstOrDefault();
            var id = blip?.Embed?.Value;
            if (string.IsNullOrEmpty(id))
                return null;

            var parte = principal.GetPartById(id) as ImagePart;
            if (parte == null)
                return null;

            byte[] dados;
            using (var fluxo = parte.GetStream(FileMode.Open, FileAccess.Read))
            using (var ms = new MemoryStream())
            {
                fluxo.CopyTo(ms);
                dados = ms.ToArray();
            }

            // O PDF recebe PNG, JPEG ou BMP; outro formato é convertido para PNG, ou a figura fica de fora.
            var tipo = (parte.ContentType ?? string.Empty).ToLowerInvariant();
            if (tipo != "image/png" && tipo != "image/jpeg" && tipo != "image/jpg" && tipo != "image/bmp")
            {
                try
                {
                    using (var entrada = new MemoryStream(dados))
                    using (var imagem = System.Drawing.Image.FromStream(entrada))
                    using (var saida = new MemoryStream())
                    {
                        imagem.Save(saida, System.Drawing.Imaging.ImageFormat.Png);
                        dados = saida.ToArray();
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            var extensao = desenho.Descendants<DW.Extent>().FirstOrDefault();
            var largura = extensao?.Cx?.Value ?? 0L;
            var altura = extensao?.Cy?.Value ?? 0L;
            return new WPicture
            {
                Dados = dados,
                Width = (float)(largura / EmuPorPonto),
                Height = (float)(altura / EmuPorPonto)
            };
        }

        private static WTable LerTabela(W.Table origem, OpenXmlPart principal)
        {
            var tabela = new WTable();
            var propriedades = origem.GetFirstChild<W.TableProperties>();
            // Only whether any border shows is kept, and it becomes one single-line style for the
            // whole table. Syncfusion keeps each border's own style, width and colour, and the
            // cells' shading.
            tabela.TableFormat.Borders.BorderType = TemBordas(propriedades, principal) ? BorderStyle.Single : BorderStyle.None;

            var grade = origem.GetFirstChild<W.TableGrid>();
            if (grade != null)
            {
                foreach (var coluna in grade.Elements<W.GridColumn>())
                    tabela.LargurasColunas.Add(Numero(coluna.Width?.Value) / TwipsPorPonto);
            }

            foreach (var linhaOrigem in origem.Elements<W.TableRow>())
            {
                var linha = new WTableRow();
                var altura = linhaOrigem.TableRowProperties?.GetFirstChild<W.TableRowHeight>();
                if (altura?.Val != null)
                    linha.AlturaMinima = altura.Val.Value / TwipsPorPonto;

                foreach (var celulaOrigem in linhaOrigem.Elements<W.TableCell>())
                {
                    var celula = new WTableCell();
                    var propriedadesCelula = celulaOrigem.TableCellProperties;
                    var largura = propriedadesCelula?.TableCellWidth;
                    if (largura?.Type != null && largura.Type.Value == W.TableWidthUnitValues.Dxa)
                        celula.Largura = Numero(largura.Width?.Value) / TwipsPorPonto;
                    // Horizontal spans are read, but vertical merges (vMerge) are not, so
                    // merged-down cells stay separate cells. Syncfusion keeps them in
                    // CellFormat.VerticalMerge.
                    if (propriedadesCelula?.GridSpan?.Val != null)
                        celula.Colunas = System.Math.Max(1, propriedadesCelula.GridSpan.Val.Value);

                    foreach (var elemento in Blocos(celulaOrigem))
                    {
                        if (elemento is W.Paragraph paragrafo)
                            celula.ChildEntities.Add(LerParagrafo(paragrafo, principal));
                        else if (elemento is W.Table interna)
                            celula.ChildEntities.Add(LerTabela(interna, principal));
                    }
                    linha.Cells.Add(celula);
                }
                tabela.Rows.Add(linha);
            }

            return tabela;
        }

        /// <summary>
        /// As bordas da própria tabela, ou senão as do estilo dela (e dos estilos em que ele se baseia).
        /// </summary>
        private static bool TemBordas(W.TableProperties propriedades, OpenXmlPart parte)
        {
            var proprias = propriedades?.TableBorders;
            if (proprias != null)
                return BordasVisiveis(proprias);

            var principal = parte as MainDocumentPart ?? (parte.OpenXmlPackage as WordprocessingDocument)?.MainDocumentPart;
            var estilos = principal?.StyleDefinitionsPart?.Styles;
            var idEstilo = propriedades?.TableStyle?.Val?.Value;
            var visitados = new HashSet<string>();
            while (estilos != null && !string.IsNullOrEmpty(idEstilo) && visitados.Add(idEstilo))
            {
                var estilo = estilos.Elements<W.Style>().FirstOrDefault(e => e.StyleId?.Value == idEstilo);
                if (estilo == null)
                    break;
                var bordas = estilo.StyleTableProperties?.TableBorders;
                if (bordas != null)
                    return BordasVisiveis(bordas);
                idEstilo = estilo.BasedOn?.Val?.Value;
            }
            return false;
        }

        private static bool BordasVisiveis(W.TableBorders bordas)
        {
            return bordas.ChildElements.OfType<W.BorderType>().Any(b => b.Val != null && b.Val.Value != W.BorderValues.None && b.Val.Value != W.BorderValues.Nil);
        }

        /// <summary>
        /// Orientation and text columns of the section are not read. Syncfusion keeps them in
        /// PageSetup.Orientation and the section's Columns.
        /// </summary>
        private static PaginaSecao LerPagina(W.SectionProperties propriedades)
        {
            var pagina = new PaginaSecao();
            var tamanho = propriedades.GetFirstChild<W.PageSize>();
            if (tamanho?.Width != null)
                pagina.Largura = tamanho.Width.Value / TwipsPorPonto;
            if (tamanho?.Height != null)
                pagina.Altura = tamanho.Height.Value / TwipsPorPonto;

            var margens = propriedades.GetFirstChild<W.PageMargin>();
            if (margens?.Top != null)
                pagina.MargemSuperior = System.Math.Abs(margens.Top.Value) / TwipsPorPonto;
            if (margens?.Bottom != null)
                pagina.MargemInferior = System.Math.Abs(margens.Bottom.Value) / TwipsPorPonto;
            if (margens?.Left != null)
                pagina.MargemEsquerda = margens.Left.Value / TwipsPorPonto;
            if (margens?.Right != null)
                pagina.MargemDireita = margens.Right.Value / TwipsPorPonto;
            if (margens?.Header != null)
                pagina.DistanciaCabecalho = margens.Header.Value / TwipsPorPonto;
            if (margens?.Footer != null)
                pagina.DistanciaRodape = margens.Footer.Value / TwipsPorPonto;
            return pagina;
        }

        private static double Numero(string valor)
        {
            double numero;
            return double.TryParse(valor, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out numero) ? numero : 0;
        }
    }
}
