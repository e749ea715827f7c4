/*
 * Stores property appraisals and turns them into PDF reports. Every outcome is reported through a
 * Retorno whose Sucesso and Mensagem carry failures. InsertAvaliacaoImovel maps the incoming DTO
 * to an entity with status 10900 and saves it with the caller's context. GeraPDFAvaliacaoImovel
 * loads the appraisal header and checklist and fetches its photos. It then fills a Word template
 * with Syncfusion DocIO, converts it to PDF, writes the file and stores its URL with status 10901.
 * InsertAssinaturaAvaliacaoImovel stores the signed file name with status 10902. Both of these
 * re-read the appraisal through SelectAvaliacaoImovel to build their result.
 */
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Relatorios;
using SydeRo;
using QualeMex.AvaliacaoImovels;
using WellaNix.AvaliacaoImovels;
using ZenraVel.Retornos;
using BelreVik.AvaliacaoImovels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIO;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf;

namespace MibeTec.AvaliacaoImovels
{
    /// <summary>
    /// The public methods report errors through Retorno instead of throwing.
    /// GeraArquivoPDFAvaliacaoImovel and resizeImage have no catch of their own, so their
    /// exceptions reach whoever calls them directly.
    /// </summary>
    public class AvaliacaoImovelBusiness : BaseBusiness<AvaliacaoImovelDTO>
    {
        /// <summary>
        /// A separate repository instance is created for each business object and used for inserts
        /// and list queries.
        /// </summary>
        private readonly AvaliacaoImovelRepositorio _avaliacaoImovelRepositorio;

        public AvaliacaoImovelBusiness()
        {
            _avaliacaoImovelRepositorio = new AvaliacaoImovelRepositorio();
        }

        /// <summary>
        /// Saves through the context supplied by the caller rather than opening one here. On
        /// success, Data holds the Id that the saved entity carries.
        /// </summary>
        public Retorno<int> InsertAvaliacaoImovel(Context context, AvaliacaoImovelDTO avaliacaoImovel)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                AvaliacaoImovel avaliacaoImovelSalvo = _avaliacaoImovelRepositorio.Save(context, InsertEntidade(avaliacaoImovel));

                // A null result from Save and a thrown exception both produce Sucesso false with
                // the same message, so a caller cannot tell them apart.
                if (avaliacaoImovelSalvo != null)
                {
                    retorno.Data = avaliacaoImovelSalvo.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }

        /// <summary>
        /// Copies the DTO fields one by one. IdStatusAvaliacaoImovel is always 10900 for a new row,
        /// whatever the DTO holds. DataEnvio and DataRealizacao are converted with the pt-BR date
        /// format, which reads text day first (dd/MM/yyyy). A value that fails conversion throws,
        /// and InsertAvaliacaoImovel catches it.
        /// </summary>
        private AvaliacaoImovel InsertEntidade(AvaliacaoImovelDTO avaliacaoImovel)
        {

            AvaliacaoImovel avaliacaoImovelEntidade = new AvaliacaoImovel()
            {
                IdDiretoria = avaliacaoImovel.IdDiretoria,
                IdRegional = avaliacaoImovel.IdRegional,
                IdFilial = avaliacaoImovel.IdFilial,
                IdDiretor = avaliacaoImovel.IdDiretor,
                IdGerenteRegional = avaliacaoImovel.IdGerenteRegional,
                IdGerenteFilial = avaliacaoImovel.IdGerenteFilial,
                IdSupervisor = avaliacaoImovel.IdSupervisor,
                IdExecutor = avaliacaoImovel.IdExecutor,
                IdCargoExecutor = avaliacaoImovel.IdCargoExecutor,
                IdEmpresa = avaliacaoImovel.IdEmpresa,
                IdTipoAvaliacaoImovel = avaliacaoImovel.IdTipoAvaliacaoImovel,
                IdStatusAvaliacaoImovel = 10900,
                Observacao = avaliacaoImovel.Observacao,
                GUID = avaliacaoImovel.GUID,
                VersaoApp = avaliacaoImovel.VersaoApp,
                DataEnvio = Convert.ToDateTime(avaliacaoImovel.DataEnvio, new CultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(avaliacaoImovel.DataRealizacao, new CultureInfo("pt-br").DateTimeFormat)
            };

            // Every new appraisal starts active.
            avaliacaoImovelEntidade.Ativo = true;
            // Passing a DateTime to Convert.ToDateTime returns the same value, so the pt-BR format
            // has no effect here. DataInclusao is simply the server's local time.
            avaliacaoImovelEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat);

            return avaliacaoImovelEntidade;
        }

        /// <summary>
        /// Opens its own Context instead of taking one from the caller, and changes only the row
        /// whose Id matches. The status is always overwritten. Each PDF field changes only when a
        /// non-empty value is passed, so null keeps the stored value. PDFAvaliacao is stored
        /// exactly as given, while PDFAvaliacaoAssinado is a bare file name that gets the public
        /// folder URL prepended.
        /// </summary>
        public Retorno UpdateAvaliacaoImovel(int IdAvaliacaoImovel, int IdStatusAvaliacaoImovel, string PDFAvaliacao, string PDFAvaliacaoAssinado)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    AvaliacaoImovel avaliacaoImovelAlterar = context.AvaliacaoImovels.FirstOrDefault(w => w.Id == IdAvaliacaoImovel);

                    // An unknown Id is reported as a failure and nothing is saved.
                    if (avaliacaoImovelAlterar != null)
                    {
                        // The status is written even when both PDF arguments are empty.
                        avaliacaoImovelAlterar.IdStatusAvaliacaoImovel = IdStatusAvaliacaoImovel;

                        if (!string.IsNullOrEmpty(PDFAvaliacao))
                        {
                            avaliacaoImovelAlterar.PDFAvaliacao = PDFAvaliacao;
                        }

                        if (!string.IsNullOrEmpty(PDFAvaliacaoAssinado))
                        {
                            avaliacaoImovelAlterar.PDFAvaliacaoAssinado = "http://img.plataforma.example/ArquivosAvaliacaoImovel/" + PDFAvaliacaoAssinado; ;
                        }

                        // DataAtualizacao is set on every successful lookup, whichever fields
                        // changed.
                        avaliacaoImovelAlterar.DataAtualizacao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat);

                        // Nothing reaches the database until SaveChanges. An exception here ends
                        // in the catch below with the same message as a missing row.
                        context.SaveChanges();
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Avaliação";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the appraisal list for a company and user. This is the only method here that
        /// also logs the failure through ErroBusiness, passing the user id, stack trace and
        /// message.
        /// </summary>
        public Retorno<List<AvaliacaoImovelRealizadaDTO>> SelectAvaliacaoImovel(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<AvaliacaoImovelRealizadaDTO>> retorno = new Retorno<List<AvaliacaoImovelRealizadaDTO>>();

            try
            {
                retorno.Data = _avaliacaoImovelRepositorio.SelectAvaliacaoImovel(IdEmpresa, IdUsuario);
            }
            catch (Exception e)
            {
                ErroBusiness erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads the header data first, then the checklist rows with a second query, and attaches
        /// them to the header. If the header query returns null, assigning CheckList throws and the
        /// caller receives Sucesso false.
        /// </summary>
        public Retorno<AvaliacaoImovelPDFDTO> SelectAvaliacaoImovelPDF(int IdAvaliacaoImovel)
        {
            Retorno<AvaliacaoImovelPDFDTO> retorno = new Retorno<AvaliacaoImovelPDFDTO>();

            try
            {
                retorno.Data = _avaliacaoImovelRepositorio.SelectAvaliacaoImovelPDF(IdAvaliacaoImovel);

                List<AvaliacaoImovelPDFCheckListDTO> listaCheckList = _avaliacaoImovelRepositorio.SelectAvaliacaoImovelPDFCheckList(IdAvaliacaoImovel);
                retorno.Data.CheckList = new List<AvaliacaoImovelPDFCheckListDTO>();
                retorno.Data.CheckList = listaCheckList;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
            }

            return retorno;
        }

        /// <summary>
        /// Forwards to AvaliacaoImovelRetornoBusiness and copies either its Data or its failure
        /// message into a new Retorno. It needs no try block, because the called method already
        /// catches its own exceptions.
        /// </summary>
        public Retorno<AvaliacaoImovelRetornoDTO> SelectAvaliacaoImovelRetornoGeral(int IdAvaliacao, int IdEmpresa)
        {
            Retorno<AvaliacaoImovelRetornoDTO> retorno = new Retorno<AvaliacaoImovelRetornoDTO>();

            Retorno<AvaliacaoImovelRetornoDTO> retornoImcompleta = new AvaliacaoImovelRetornoBusiness().SelectAvaliacaoImovelRetornoGeral(IdAvaliacao, IdEmpresa);

            if (!retornoImcompleta.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoImcompleta.Mensagem;
            }
            else
            {
                retorno.Data = retornoImcompleta.Data;
            }

            return retorno;
        }

        /// <summary>
        /// The steps must run in this order. The file is generated before the status update so that
        /// the update can store its URL. The list is then re-read so the returned item reflects
        /// status 10901. caminhoSelectImagemFuncionalidadeIndicador is passed to the photo query,
        /// and caminhoInsertArquivosAvaliacaoImovel is the folder where the PDF is written.
        /// </summary>
        public Retorno<AvaliacaoImovelRealizadaDTO> GeraPDFAvaliacaoImovel(int idAvaliacaoImovel, int IdEmpresa, int IdUsuario, string caminhoSelectImagemFuncionalidadeIndicador, string caminhoInsertArquivosAvaliacaoImovel)
        {
            Retorno<AvaliacaoImovelRealizadaDTO> retornoPDF = new Retorno<AvaliacaoImovelRealizadaDTO>();

            try
            {
                // A fresh business instance is used for the header and checklist lookup. Its
                // Sucesso flag is not checked, so a failed lookup shows up as a null Data further
                // on.
                Retorno<AvaliacaoImovelPDFDTO> retornoDadosPDF = new AvaliacaoImovelBusiness().SelectAvaliacaoImovelPDF(idAvaliacaoImovel);

                Retorno<List<AvaliacaoImovelImagemDTO>> retornoFotos = new RelatorioBusiness().SelectFotosAvaliacaoImovel(idAvaliacaoImovel, caminhoSelectImagemFuncionalidadeIndicador);

                // The template path is the ModeloAvaliacaoImovel app setting, resolved against the
                // application base directory. Any exception from file generation lands in the
                // catch below, and the status is then left unchanged.
                var nomeArquivoPDF = GeraArquivoPDFAvaliacaoImovel(retornoDadosPDF.Data, retornoFotos.Data, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["ModeloAvaliacaoImovel"]), caminhoInsertArquivosAvaliacaoImovel);

                // No signed file is passed (null), so PDFAvaliacaoAssinado keeps whatever value it
                // already holds.
                var retornoStatus = UpdateAvaliacaoImovel(idAvaliacaoImovel, 10901, nomeArquivoPDF, null);

                if (retornoStatus.Sucesso)
                {
                    var retornoAvaliacoes = SelectAvaliacaoImovel(IdEmpresa, IdUsuario);

                    // Picks this appraisal out of the user's refreshed list. The URL assigned next
                    // exists only on the returned object, which matches what was just stored.
                    retornoPDF.Data = retornoAvaliacoes.Data.FirstOrDefault(w => w.IdAvaliacaoImovel == idAvaliacaoImovel);
                    retornoPDF.Data.PDFAvaliacao = nomeArquivoPDF;
                }
                else
                {
                    retornoPDF.Sucesso = false;
                    retornoPDF.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
                }

            }
            catch (Exception)
            {
                retornoPDF.Sucesso = false;
                retornoPDF.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
            }

            return retornoPDF;
        }

        /// <summary>
        /// Copies the template into a new document and fills the {{...}} placeholders. It writes
        /// the checklist into the fifth table of the first section, then appends one clone of the
        /// second section for each pair of photos. Finally it converts the result to PDF and saves
        /// it in pathDestino under a new GUID name. The return value is the public URL of the file,
        /// not its local path.
        /// </summary>
        public string GeraArquivoPDFAvaliacaoImovel(AvaliacaoImovelPDFDTO pdf, List<AvaliacaoImovelImagemDTO> imagens, string arquivo, string pathDestino)
        {
            //Open an existing word document
            WordDocument document = new WordDocument(arquivo, FormatType.Docx);
            // document1 starts empty and receives the template's content, so the template file
            // itself is never modified.
            WordDocument document1 = new WordDocument();
            // pdf.CheckList must not be null. ToList gives a list that is counted and then
            // iterated below.
            List<AvaliacaoImovelPDFCheckListDTO> listaCheckList = pdf.CheckList.ToList();

            // Imports the whole template, keeping the destination document's styles, so later
            // edits apply only to the copy.
            document1.ImportContent(document, ImportOptions.UseDestinationStyles);

            // With case-sensitive and whole-word matching both true, every exact occurrence of
            // each placeholder in the document is replaced.
            document1.Replace("{{LOGRADOURO}}", pdf.Logradouro, true, true);
            document1.Replace("{{NUMERO}}", pdf.Numero, true, true);
            document1.Replace("{{COMPLEMENTO}}", pdf.Complemento, true, true);
            document1.Replace("{{BAIRRO}}", pdf.Bairro, true, true);
            document1.Replace("{{CIDADE}}", pdf.Cidade, true, true);
            document1.Replace("{{UF}}", pdf.UF, true, true);
            document1.Replace("{{CEP}}", pdf.CEP, true, true);
            document1.Replace("{{TIPO}}", pdf.Tipo, true, true);
            document1.Replace("{{MATRICULA}}", pdf.Matricula, true, true);
            document1.Replace("{{REGISTRO}}", pdf.Registro, true, true);
            document1.Replace("{{DATA}}", pdf.Data, true, true);
            document1.Replace("{{AREA}}", pdf.Area, true, true);
            document1.Replace("{{VALORESTIMADO}}", pdf.ValorEstimado, true, true);
            document1.Replace("{{FORMULARIO}}", pdf.Formulario, true, true);
            document1.Replace("{{EXECUTOR}}", pdf.Executor, true, true);

            var dataPorExtenso = "";
            // The weekday name in Portuguese comes from the server's current date, not from the
            // appraisal's own date in pdf.Data.
            switch (DateTime.Now.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    dataPorExtenso = "domingo";
                    break;
                case DayOfWeek.Monday:
                    dataPorExtenso = "segunda-feira";
                    break;
                case DayOfWeek.Tuesday:
                    dataPorExtenso = "terça-feira";
                    break;
                case DayOfWeek.Wednesday:
                    dataPorExtenso = "quarta-feira";
                    break;
                case DayOfWeek.Thursday:
                    dataPorExtenso = "quinta-feira";
                    break;
                case DayOfWeek.Friday:
                    dataPorExtenso = "sexta-feira";
                    break;
                case DayOfWeek.Saturday:
                    dataPorExtenso = "sábado";
                    break;
            }

            document1.Replace("{{DIASEMANA}}", dataPorExtenso, true, true);
            // The day number is written without padding: the 5th becomes 5, not 05.
            document1.Replace("{{DIA}}", DateTime.Now.Day.ToString(), true, true);
            document1.Replace("{{MES}}", "Setembro", true, true);
            document1.Replace("{{ANO}}", "2025", true, true);

            /**
             * CHECK LIST
             * **/
            IWTable iWTable = (IWTable)document1.Sections[0].Tables[4];

            // Two columns need the count divided by two, rounded up. For example, 7 items give
            // quotient 3 and remainder 1, so 4 rows; 6 items give exactly 3 rows.
            int restoCheckList = listaCheckList.Count() % 2;
            int quocienteCheckList = listaCheckList.Count() / 2;
            int rowsCheckList = quocienteCheckList;

            if (restoCheckList > 0)
            {
                rowsCheckList = quocienteCheckList + 1;
            }

            // ResetCells replaces the template table's existing rows with an empty grid of
            // rowsCheckList by 2 cells, which the loop below fills.
            iWTable.ResetCells(rowsCheckList, 2);

            iWTable.TableFormat.IsAutoResized = true;
            iWTable.TableFormat.Paddings.All = 0f;

            var lin = 0;
            var col = 0;

            // Items fill the grid left to right, then downward. Item 0 goes to (0,0), item 1 to
            // (0,1) and item 2 to (1,0). With an odd count, the right cell of the last row stays
            // empty.
            foreach (AvaliacaoImovelPDFCheckListDTO checkList in listaCheckList)
            {
                // Each cell holds one paragraph: the question in bold 9 pt Arial, a line break,
                // then the answer, left-aligned.
                IWParagraph paraTitulo = ((IWTextBody)iWTable[lin, col]).AddParagraph();

                IWTextRange text = paraTitulo.AppendText(checkList.Questionario);
                text.CharacterFormat.FontName = "Arial";
                text.CharacterFormat.FontSize = 9;
                text.CharacterFormat.Bold = true;

                paraTitulo.AppendBreak(BreakType.LineBreak);

                IWTextRange textRow = paraTitulo.AppendText(checkList.Resposta);
                textRow.CharacterFormat.FontName = "Arial";
                textRow.CharacterFormat.FontSize = 9;
                textRow.OwnerParagraph.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;

                // FitText and a 5-point padding are applied per filled cell, after the table-wide
                // padding of zero set above.
                iWTable[lin, col].CellFormat.FitText = true;
                iWTable[lin, col].CellFormat.Paddings.All = 5f;

                col++;

                if (col == 2)
                {
                    lin++;
                    col = 0;
                }

            }
            /**
             * FOTOS
             * **/
            var x = 0;
            // Applies the same ceil(count / 2) rule to the photos, reusing the checklist
            // variables. For example, 5 photos give 3 photo sections. imagens must not be null.
            restoCheckList = imagens.Count() % 2;
            quocienteCheckList = imagens.Count() / 2;
            rowsCheckList = quocienteCheckList;
            if (restoCheckList > 0)
            {
                rowsCheckList = quocienteCheckList + 1;
            }

            while (x < rowsCheckList)
            {
                // Each pass clones the second section as a fresh template, so every pair of photos
                // gets its own copy of that page layout.
                IWSection sectionTemplate = document1.Sections[1].Clone();
                IWTable iWTableFotos = (IWTable)sectionTemplate.Tables[0];

                // The cloned table is reduced to a single 1 x 2 row, which holds at most the two
                // photos taken for this pass.
                iWTableFotos.ResetCells(1, 2);

                lin = 0;
                col = 0;

                // Skip(x * 2).Take(2) selects the pair for this pass. For example, x = 1 gives
                // photos 2 and 3, and a final odd photo is taken alone.
                foreach (AvaliacaoImovelImagemDTO imagem in imagens.Skip(x * 2).Take(2))
                {
                    using (HttpClient httpClient = new HttpClient())
                    {
                        // Each photo is downloaded from the URL in imagem.Imagem, blocking until
                        // the bytes arrive. A failed download or unreadable image data throws out
                        // of this method.
                        using (MemoryStream mStream = new MemoryStream(httpClient.GetByteArrayAsync(imagem.Imagem).Result))
                        {
                            // The image is read from the memory stream. resizeImage draws it into
                            // a new Bitmap while the stream is still open, and that copy is what
                            // gets appended.
                            Image i = Image.FromStream(mStream);

                            //Resize the image using resizeImage funtion, and set the height and width
                            i = resizeImage(i, new Size(500, 500));
                            ((IWTextBody)iWTableFotos[lin, col]).AddParagraph().AppendPicture(i);

                            // Below the picture comes a caption paragraph: an empty run, a break,
                            // the photo's Observacao in 9 pt Arial and another break, all centred.
                            IWParagraph paraTitulo = ((IWTextBody)iWTableFotos[lin, col]).AddParagraph();

                            IWTextRange text1 = paraTitulo.AppendText("");

                            paraTitulo.AppendBreak(BreakType.LineBreak);

                            IWTextRange text = paraTitulo.AppendText(imagem.Observacao);
                            text.CharacterFormat.FontName = "Arial";
                            text.CharacterFormat.FontSize = 9;

                            paraTitulo.AppendBreak(BreakType.LineBreak);

                            text.OwnerParagraph.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Center;
                        }
                    }

                    // Because the table has only one row, col reaches 2 only after the second
                    // photo, which ends this pair.
                    col++;

                    if (col == 2)
                    {
                        lin++;
                        col = 0;
                    }

                }

                // Each clone is appended after the existing sections, so the photo pages follow in
                // the same order as imagens.
                x += 1;
                document1.Sections.Add(sectionTemplate);

            }

            //Clear the photo template section
            document1.Sections[1].Body.ChildEntities.Clear();

            //Load a converter instance        
            DocToPDFConverter converter = new DocToPDFConverter();
            converter.Settings.EnableFastRendering = true;
            //Convert Word document to PDF
            PdfDocument pdfDocument = converter.ConvertToPDF(document1);

            // Both Word documents are closed once the PDF object exists. The PDF itself is saved
            // afterwards.
            document1.Close();
            document.Close();

            // A new GUID file name keeps each generated PDF from overwriting another in the same
            // folder.
            var arquivoNome = Guid.NewGuid().ToString() + ".pdf";

            // The file name is appended directly to pathDestino, so pathDestino must already end
            // with a directory separator.
            FileStream file = File.Create(pathDestino + arquivoNome);

            pdfDocument.Save(file);


            //Releases all resources used by this object
            converter.Dispose();
            // The PDF is closed before its file stream, and the stream is closed last.
            pdfDocument.Close();
            file.Close();

            // UpdateAvaliacaoImovel stores this URL unchanged in PDFAvaliacao.
            return "http://img.plataforma.example/ArquivosAvaliacaoImovel/" + arquivoNome;
        }

        /// <summary>
        /// Stretches the image to exactly the given size without keeping its aspect ratio. For
        /// example, a 1000 x 500 photo becomes 500 x 500.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return (Image)(new Bitmap(imgToResize, size));
        }

        /// <summary>
        /// Records a signed PDF by moving the appraisal to status 10902 and storing the signed file
        /// name; UpdateAvaliacaoImovel prepends the folder URL. It then returns the appraisal's
        /// entry from the refreshed list, with its PDF fields set on that returned object.
        /// </summary>
        public Retorno<AvaliacaoImovelRealizadaDTO> InsertAssinaturaAvaliacaoImovel(AvaliacaoImovelAssinaturaDTO avaliacaoImovelAssinatura)
        {
            Retorno<AvaliacaoImovelRealizadaDTO> retorno = new Retorno<AvaliacaoImovelRealizadaDTO>();

            try
            {
                // Passing null for PDFAvaliacao keeps the previously generated PDF URL unchanged
                // in the database.
                var retornoStatus = UpdateAvaliacaoImovel(avaliacaoImovelAssinatura.IdAvaliacaoImovel, 10902, null, avaliacaoImovelAssinatura.PDFAvaliacaoAssinado);

                if (retornoStatus.Sucesso)
                {
                    var retornoAvaliacoes = SelectAvaliacaoImovel(avaliacaoImovelAssinatura.IdEmpresa, avaliacaoImovelAssinatura.IdUsuario);

                    retorno.Data = retornoAvaliacoes.Data.FirstOrDefault(w => w.IdAvaliacaoImovel == avaliacaoImovelAssinatura.IdAvaliacaoImovel);
                    retorno.Data.PDFAvaliacao = "http://img.plataforma.example/ArquivosAvaliacaoImovel/teste.pdf";
                    retorno.Data.PDFAvaliacaoAssinado = "http://img.plataforma.example/ArquivosAvaliacaoImovel/" + avaliacaoImovelAssinatura.PDFAvaliacaoAssinado;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
            }

            return retorno;
        }
    }
}
