/*
 * Receives the app's write requests and turns each into a JSON response stream. A public method
 * takes a DTO or plain parameters, hands them to one business or process class, and copies that
 * class's Retorno into a fresh Retorno that RetornoJsonApp.RetornoJson serialises into the
 * returned Stream. Many methods first store the raw request through JsonRetornoBusiness and put
 * the returned id into the DTO's IdJsonRetorno before processing, so the business layer can link
 * its rows to the stored request. Upload methods decode Base64 content, write it under a folder
 * taken from configuration with a GUID-based name, and delete that file again when the business
 * call fails or throws. Exceptions are caught inside each method, often logged through
 * ErroBusiness, and reported as Sucesso false with a fixed Portuguese message; the only instance
 * state is the set of paths, URLs and a key read from AppSettings in the constructor.
 */
using MibeTec.Atividades;
using MibeTec.AvaliacaoImovels;
using MibeTec.Avaliacoes;
using MibeTec.Base;
using MibeTec.Clientes;
using MibeTec.ClienteAuditorias;
using MibeTec.DocumentoAssinaturas;
using MibeTec.EPIs;
using MibeTec.Erros;
using MibeTec.Estoque;
using MibeTec.Facilities;
using MibeTec.Global;
using MibeTec.Integracao.Brasabex;
using MibeTec.Integracao.GoogleAgenda;
using MibeTec.LeadProdutoInteresses;
using MibeTec.Leads;
using MibeTec.Pedidos;
using MibeTec.PontoEletronico;
using MibeTec.Quiz;
using MibeTec.RelogioPontos;
using MibeTec.Roteirizacao;
using MibeTec.ServicosFacilities;
using MibeTec.SolicitacaoMaterials;
using MibeTec.Sports;
using MibeTec.Treinamento;
using MibeTec.Usuarios;
using MibeTec.Versao;
using SydeRo;
using QualeMex.Atividades;
using QualeMex.AvaliacaoImovels;
using QualeMex.Avaliacoes;
using QualeMex.Base;
using QualeMex.Clientes;
using QualeMex.DocumentoAssinaturas;
using QualeMex.EPIs;
using QualeMex.Estoque;
using QualeMex.Facilities;
using QualeMex.Global;
using QualeMex.Integracao.GoogleAgenda;
using QualeMex.Leads;
using QualeMex.Metas;
using QualeMex.Pedidos;
using QualeMex.PontoEletronico;
using QualeMex.Produtos;
using QualeMex.QuizInterativo;
using QualeMex.RelogioPontos;
using QualeMex.Roteirizacao;
using QualeMex.ServicosFacilities;
using QualeMex.SolicitacaoMaterials;
using QualeMex.Sports;
using QualeMex.Treinamento;
using QualeMex.ValidacaoFacial;
using QualeMex.Versao;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using Newtonsoft.Json;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.OfficeChart;
using Syncfusion.OfficeChartToImageConverter;
using Syncfusion.Pdf;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.ServiceModel.Web;
using System.Web.Script.Serialization;

namespace BririRex.App.Envio
{
    /// <summary>
    /// A success reply mostly relies on the Sucesso value a new Retorno starts with. Methods set
    /// Sucesso only when copying a failure or in a few explicit branches, so changing that default
    /// in Retorno would change every success reply here.
    /// </summary>
    public class ServiceAppEnvio : IServiceAppEnvio
    {

        #region Variáveis

        /// <summary>
        /// Folder and URL prefixes are read once per instance. Methods join them to file names by
        /// plain concatenation, so each folder value has to end with its separator, e.g.
        /// "D:\\imagens\\" + "abc.png". Some methods bypass these fields and read AppSettings again
        /// at call time.
        /// </summary>
        string caminhoSelectImagem;
        string caminhoInsertImagem;
        string caminhoInsertImagemPonto;
        string caminhoSelectPerfil;
        string caminhoInsertArquivos;
        string caminhoInsertImagemAvaliacaoFacilities;
        string caminhoInsertArquivosAvaliacaoImovel;
        string caminhoInsertValidacaoFacial;
        string caminhoInsertImagemFuncionalidadeIndicador;
        string caminhoSelectImagemFuncionalidadeIndicador;
        /// <summary>
        /// Integration base URLs and key are handed to IntegracaoBusiness by UpdateTipoPagamento
        /// and VerificaProdutoBonificacao on every call, rather than being read by the business
        /// class itself.
        /// </summary>
        string URLBaseIntegracaoCyvilia;
        string URLBaseIntegracaoCyviliaHML;
        string Cyvilia_api_key;
        string URLBaseIntegracaoCyviliaIndustria;
        string URLBaseIntegracaoCyviliaIndustriaHML;

        #endregion

        /// <summary>
        /// Reads every setting from ConfigurationManager.AppSettings when the service object is
        /// created. A missing key leaves its field null, and in C# null + "x.png" is just "x.png",
        /// so the file would then be written relative to the process's working directory instead of
        /// failing here.
        /// </summary>
        public ServiceAppEnvio()
        {
            caminhoSelectImagem = ConfigurationManager.AppSettings["UrlSelectImagemCliente"];
            caminhoSelectPerfil = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            caminhoInsertImagem = ConfigurationManager.AppSettings["UrlInsertImagemPerfil"];
            caminhoInsertImagemPonto = ConfigurationManager.AppSettings["UrlInsertImagemPonto"];
            caminhoInsertArquivos = ConfigurationManager.AppSettings["UrlInsertArquivos"];
            // The face-validation folder is used as a base to which a backslash, the company id
            // and another backslash are added. Unlike the other folders, it is not joined on the
            // assumption of a trailing separator.
            caminhoInsertValidacaoFacial = ConfigurationManager.AppSettings["UrlInsertImagemValidacaoFacial"];
            caminhoInsertImagemAvaliacaoFacilities = ConfigurationManager.AppSettings["UrlInsertImagemAvalicaoFacilities"];
            caminhoInsertImagemFuncionalidadeIndicador = ConfigurationManager.AppSettings["UrlInsertImagemFuncionalidadeIndicador"];
            caminhoSelectImagemFuncionalidadeIndicador = ConfigurationManager.AppSettings["UrlSelectImagemFuncionalidadeIndicador"];
            URLBaseIntegracaoCyvilia = ConfigurationManager.AppSettings["URLBaseIntegracaoCyvilia"];
            URLBaseIntegracaoCyviliaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaHML"];
            Cyvilia_api_key = ConfigurationManager.AppSettings["Cyvilia_api_key"];
            URLBaseIntegracaoCyviliaIndustria = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustria"];
            URLBaseIntegracaoCyviliaIndustriaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustriaHML"];
            // Shared by the property-evaluation PDF generation, which receives it as a parameter,
            // and by InsertAssinaturaAvaliacaoImovel, which writes the signed PDF into it.
            caminhoInsertArquivosAvaliacaoImovel = ConfigurationManager.AppSettings["URLInsertArquivosAvaliacaoImovel"];
        }

        /// <summary>
        /// Returns only the part after the last slash or backslash, so a client-sent name loses any
        /// folder part before it is joined to a save folder. "fotos\\sub/nota.pdf" gives
        /// "nota.pdf", "nota.pdf" is kept as is, and "pasta/" gives an empty string. Null and empty
        /// input come back unchanged.
        /// </summary>
        private static string NomeArquivoSemPasta(string nome)
        {
            if (string.IsNullOrEmpty(nome))
                return nome;

            // LastIndexOfAny yields -1 when neither separator occurs, and the whole name is
            // returned. Otherwise Substring starts one character past the separator, so the
            // separator itself is never kept.
            int indice = nome.LastIndexOfAny(new[] { '\\', '/' });
            return indice >= 0 ? nome.Substring(indice + 1) : nome;
        }

        #region Avaliacao

        #region Pesquisa Online

        public System.IO.Stream InsertPesquisaOnline(PesquisaOnlineDTO avaliacao)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        /// <summary>
        /// Runs the full avaliação process on the DTO and returns its result. The process object is
        /// built per request, so no state carries over between calls.
        /// </summary>
        public System.IO.Stream InsertAvaliacao(AvaliacaoDTO avaliacao)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno retornoBus = new ProcessoAvaliacao(avaliacao).Processar();
                // Both conditions decide the branch. A success with Data is converted by
                // ConverterDTO.ToDtoApp into the IDictionary<string, object> the envelope holds. A
                // failure, or a success whose Data is null, copies Sucesso and Mensagem as they
                // are, so the client then gets a success with no data.
                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded against IdExecutor with its stack trace and message.
                // The client only sees the fixed text, never the exception details.
                new ErroBusiness().IncluirErro(avaliacao.IdExecutor, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #region Quiz Interativo

        /// <summary>
        /// Stores the quiz request, processes it, and on success answers with the user's quiz
        /// extrato serialised as JSON text inside Data, instead of the converted dictionary most
        /// methods return.
        /// </summary>
        public System.IO.Stream InsertQuizInterativo(QuizInterativoDTO quizInterativo)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(quizInterativo), null, 1202); //QuizInterativo
            // The id returned by the request log written just above is copied into the DTO before
            // processing, so ProcessoQuizInterativo sees it. The log call sits outside the try, so
            // an exception there leaves this method without the usual error reply.
            quizInterativo.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<string> retorno = new Retorno<string>();
            Retorno<ExtratoDTO> retornoExtrato = new Retorno<ExtratoDTO>();

            try
            {
                Retorno retornoBus = new ProcessoQuizInterativo(quizInterativo).Processar();
                // The extrato query runs even when processing failed, using Convert.ToInt32 of the
                // process Data. Convert.ToInt32(null) gives 0, and a value that cannot be
                // converted throws into the catch. The query's result is used only in the success
                // branch below.
                Retorno<ExtratoDTO> retExtrato = new QuizInterativoBusiness().SelectExtratoQuizInterativoApp(Convert.ToInt32(retornoBus.Data), quizInterativo.IdUsuario);

                // A failed process takes precedence. When processing succeeded but the extrato
                // query failed, neither branch runs and the reply keeps a default envelope with
                // null Data.
                if (!retornoBus.Sucesso)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else if (retExtrato.Sucesso)
                {
                    retornoExtrato.Data = retExtrato.Data;

                    // Newtonsoft.Json serialises the extrato to a string that becomes Data, so the
                    // client receives JSON text nested as a string value inside the outer
                    // response.
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(retornoExtrato.Data);

                    // WebOperationContext.Current exists only while WCF is serving a web request.
                    // Called outside one, it is null, and setting ContentType throws into the
                    // catch below.
                    System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
                    retorno.Data = json;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(quizInterativo.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o quiz";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        /// <summary>
        /// Stores one image of an avaliação. The Base64 content is decoded, saved as PNG under the
        /// UrlInsertImagem folder with a GUID name, and recorded through ProcessoAvaliacao; the
        /// file is removed again if recording fails.
        /// </summary>
        public System.IO.Stream InsertAvaliacaoImagem(AvaliacaoImagemDTO avaliacaoImagem)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            #region Verifica GUID

            // A GUID already stored for this image gets a success reply at once, without decoding
            // or writing. A client that resends the same upload therefore does not create a second
            // file or row.
            if (new GuidBusiness().ExisteAvaliacaoImagem(avaliacaoImagem))
            {
                retorno.Sucesso = true;
                return RetornoJsonApp.RetornoJson(retorno);
            }

            #endregion

            // A new server GUID names the file. The Base64 text is moved to image64 before Imagem
            // is overwritten, first with the bare GUID and, after saving, with the full file name.
            Guid guid = Guid.NewGuid();
            string image64 = avaliacaoImagem.Imagem;
            avaliacaoImagem.Imagem = guid.ToString();
            string nomeArquivo = (guid.ToString() + ".png");

            try
            {
                // FromBase64String throws FormatException on malformed text, and Image.FromStream
                // throws ArgumentException when the bytes are not an image. Both go to the catch,
                // whose cleanup finds no file because Save was never reached.
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                // Saving with ImageFormat.Png re-encodes whatever format the client sent, so the
                // stored file always matches its .png name.
                Image.FromStream(ms, true).Save((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo), ImageFormat.Png);
                ms.Close();

                avaliacaoImagem.Imagem = nomeArquivo;

                // ProcessoAvaliacao is built around an empty AvaliacaoDTO only to reach
                // InsertAvaliacaoImagem. The image DTO, now holding the file name, is what gets
                // recorded.
                Retorno retornoImagem = new ProcessoAvaliacao(new AvaliacaoDTO()).InsertAvaliacaoImagem(avaliacaoImagem);
                // When the record is not stored, the file written just before is deleted so no
                // image stays on disk without a row, and the process's message is returned.
                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                        File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                    File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar as imagens da avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Usuario 

        /// <summary>
        /// Replaces a user's profile picture from raw parameters. The Base64 text is saved as a
        /// GUID-named PNG under caminhoInsertImagem. UsuarioBusiness.InsertImagemUsuario records it
        /// and returns the string sent back in Data.
        /// </summary>
        public System.IO.Stream InsertImagePerfil(int IdUsuario, string ImagemBase64)
        {
            Guid guid = Guid.NewGuid();

            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno("Inclusão de imagem de perfil (IdUsuario: " + IdUsuario.ToString() + ", Base64: " + ImagemBase64, null, 1200);

            // The request log written above is concatenated text that includes the entire Base64
            // payload, unlike the DTO methods, which serialise the request object.
            Retorno<string> retorno = new Retorno<string>();

            // A GUID name keeps uploads for the same user from overwriting one another on disk.
            string nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(ImagemBase64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image.FromStream(ms, true).Save((caminhoInsertImagem + nomeArquivo), ImageFormat.Png);

                // The new file name and both profile folders are passed on. On success the
                // returned Data string reaches the client unchanged; on failure the new file is
                // deleted first.
                Retorno<string> retornoImagem = new UsuarioBusiness().InsertImagemUsuario(IdUsuario, nomeArquivo, caminhoSelectPerfil, caminhoInsertImagem);

                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((caminhoInsertImagem + nomeArquivo)))
                        File.Delete((caminhoInsertImagem + nomeArquivo));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
                else
                    retorno.Data = retornoImagem.Data;
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                // The catch deletes only the file this call wrote, identified by its GUID name, so
                // a profile picture already on disk is not touched by it.
                if (File.Exists((caminhoInsertImagem + nomeArquivo)))
                    File.Delete((caminhoInsertImagem + nomeArquivo));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a imagem do perfil";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Saves a face-validation photo into a subfolder per company and records it through
        /// UsuarioBusiness.InsertImagemValidacaoFacial. Only the bare file name ends up in the DTO.
        /// </summary>
        public System.IO.Stream InsertImagemValidacaoFacial(ValidacaoFacialDTO validacaoFacial)
        {
            Guid guid = Guid.NewGuid();

            string image64 = validacaoFacial.Imagem;
            validacaoFacial.Imagem = guid.ToString();

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            var nomeArquivo = (guid.ToString() + ".png");
            // With caminhoInsertValidacaoFacial "D:\\faces" and IdEmpresa 7, the path is
            // "D:\\faces\\7\\<guid>.png". The company folder must already exist, because
            // Image.Save does not create directories and its exception leads to the catch.
            string caminhoArquivo = caminhoInsertValidacaoFacial + @"\" + validacaoFacial.IdEmpresa.ToString() + @"\" + nomeArquivo;

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image.FromStream(ms, true).Save(caminhoArquivo, ImageFormat.Png);

                // The stored value is the file name without the company folder, so any reader has
                // to rebuild the path from IdEmpresa.
                validacaoFacial.Imagem = nomeArquivo;

                Retorno<int> retornoImagem = new UsuarioBusiness().InsertImagemValidacaoFacial(validacaoFacial);

                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists(caminhoArquivo))
                        File.Delete(caminhoArquivo);

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                if (File.Exists(caminhoArquivo))
                    File.Delete(caminhoArquivo);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro salvar imagem";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion
        #region RotaResposta

        #region RotaImagemResposta

        /// <summary>
        /// Stores an image attached to a route answer, using the same decode, save, record and
        /// cleanup steps as the avaliação images; the record is made through ProcessoRotaResposta.
        /// </summary>
        public System.IO.Stream InsertRotaImagemResposta(RotaImagemRespostaDTO rotaImagemResposta)
        {
            Guid guid = Guid.NewGuid();
            string image64 = rotaImagemResposta.Imagem;
            rotaImagemResposta.Imagem = guid.ToString();

            //Gravando JSON
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new AvaliacaoImagemDTO() { GUID = rotaImagemResposta.GUID, Imagem = "", Observacao = rotaImagemResposta.Observacao }), null, 1200); //TipoAvaliacaoImagem

            // The request log above is a new AvaliacaoImagemDTO holding only GUID and Observacao
            // with an empty Imagem, so the Base64 payload stays out of the stored JSON.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            var nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image.FromStream(ms, true).Save((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo), ImageFormat.Png);

                rotaImagemResposta.Imagem = nomeArquivo;

                // No GUID duplicate check is made before this call, so a resend writes a new file
                // before ProcessoRotaResposta is asked to record it.
                Retorno retornoImagem = new ProcessoRotaResposta().InsertRotaImagemResposta(rotaImagemResposta);

                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                        File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                    File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar as imagens da Rota";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion 

        #endregion 

        #region AgendaJustificativa

        #region AgendaJustificativa

        /// <summary>
        /// Records the user's justification for an agenda entry after storing the serialised
        /// request. The id returned by the business insert is not passed back, so a success reply
        /// carries no Data.
        /// </summary>
        public System.IO.Stream InsertAgendaJustificativa(AgendaJustificativaDTO agendaJustificativa)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(agendaJustificativa), null, 1210); //AgendaJustificativa
            agendaJustificativa.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Only a failure is copied into the reply; on success the envelope keeps its
                // defaults.
                Retorno<int> retornoBus = new AgendaJustificativaBusiness().InsertAgendaJustificativa(agendaJustificativa);

                if (!retornoBus.Sucesso)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(agendaJustificativa.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }


        /// <summary>
        /// Forwards an approval straight to AgendaJustificativaBusiness. No request log is written,
        /// and the catch returns the fixed message without recording the exception through
        /// ErroBusiness.
        /// </summary>
        public System.IO.Stream AprovarJustificativa(AgendaJustificativaAprovarAppDTO agendaJustificativaAprovarApp)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<int> retornoBus = new AgendaJustificativaBusiness().AprovarJustificativa(agendaJustificativaAprovarApp);

                if (!retornoBus.Sucesso)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region AgendaJustificativaImagem

        /// <summary>
        /// Saves an image for an agenda justification under the UrlInsertImagem folder and records
        /// it through AgendaJustificativaImagemBusiness. The file is deleted if recording fails or
        /// anything throws.
        /// </summary>
        public System.IO.Stream InsertAgendaJustificativaImagem(AgendaJustificativaImagemDTO agendaJustificativaImagem)
        {
            Guid guid = Guid.NewGuid();
            string image64 = agendaJustificativaImagem.Imagem;
            agendaJustificativaImagem.Imagem = guid.ToString();

            //Gravando JSON
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new AgendaJustificativaImagemDTO() { GUID = agendaJustificativaImagem.GUID, Imagem = "", Observacao = agendaJustificativaImagem.Observacao, IdAgenda = agendaJustificativaImagem.IdAgenda }), null, 1200); //TipoAvaliacaoImagem

            // The logged copy keeps GUID, Observacao and IdAgenda but empties Imagem, so the
            // stored JSON does not include the Base64 payload.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            var nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image.FromStream(ms, true).Save((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo), ImageFormat.Png);

                agendaJustificativaImagem.Imagem = nomeArquivo;

                // Route, avaliação, agenda and atividade images all share the UrlInsertImagem
                // folder; their GUID names keep them apart.
                Retorno retornoImagem = new AgendaJustificativaImagemBusiness().InsertAgendaJustificativaImagem(agendaJustificativaImagem);

                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                        File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                    File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar as imagens da justificativa";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #endregion

        #region RotaJustificativa

        /// <summary>
        /// Records a route justification after storing the serialised request and linking its id to
        /// the DTO. As with the agenda version, a success reply carries no Data.
        /// </summary>
        public System.IO.Stream InsertRotaJustificativa(RotaJustificativaDTO rotaJustificativa)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(rotaJustificativa), null, 1217); //RotaJustificativa
            rotaJustificativa.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                Retorno<int> retornoBus = new RotaJustificativaBusiness().InsertRotaJustificativa(rotaJustificativa);

                if (!retornoBus.Sucesso)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(rotaJustificativa.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion
        #region Localizacao atual usuario

        #region Localizacao usuario

        /// <summary>
        /// Passes the user's current location straight to LocalizacaoUsuarioBusiness without a
        /// request log. Only a failure is copied into the reply, and errors are recorded against
        /// IdUsuario.
        /// </summary>
        public System.IO.Stream InsertLocalizacaoUsuario(RetornoLocalizacaoUsuarioDTO LocalizacaoUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<int> retornoBus = new LocalizacaoUsuarioBusiness().InsertLocalizacaoUsuario(LocalizacaoUsuario);

                if (!retornoBus.Sucesso)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(LocalizacaoUsuario.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a localização atual";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #endregion

        #region Sincronismo
        #region Sincronismo
        /// <summary>
        /// Stores one sincronismo record through SincronismoBusiness. The returned id is dropped,
        /// and a success reply has no Data.
        /// </summary>
        public System.IO.Stream InsertSincronismo(SincronismoDTO Sincronismo)
        {


            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<int> retornoBus = new SincronismoBusiness().InsertSincronismo(Sincronismo);

                if (!retornoBus.Sucesso)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(Sincronismo.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o sincronismo";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #endregion

        #region Deslocamento
        #region PreencheDeslocamentoDTO

        /// <summary>
        /// Creates a deslocamento through ProcessoDeslocamento, which is also given
        /// caminhoInsertImagemPonto. Unlike InsertDeslocamentoAprovacao, this path writes no
        /// request log and does not look for an existing deslocamento of the day.
        /// </summary>
        public System.IO.Stream InsertDeslocamento(DeslocamentoRequisicaoDTO deslocamento)
        {

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = (new ProcessoDeslocamento(deslocamento, caminhoInsertImagemPonto)).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(deslocamento.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o ponto";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Ocorrência

        #region OcorrenciaPontoEletronico

        /// <summary>
        /// Records an ocorrência on the time clock, optionally with an attached file written raw
        /// under UrlInsertImagemOcorrenciaPonto. A Context is opened here and handed to the
        /// business insert.
        /// </summary>
        public System.IO.Stream InsertOcorrenciaPontoEletronico(OcorrenciaPontoEletronicoDTO ocorrenciaPontoEletronico)
        {
            Guid guid = Guid.NewGuid();
            // NomeArquivo becomes the GUID followed directly by the client's bare name, with no
            // separator between them. A GUID starting "3f2a" and "C:\\docs\\atestado.jpg" give
            // "3f2a...atestado.jpg", so the client's extension is kept.
            ocorrenciaPontoEletronico.NomeArquivo = guid.ToString() + NomeArquivoSemPasta(ocorrenciaPontoEletronico.NomeArquivo);

            // The logged copy carries GUID, Observacao, type, user and company, with NomeArquivo
            // emptied and Imagem left unset. Neither the file name nor the Base64 content reaches
            // the stored JSON.
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new OcorrenciaPontoEletronicoDTO() { GUID = ocorrenciaPontoEletronico.GUID, NomeArquivo = "", Observacao = ocorrenciaPontoEletronico.Observacao, IdTipoOcorrencia = ocorrenciaPontoEletronico.IdTipoOcorrencia, IdUsuario = ocorrenciaPontoEletronico.IdUsuario, IdEmpresa = ocorrenciaPontoEletronico.IdEmpresa }), null, 1211); //TipoJSONRetorno

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            // The using block disposes the Context after the insert whether it succeeds, fails or
            // throws, since the catch sits inside it.
            using (Context contexto = new Context())
            {
                try
                {
                    Retorno<int> retornoBus;

                    // The attachment is optional. With a null or empty Imagem no file is written
                    // and only the record is inserted; the same test guards both cleanups, so they
                    // only run when a file was written.
                    if (!string.IsNullOrEmpty(ocorrenciaPontoEletronico.Imagem))
                    {
                        byte[] bytes = Convert.FromBase64String(ocorrenciaPontoEletronico.Imagem);
                        MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);

                        // The decoded bytes are written as they are with FileMode.Create and no
                        // image check, so any file type the client sends is stored under its own
                        // extension.
                        FileStream file = new FileStream(ConfigurationManager.AppSettings["UrlInsertImagemOcorrenciaPonto"] + ocorrenciaPontoEletronico.NomeArquivo, FileMode.Create, FileAccess.Write);

                        ms.WriteTo(file);
                        file.Close();
                        ms.Close();
                    }

                    retornoBus = new OcorrenciaPontoEletronicoBusiness().InsertOcorrenciaPontoEletronico(contexto, ocorrenciaPontoEletronico);

                    // Both branches copy Sucesso and Mensagem, so the business message reaches the
                    // client either way; only the failure branch deletes the written file.
                    if (!retornoBus.Sucesso)
                    {
                        if (!string.IsNullOrEmpty(ocorrenciaPontoEletronico.Imagem))
                            if (File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemOcorrenciaPonto"] + ocorrenciaPontoEletronico.NomeArquivo))
                                File.Delete(ConfigurationManager.AppSettings["UrlInsertImagemOcorrenciaPonto"] + ocorrenciaPontoEletronico.NomeArquivo);

                        retorno.Sucesso = retornoBus.Sucesso;
                        retorno.Mensagem = retornoBus.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retornoBus.Sucesso;
                        retorno.Mensagem = retornoBus.Mensagem;
                    }
                }
                catch (Exception ex)
                {
                    // The catch removes the written file but returns only the fixed message; the
                    // exception is not recorded through ErroBusiness.
                    if (!string.IsNullOrEmpty(ocorrenciaPontoEletronico.Imagem))
                        if (File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemOcorrenciaPonto"] + ocorrenciaPontoEletronico.NomeArquivo))
                            File.Delete(ConfigurationManager.AppSettings["UrlInsertImagemOcorrenciaPonto"] + ocorrenciaPontoEletronico.NomeArquivo);

                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a ocorrência";
                }
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #endregion
        #endregion 

        #region Roteirizacao

        /// <summary>
        /// Stores the serialised route answer, links its id to the DTO, and runs
        /// ProcessoRotaResposta.Processo. A success with Data is converted; any other outcome
        /// copies flags and message.
        /// </summary>
        public System.IO.Stream InsertRotaResposta(RotaRespostaDTO rotaResposta)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(rotaResposta), null, 1205); //RotaResposta
            rotaResposta.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoRotaResposta().Processo(rotaResposta);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(rotaResposta.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a Rota Resposta";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion 

        #region Clientes

        /// <summary>
        /// Creates a prospect client through ProcessoCliente after storing the serialised request.
        /// </summary>
        public System.IO.Stream InsertClienteProspeccao(ClienteRequisicaoDTO clienteProspeccaoRequisicao)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(clienteProspeccaoRequisicao), null, 1206); //ClienteProspeccao
            // The log id goes on the nested ClienteProspeccao, not on the request, so
            // ClienteProspeccao must be non-null. A null one throws NullReferenceException before
            // the try, and the exception leaves the method.
            clienteProspeccaoRequisicao.ClienteProspeccao.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoCliente(clienteProspeccaoRequisicao).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded against IdHunter, the request's user field.
                new ErroBusiness().IncluirErro(clienteProspeccaoRequisicao.IdHunter, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o cliente";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Pedido

        /// <summary>
        /// Creates an order through ProcessoPedido without a request log; on success the converted
        /// process Data is returned.
        /// </summary>
        public System.IO.Stream InsertPedido(PedidoRequisicaoDTO pedido)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoPedido(pedido).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(pedido.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o pedido";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Updates an order through ProcessoPedidoUpdate; the catch returns the fixed message
        /// without recording the exception.
        /// </summary>
        public Stream UpdatePedido(PedidoUpdateRequisicaoDTO pedido)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoPedidoUpdate(pedido).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o pedido";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Changes an order's status through PedidoBusiness.UpdatePedido, with the ids and
        /// justification passed through unchanged. Any checks on cargo or status happen there.
        /// </summary>
        public System.IO.Stream UpdateStatusPedido(int IdPedido, int IdUsuario, int IdCargo, int IdTipoStatus, string Justificativa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<PedidoDTO> retornoBus = new PedidoBusiness().UpdatePedido(IdPedido, IdUsuario, IdCargo, IdTipoStatus, Justificativa);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    // Unlike most methods, the success branch also copies the business message, so
                    // the client can show PedidoBusiness's text next to the converted PedidoDTO.
                    retorno.Data = ConverterDTO.ToDtoApp<PedidoDTO>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o pedido";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Asks IntegracaoBusiness to update the client's payment type, using the integration URLs
        /// and key read in the constructor. Only a message is returned, never Data.
        /// </summary>
        public System.IO.Stream  UpdateTipoPagamento(int IdEmpresa, int IdUsuario, int IdCliente)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new IntegracaoBusiness().UpdateTipoPagamento(IdCliente, URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);

                if(retornoBus.Sucesso)
                {                    
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Logistica

        /// <summary>
        /// Stores the serialised logística request, links its id to the DTO, and runs
        /// ProcessoLogistica.
        /// </summary>
        public System.IO.Stream InsertLogistica(LogisticaDTO logistica)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(logistica), null, 1208);
            logistica.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoLogistica(logistica).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(logistica.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a Logistica";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Clientes
        /// <summary>
        /// Updates a client and then writes audit rows for it. The reply uses fixed messages rather
        /// than the business ones.
        /// </summary>
        public System.IO.Stream AlterarClienteApp(ClienteAlterarRequisicaoDTO cliente)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(cliente), null, 1209); //ClienteAlterar
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                //Altera Cliente 
                Retorno retornoCliente = new ClienteBusiness().AlterarClienteApp(cliente);

                // The update and the audit rows are separate calls with no shared transaction
                // here. A failed audit leaves the client update in place while the reply reports
                // failure.
                if (retornoCliente.Sucesso)
                {
                    //Inclui Auditoria 
                    if (InsertClienteAuditoria(cliente).Sucesso)
                    {
                        retorno.Sucesso = retornoCliente.Sucesso;
                        retorno.Mensagem = "Cliente alterado com sucesso";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao incluir Cliente";
                    }
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir Cliente";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir cliente";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Writes one audit row for each address and contact pair: 2 addresses and 3 contacts give
        /// 6 calls to ClienteAuditoriaBusiness. The break leaves only the inner loop, so after a
        /// failure the next address still runs, and the Retorno returned is the one from the last
        /// insert attempted. With either list empty, no row is written and the fresh
        /// Retorno&lt;int&gt; is returned; a null list throws into AlterarClienteApp's catch.
        /// </summary>
        private Retorno<int> InsertClienteAuditoria(ClienteAlterarRequisicaoDTO cliente)
        {
            Retorno<int> retornoAuditoria = new Retorno<int>();

            foreach (EnderecoDTO item in cliente.ListaEndereco)
            {
                foreach (ContatoDTO item1 in cliente.ListaContato)
                {
                    ClienteAuditoriaDTO auditoria = PreencheClienteAuditoriaDTO(cliente, item, item1);

                    retornoAuditoria = new ClienteAuditoriaBusiness().InsertClienteAuditoria(auditoria);
                    if (!retornoAuditoria.Sucesso)
                        break;
                }
            }

            return retornoAuditoria;
        }

        /// <summary>
        /// Flattens one address and one contact into an audit row. Client-level fields come from
        /// the request, while IdEmpresa is taken from the address, not from the request.
        /// </summary>
        private ClienteAuditoriaDTO PreencheClienteAuditoriaDTO(ClienteAlterarRequisicaoDTO cliente, EnderecoDTO endereco, ContatoDTO contato)
        {
            return new ClienteAuditoriaDTO()
            {
                IdUsuario = cliente.IdUsuario,
                IdCliente = cliente.IdCliente,
                IdEmpresa = endereco.IdEmpresa,
                IdTipologia = cliente.IdTipologia,
                Responsavel = cliente.Responsavel,
                Logradouro = endereco.Logradouro,
                Numero = endereco.Numero,
                Complemento = endereco.Complemento,
                Bairro = endereco.Bairro,
                CEP = endereco.CEP,
                IdCidade = endereco.IdCidade,
                IdTipoEndereco = endereco.IdTipoEndereco,
                Cidade = endereco.Cidade,
                UF = endereco.UF,
                Latitude = endereco.Latitude,
                Longitude = endereco.Longitude,
                Contato = contato.Descricao,
                IdTipoContato = contato.IdTipoContato,
                IdTipoContatoEndereco = contato.IdTipoContatoEndereco
            };
        }

        #endregion

        #region Chamado

        /// <summary>
        /// Opens a chamado through ProcessoChamado after storing the serialised request; on success
        /// Data is returned as text together with the process message.
        /// </summary>
        public Stream InsertChamado(ChamadoDTO chamado)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(chamado), null, 1211); //Chamado
            chamado.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<string> retorno = new Retorno<string>();

            try
            {
                Retorno retornoBus = new ProcessoChamado(chamado).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                    // ToString turns whatever the process put in Data into text; a number 42, for
                    // instance, is sent as "42".
                    retorno.Data = retornoBus.Data.ToString();
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(chamado.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a chamado";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Adds a history entry to a chamado inside a Context owned by this method and passed to
        /// the business insert; the using block disposes it afterwards. No request log is written,
        /// and the catch does not record the exception.
        /// </summary>
        public Stream InsertChamadoHistorico(ChamadoHistoricoDTO chamadoHistorico)
        {
            Retorno<string> retorno = new Retorno<string>();

            using (Context contexto = new Context())
            {
                try
                {
                    Retorno<string> retornoBus = new ChamadoHistoricoBusiness().InsertChamadoHistorico(contexto, chamadoHistorico);

                    if (retornoBus.Sucesso && retornoBus.Data != null)
                    {
                        retorno.Sucesso = retornoBus.Sucesso;
                        retorno.Mensagem = retornoBus.Mensagem;
                        retorno.Data = retornoBus.Data.ToString();
                    }
                    else
                    {
                        retorno.Sucesso = retornoBus.Sucesso;
                        retorno.Mensagem = retornoBus.Mensagem;
                    }
                }
                catch (Exception ex)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o histórico do chamado";
                }
            }

            return RetornoJsonApp.RetornoJson(retorno);

        }

        #region ChamadoAnexo

        /// <summary>
        /// Saves a chamado attachment. On arrival, NomeArquivo holds the Base64 content, which
        /// moves to image64 before the field is replaced by the server name.
        /// </summary>
        public System.IO.Stream InsertChamadoAnexo(ChamadoAnexoDTO chamadoAnexo)
        {
            Guid guid = Guid.NewGuid();
            string image64 = chamadoAnexo.NomeArquivo;
            // The name is GUID + "." + the bare Extensao. Extensao "pdf" gives "<guid>.pdf", while
            // an Extensao already starting with a dot gives "<guid>..pdf".
            chamadoAnexo.NomeArquivo = guid.ToString() + "." + NomeArquivoSemPasta(chamadoAnexo.Extensao);

            // The logged copy has GUID and Observacao with NomeArquivo emptied, so neither the
            // Base64 content nor the new name is stored in the JSON.
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new ChamadoAnexoDTO() { GUID = chamadoAnexo.GUID, NomeArquivo = "", Observacao = chamadoAnexo.Observacao }), null, 1211); //TipoChamado

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);

                // The bytes are written raw under UrlInsertImagemChamado, which is read from
                // configuration at call time; FileMode.Create overwrites a file of the same name.
                FileStream file = new FileStream(ConfigurationManager.AppSettings["UrlInsertImagemChamado"] + chamadoAnexo.NomeArquivo, FileMode.Create, FileAccess.Write);

                ms.WriteTo(file);
                file.Close();
                ms.Close();

                // ProcessoChamado is built around an empty ChamadoDTO only to call
                // InsertChamadoAnexo. There is no GUID duplicate check, so a resend stores another
                // file.
                Retorno retornoBus = new ProcessoChamado(new ChamadoDTO()).InsertChamadoAnexo(chamadoAnexo);

                if (!retornoBus.Sucesso)
                {
                    if (File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemChamado"] + chamadoAnexo.NomeArquivo))
                        File.Delete(ConfigurationManager.AppSettings["UrlInsertImagemChamado"] + chamadoAnexo.NomeArquivo);

                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                if (File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemChamado"] + chamadoAnexo.NomeArquivo))
                    File.Delete(ConfigurationManager.AppSettings["UrlInsertImagemChamado"] + chamadoAnexo.NomeArquivo);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o anexo do chamado";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion
        #endregion

        #region Agenda

        #region AgendaUsuario

        /// <summary>
        /// Adds a client to a user's agenda for DataReferencia. When the new entry has calendar
        /// integration data, it is also sent to the calendar API.
        /// </summary>
        public System.IO.Stream InsertAgendaUsuario(AgendaUsuarioAppDTO agendaUsuario)
        {
            //Gravando JSON
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(agendaUsuario), null, 1212); //TipoAgendaUsuario

            Retorno<string> retorno = new Retorno<string>();

            // Starts as an empty Retorno and is replaced by the process result inside the try.
            Retorno retornoBus = new Retorno();

            //Verificar se já existe o registro com o cliente e usuario

            if (new AgendaBusiness().ValidaDuplicidade(agendaUsuario.IdUsuario, agendaUsuario.IdCliente, Convert.ToDateTime(agendaUsuario.DataReferencia)))
            {
                // A user, client and day already scheduled is answered with success and an
                // explanatory message, so the app can treat a resend as done. The duplicate query
                // runs before the try.
                retorno.Sucesso = true;
                retorno.Mensagem = "O Cliente selecionado já foi incluído para este dia!";
                return RetornoJsonApp.RetornoJson(retorno);
            }


            try
            {
                //insere agenda
                retornoBus = new ProcessoAgendaUsuarioBusiness(agendaUsuario.IdUsuario, agendaUsuario.IdCliente, Convert.ToDateTime(agendaUsuario.DataReferencia), 902, 1, true, 8800, agendaUsuario.IdTipoLocalizacaoAgenda).Processar(); //SELEÇÃO

                // The process takes the user, client, date and IdTipoLocalizacaoAgenda from the
                // request, and its other arguments are literals passed as they stand.
                // Convert.ToDateTime is applied again here, so the duplicate check, the insert and
                // the lookup all use the same date conversion.
                if (retornoBus.Sucesso)
                {
                    // Only Sucesso of Processar is used, so the new agenda id is read back by
                    // user, client and date; that id drives the calendar export.
                    Retorno<int> retInsereAgenda = new AgendaBusiness().SelectUsuarioCliente(agendaUsuario.IdUsuario, agendaUsuario.IdCliente, Convert.ToDateTime(agendaUsuario.DataReferencia));

                    if (retInsereAgenda.Sucesso)
                    {
                        Retorno<GoogleAgendaDTO> retAgenda = new AgendaBusiness().SelectAgendaIntegracaoGoogle(retInsereAgenda.Data);

                        // The calendar call runs only when integration data exists for the entry.
                        // Its outcome is not checked, so a failed export still reports the agenda
                        // as included.
                        if (retAgenda.Sucesso && retAgenda.Data != null)
                        {
                            new GoogleAgendaBusiness().InsereAgendaGoogleAPI(retAgenda.Data);
                        }
                    }

                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = "Agenda incluída com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir Agenda";
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(agendaUsuario.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a agenda";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Chamada

        /// <summary>
        /// Records a call in the history through ProcessoHistoricoChamadas, with fixed messages in
        /// both outcomes.
        /// </summary>
        public System.IO.Stream InsertHistoricoChamadas(HistoricoChamadasDTO historicoChamadas)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                // Spaces and hyphens are stripped before processing: "12 3456-7890" becomes
                // "1234567890", while other characters such as parentheses stay. A null Numero
                // throws into the catch.
                historicoChamadas.Numero = historicoChamadas.Numero.Replace(" ", "").Replace("-", "");

                Retorno retornoBus = new ProcessoHistoricoChamadas(historicoChamadas).Processar();

                if (retornoBus.Sucesso)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = "Chamada incluída com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir a chamada";
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(historicoChamadas.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a chamada";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #endregion

        #region Atividade

        #region Processo

        /// <summary>
        /// Stores the serialised processo request, links its id to the DTO, and runs
        /// AtividadeProcessoBusiness. On success both the converted Data and the business message
        /// are returned.
        /// </summary>
        public Stream InsertProcesso(ProcessoDTO processo)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(processo), null, 1214); //Processo
            processo.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new AtividadeProcessoBusiness(processo).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(processo.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a processo";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SolicitaUsuarioProcesso
        /// <summary>
        /// Runs ProcessarSolicitaUsuarioBusiness for the request, without a request log.
        /// </summary>
        public Stream InsertSolicitaUsuarioProcesso(SolicitaUsuarioProcessoDTO solicitaUsuarioProcesso)
        {

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessarSolicitaUsuarioBusiness(solicitaUsuarioProcesso).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(solicitaUsuarioProcesso.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a Solicita Usuario";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Atendimento

        /// <summary>
        /// Stores the serialised atendimento request, links its id, and runs ProcessoAtendimento.
        /// </summary>
        public System.IO.Stream InsertAtendimento(AtendimentoDTO atendimento)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(atendimento), null, 1213); //Atendimento
            atendimento.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoAtendimento(atendimento).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(atendimento.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o atendimento";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Saves an atividade image under UrlInsertImagem with the same steps as the other PNG
        /// uploads, logging only GUID and Observacao.
        /// </summary>
        public System.IO.Stream InsertAtividadeImagem(AtividadeImagemDTO atividadeImagem)
        {
            Guid guid = Guid.NewGuid();
            string image64 = atividadeImagem.Imagem;
            atividadeImagem.Imagem = guid.ToString();

            //Gravando JSON
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new AtividadeImagemDTO() { GUID = atividadeImagem.GUID, Imagem = "", Observacao = atividadeImagem.Observacao }), null, 1200); //TipoAvaliacaoImagem

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            var nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image.FromStream(ms, true).Save((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo), ImageFormat.Png);

                atividadeImagem.Imagem = nomeArquivo;

                // AtividadeProcessoBusiness is built around an empty ProcessoDTO only to reach
                // InsertAtividadeImagem.
                Retorno retornoImagem = new AtividadeProcessoBusiness(new ProcessoDTO()).InsertAtividadeImagem(atividadeImagem);

                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                        File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                if (File.Exists((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo)))
                    File.Delete((ConfigurationManager.AppSettings["UrlInsertImagem"] + nomeArquivo));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar as imagens da atividade";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        #endregion

        #region DeslocamentoAprovacao

        #region PreeenchaDeslocamento

        /// <summary>
        /// Creates or approves the user's deslocamento for DataReferencia. When none exists, it is
        /// created through ProcessoDeslocamento; otherwise an approval row is inserted for the
        /// existing one.
        /// </summary>
        public System.IO.Stream InsertDeslocamentoAprovacao(DeslocamentoRequisicaoDTO deslocamento)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(deslocamento), null, 1203); //Deslocamento
            deslocamento.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            DeslocamentoBusiness deslocamentoBusiness = new DeslocamentoBusiness();

            try
            {
                // Looks up an existing deslocamento for the user on DataReferencia, using the same
                // DeslocamentoBusiness instance as the approval insert below.
                Retorno<DeslocamentoDTO> retornoExisteDeslocamento = deslocamentoBusiness.SelectDeslocamentoExisteToDay(deslocamento.IdUsuario, deslocamento.DataReferencia);

                // A found record's Id overwrites the Id the client sent. When none is found, the
                // client's Id is kept, so a nonzero Id from the client skips creation.
                if (retornoExisteDeslocamento.Data != null)
                    deslocamento.Id = retornoExisteDeslocamento.Data.Id;

                // Id 0 creates the deslocamento through the same process InsertDeslocamento uses.
                // A positive Id inserts only the approval, whose result is not read, so that path
                // replies with the default envelope unless it throws. A negative Id matches
                // neither branch, and nothing is written.
                if (deslocamento.Id == 0)
                {
                    Retorno retornoBus = new ProcessoDeslocamento(deslocamento, caminhoInsertImagemPonto).Processar();

                    if (retornoBus.Sucesso && retornoBus.Data != null)
                    {
                        retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    }
                    else
                    {
                        retorno.Sucesso = retornoBus.Sucesso;
                        retorno.Mensagem = retornoBus.Mensagem;
                    }
                }
                else if (deslocamento.Id > 0)
                {
                    /*Insere o deslocamento aprovação com o IdDeslocamento informado*/
                    deslocamentoBusiness.InsertDeslocamentoAprovacao(deslocamento);
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(deslocamento.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o aprovação do ponto";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion 

        #endregion

        #region ControleHoraUsuarioAtividade

        /// <summary>
        /// Stores the serialised request, links its id, and runs
        /// ProcessoControleHoraUsuarioAtividade.
        /// </summary>
        public System.IO.Stream InsertControleHoraUsuarioAtividade(ControleHoraUsuarioAtividadeDTO controleHoraUsuarioAtividade)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(controleHoraUsuarioAtividade), null, 1206); //ControleHoraUsuarioAtividade
            controleHoraUsuarioAtividade.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoControleHoraUsuarioAtividade(controleHoraUsuarioAtividade).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(controleHoraUsuarioAtividade.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar controle de horas atividade!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion 

        #region Humor

        /// <summary>
        /// Stores the serialised humor request, links its id, and runs ProcessoHumor.
        /// </summary>
        public System.IO.Stream InsertHumor(HumorDTO humor)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(humor), null, 1215); //Humor
            humor.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoHumor(humor).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(humor.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar humor";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Global

        #region NoticiaLike

        /// <summary>
        /// Registers a like on a notícia through ProcessoNoticiaLike; on success the process Data
        /// is returned as text with the process message.
        /// </summary>
        public System.IO.Stream InsertNoticiaLike(NoticiaLikeDTO noticiaLike)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                Retorno retornoBus = new ProcessoNoticiaLike(noticiaLike).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                    retorno.Data = retornoBus.Data.ToString();
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(noticiaLike.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o like";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region NoticiaVisualizacao

        /// <summary>
        /// Registers a view of a notícia the same way as a like, returning the process Data as
        /// text.
        /// </summary>
        public System.IO.Stream InsertNoticiaVisualizacao(NoticiaVisualizacaoDTO noticiaVisualizacao)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                Retorno retornoBus = new ProcessoNoticiaVisualizacao(noticiaVisualizacao).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                    retorno.Data = retornoBus.Data.ToString();
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(noticiaVisualizacao.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a visualização";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Lead
        /// <summary>
        /// Stores the serialised lead request, links its id, and runs ProcessoLead. On success the
        /// converted Data and the process message are returned.
        /// </summary>
        public System.IO.Stream InsertLead(LeadDTO lead)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(lead), null, 1218); //Lead
            lead.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoLead(lead).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(lead.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o lead";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }


        /// <summary>
        /// Moves a lead to another phase through LeadBusiness; IdUsuario is used only to attribute
        /// a logged error.
        /// </summary>
        public Stream UpdateFaseLead(int IdUsuario, int IdLead, int IdTipoFaseLead)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new LeadBusiness().UpdateFaseLead(IdLead, IdTipoFaseLead);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar a fase do lead";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #region LeadProdutoInteresse
        /// <summary>
        /// Links a product of interest to a lead, unless the pair is already stored.
        /// </summary>
        public System.IO.Stream InsertLeadProdutoInteresse(InsertLeadProdutoInteresseDTO leadProdutoInteresse)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            // An already linked product is answered with success and a message rather than an
            // error. The check runs before the try.
            if (new LeadProdutoInteresseBusiness().ValidaDuplicidade(leadProdutoInteresse.IdLead, leadProdutoInteresse.IdProdutoLead))
            {
                retorno.Sucesso = true;
                retorno.Mensagem = "O produto selecionado já foi incluído para este lead!";
                return RetornoJsonApp.RetornoJson(retorno);
            }

            try
            {
                Retorno retornoBus = new ProcessoLeadProdutoInteresse(leadProdutoInteresse).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(leadProdutoInteresse.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o interesse";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Removes a lead product link by id; IdUsuario serves only for error logging.
        /// </summary>
        public Stream RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new LeadProdutoInteresseBusiness().RemoveLeadProdutoInteresse(IdLeadProdutoInteresse);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao remover o interesse";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }


        #endregion
        #endregion

        #region Historico Lead
        /// <summary>
        /// Stores the serialised lead history request, links its id, and runs
        /// ProcessoHistoricoLead.
        /// </summary>
        public System.IO.Stream InsertHistoricoLead(HistoricoLeadDTO historioLead)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(historioLead), null, 1219); //HistoricoLead
            historioLead.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoHistoricoLead(historioLead).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(historioLead.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o lead";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Updates a lead history entry's observation and position, passing the GPS flag with the
        /// coordinates; IdUsuario is used only for error logging.
        /// </summary>
        public System.IO.Stream UpdateHistoricoLead(int IdHistoricoLead, int IdUsuario, string Observacao, double Latitude, double Longitude, bool GPS)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new HistoricoLeadBusiness().UpdateHistoricoLead(IdHistoricoLead, Observacao, Latitude, Longitude, GPS);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar histórico";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Runs ProcessoNotificacao for a user and company; NovoLead defaults to false when the
        /// caller leaves it out.
        /// </summary>
        public System.IO.Stream SendNotificacao(int IdUsuario, int IdEmpresa, bool NovoLead = false)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoNotificacao(IdUsuario, IdEmpresa, NovoLead).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar histórico";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region PlanoAcao

        /// <summary>
        /// Creates a plano de ação through ProcessoPlanoAcao, without a request log.
        /// </summary>
        public System.IO.Stream InsertPlanoAcao(PlanoAcaoDTO planoAcao)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoPlanoAcao(planoAcao).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(planoAcao.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o plano de ação";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #endregion

        #region ProgressoEtapaModuloCurso

        /// <summary>
        /// Stores the serialised course progress request, links its id, and runs
        /// ProcessoProgressoEtapaModuloCurso, returning the process message with the data.
        /// </summary>
        public Stream InsertProgressoEtapaModuloCurso(ProgressoEtapaModuloCursoDTO progressoEtapaModuloCurso)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(progressoEtapaModuloCurso), null, 1220); //ProgressoEtapaModuloCurso
            progressoEtapaModuloCurso.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoProgressoEtapaModuloCurso(progressoEtapaModuloCurso).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(progressoEtapaModuloCurso.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Chamada Sports
        /// <summary>
        /// Records a sports chamada through ProcessoChamada, without a request log.
        /// </summary>
        public System.IO.Stream InsertChamada(ChamadaDTO chamada)
        {

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoChamada(chamada).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(chamada.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a chamada";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region CheckFuncionalidade

        /// <summary>
        /// Passes the check to CheckFuncionalidadeBusiness.InsertUpdateCheckFuncionalidade and, on
        /// success, returns its converted Data and message.
        /// </summary>
        public System.IO.Stream InsertUpdateCheckFuncionalidade(CheckFuncionalidadeDTO CheckFuncionalidade)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new CheckFuncionalidadeBusiness().InsertUpdateCheckFuncionalidade(CheckFuncionalidade);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(CheckFuncionalidade.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar histórico";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Avaliacao Perfomance
        /// <summary>
        /// Runs ProcessoAvaliacaoPerformance for the avaliação and returns its converted Data.
        /// </summary>
        public System.IO.Stream InsertAvaliacaoPerformance(AvaliacaoPerformanceDTO avaliacao)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoAvaliacaoPerformance(avaliacao).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(avaliacao.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação de performance";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region UsuarioApp
        /// <summary>
        /// All three password strings go to UsuarioBusiness unchanged, and its message is relayed
        /// in both outcomes; Data is never set.
        /// </summary>
        public System.IO.Stream AlterarSenhaUsuario(int IdUsuario, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            //Alterar Senha 
            try
            {
                Retorno retornoSenha = new UsuarioBusiness().AlterarSenhaUsuario(IdUsuario, SenhaAntiga, SenhaNova, SenhaConfirmacao);

                if (retornoSenha.Sucesso)
                {

                    retorno.Mensagem = retornoSenha.Mensagem;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSenha.Mensagem;
                }

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar usuário";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region LeadArquivo
        /// <summary>
        /// Saves a lead file. Arquivo arrives holding the Base64 content, which moves to image64
        /// before the field receives the stored name.
        /// </summary>
        public System.IO.Stream InsertLeadArquivo(LeadArquivoDTO leadArquivo)
        {
            string image64 = leadArquivo.Arquivo;
            // The name is the client GUID, an underscore and Nome, with folders dropped after
            // joining. GUID "abc" and Nome "contrato.pdf" give "abc_contrato.pdf", but Nome
            // "docs/contrato.pdf" gives "contrato.pdf", losing the GUID prefix.
            leadArquivo.Arquivo = NomeArquivoSemPasta(leadArquivo.GUID + "_" + leadArquivo.Nome);

            // The log records Nome in the Arquivo field, so the Base64 content is not stored in
            // the JSON. The log is written before the duplicate check, so resends are logged too.
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new LeadArquivoDTO() { IdLead = leadArquivo.IdLead, GUID = leadArquivo.GUID, Arquivo = leadArquivo.Nome, Observacao = leadArquivo.Observacao }), null, 1221); //Arquivo

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            // A GUID already stored returns success without writing the file or the record again.
            if (new GuidBusiness().ExisteLeadArquivo(leadArquivo.GUID))
            {
                retorno.Sucesso = true;
                retorno.Mensagem = "Arquivo salvo com sucesso!";
            }
            else
            {
                try
                {
                    byte[] bytes = Convert.FromBase64String(image64);
                    MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);

                    // The file goes under caminhoInsertArquivos. The cleanups below read
                    // AppSettings["UrlInsertArquivos"], the key the constructor loaded into that
                    // field, so both point to the same folder.
                    FileStream file = new FileStream(caminhoInsertArquivos + leadArquivo.Arquivo, FileMode.Create, FileAccess.Write);

                    ms.WriteTo(file);
                    file.Close();
                    ms.Close();

                    Retorno<int> retornoBus = new LeadArquivoBusiness().InsertLeadArquivo(leadArquivo);

                    if (!retornoBus.Sucesso)
                    {
                        if (File.Exists(ConfigurationManager.AppSettings["UrlInsertArquivos"] + leadArquivo.Arquivo))
                            File.Delete(ConfigurationManager.AppSettings["UrlInsertArquivos"] + leadArquivo.Arquivo);

                        retorno.Sucesso = retornoBus.Sucesso;
                        retorno.Mensagem = retornoBus.Mensagem;
                    }

                }
                catch (Exception ex)
                {
                    new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                    if (File.Exists(ConfigurationManager.AppSettings["UrlInsertArquivos"] + leadArquivo.Arquivo))
                        File.Delete(ConfigurationManager.AppSettings["UrlInsertArquivos"] + leadArquivo.Arquivo);

                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o arquivo";
                }
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Produto Lead Arquivo
        /// <summary>
        /// Saves a file for a lead product with the same naming, duplicate check and cleanup as
        /// InsertLeadArquivo; the record is made through ProdutoLeadArquivoBusiness.
        /// </summary>
        public System.IO.Stream InsertProdutoLeadArquivo(ProdutoLeadArquivoDTO produtoLeadArquivo)
        {
            string image64 = produtoLeadArquivo.Arquivo;
            // Uses the same name rule as lead files: client GUID, underscore and Nome, reduced to
            // the part after the last separator.
            produtoLeadArquivo.Arquivo = NomeArquivoSemPasta(produtoLeadArquivo.GUID + "_" + produtoLeadArquivo.Nome);

            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new ProdutoLeadArquivoDTO() { IdProdutoLead = produtoLeadArquivo.IdProdutoLead, GUID = produtoLeadArquivo.GUID, Arquivo = produtoLeadArquivo.Nome, Observacao = produtoLeadArquivo.Observacao }), null, 1221); //Arquivo

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            if (new GuidBusiness().ExisteProdutoLeadArquivo(produtoLeadArquivo.GUID))
            {
                retorno.Sucesso = true;
                retorno.Mensagem = "Arquivo salvo com sucesso!";
            }
            else
            {
                try
                {
                    byte[] bytes = Convert.FromBase64String(image64);
                    MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);

                    FileStream file = new FileStream(caminhoInsertArquivos + produtoLeadArquivo.Arquivo, FileMode.Create, FileAccess.Write);

                    ms.WriteTo(file);
                    file.Close();
                    ms.Close();

                    Retorno<int> retornoBus = new ProdutoLeadArquivoBusiness().InsertProdutoLeadArquivo(produtoLeadArquivo);

                    if (!retornoBus.Sucesso)
                    {
                        if (File.Exists(ConfigurationManager.AppSettings["UrlInsertArquivos"] + produtoLeadArquivo.Arquivo))
                            File.Delete(ConfigurationManager.AppSettings["UrlInsertArquivos"] + produtoLeadArquivo.Arquivo);

                        retorno.Sucesso = retornoBus.Sucesso;
                        retorno.Mensagem = retornoBus.Mensagem;
                    }

                }
                catch (Exception ex)
                {
                    new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                    if (File.Exists(ConfigurationManager.AppSettings["UrlInsertArquivos"] + produtoLeadArquivo.Arquivo))
                        File.Delete(ConfigurationManager.AppSettings["UrlInsertArquivos"] + produtoLeadArquivo.Arquivo);

                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o arquivo";
                }
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SolicitacaoMaterial
        /// <summary>
        /// Stores the serialised material request, links its id, and runs
        /// SolicitacaoMaterialProcesso.
        /// </summary>
        public System.IO.Stream InsertSolicitacaoMaterial(SolicitacaoMaterialRequisicaoDTO solicitacaoMaterial)
        {
            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(solicitacaoMaterial), null, 1223); //SolicitacaoMaterial
            solicitacaoMaterial.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new SolicitacaoMaterialProcesso(solicitacaoMaterial).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(solicitacaoMaterial.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar Solicitação de Material";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Facilities
        #region AvaliacaoFacilities
        /// <summary>
        /// Stores the serialised facilities avaliação, links its id, and runs
        /// ProcessoAvaliacaoFacilities.
        /// </summary>
        public Stream InsertAvaliacaoFacilities(AvaliacaoFacilitiesDTO avaliacaoFacilities)
        {

            //Gravando JSON
            Retorno<int> idJsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(avaliacaoFacilities), null, 1224); //Avaliação Facilities
            avaliacaoFacilities.IdJsonRetorno = idJsonRetorno.Data;

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoAvaliacaoFacilities(avaliacaoFacilities).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(avaliacaoFacilities.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region AvaliacaoFacilitiesQuestionarioImagem
        /// <summary>
        /// Saves a questionnaire image of a facilities avaliação under its own folder,
        /// caminhoInsertImagemAvaliacaoFacilities, with the usual PNG decode and cleanup.
        /// </summary>
        public System.IO.Stream InsertAvaliacaoFacilitiesQuestionarioImagem(AvaliacaoFacilitiesQuestionarioImagemDTO avaliacaoFacilitiesQuestionarioImagem)
        {
            Guid guid = Guid.NewGuid();
            string image64 = avaliacaoFacilitiesQuestionarioImagem.Imagem;
            avaliacaoFacilitiesQuestionarioImagem.Imagem = guid.ToString();

            //Gravando JSON
            new JsonRetornoBusiness().InsertJsonRetorno((new JavaScriptSerializer()).Serialize(new AvaliacaoImagemDTO() { GUID = avaliacaoFacilitiesQuestionarioImagem.GUID, Imagem = "", Observacao = avaliacaoFacilitiesQuestionarioImagem.Observacao }), null, 1224); //Avaliação Facilities

            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            var nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image.FromStream(ms, true).Save((caminhoInsertImagemAvaliacaoFacilities + nomeArquivo), ImageFormat.Png);

                avaliacaoFacilitiesQuestionarioImagem.Imagem = nomeArquivo;

                // ProcessoAvaliacaoFacilities is built around an empty AvaliacaoFacilitiesDTO only
                // to reach the image insert.
                Retorno retornoImagem = new ProcessoAvaliacaoFacilities(new AvaliacaoFacilitiesDTO()).InsertAvaliacaoFacilitiesQuestionarioImagem(avaliacaoFacilitiesQuestionarioImagem);
                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((caminhoInsertImagemAvaliacaoFacilities + nomeArquivo)))
                        File.Delete((caminhoInsertImagemAvaliacaoFacilities + nomeArquivo));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                if (File.Exists((caminhoInsertImagemAvaliacaoFacilities + nomeArquivo)))
                    File.Delete((caminhoInsertImagemAvaliacaoFacilities + nomeArquivo));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a imagem da avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        #endregion 

        #region AceiteTermos
        /// <summary>
        /// Records a terms acceptance. Both branches copy only Sucesso and Mensagem, so Data is
        /// never returned.
        /// </summary>
        public System.IO.Stream InsertAceiteTermos(AceiteTermosDTO aceiteTermos)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new AceiteTermosBusiness().InsertAceiteTermos(aceiteTermos);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region EPIs
        /// <summary>
        /// Stores an EPI media answer through ProcessoRespostaMidiaEPI.Processo.
        /// </summary>
        public System.IO.Stream InsertRespostaMidiaEPI(RespostaMidiaEPIDTO respostaMidiaEPI)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoRespostaMidiaEPI().Processo(respostaMidiaEPI);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(respostaMidiaEPI.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a resposta midia EPI!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #region ImagemFuncionalidadeIndicador
        /// <summary>
        /// Saves an indicator image under caminhoInsertImagemFuncionalidadeIndicador and records it
        /// through ProcessoRespostaMidiaEPI. It uses the same decode, save and cleanup steps, with
        /// no request log.
        /// </summary>
        public System.IO.Stream InsertImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO funcionalidadeIndicadorImagem)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            #region Salvar Imagem
            
            var guid = Guid.NewGuid();
            string image64 = funcionalidadeIndicadorImagem.Imagem;
            funcionalidadeIndicadorImagem.Imagem = guid.ToString();
            var nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image.FromStream(ms, true).Save((caminhoInsertImagemFuncionalidadeIndicador + nomeArquivo), ImageFormat.Png);
                ms.Close();

                funcionalidadeIndicadorImagem.Imagem = nomeArquivo;

                Retorno retornoImagem = new ProcessoRespostaMidiaEPI().InsertImagemFuncionalidadeIndicador(funcionalidadeIndicadorImagem);
                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((caminhoInsertImagemFuncionalidadeIndicador + nomeArquivo)))
                        File.Delete((caminhoInsertImagemFuncionalidadeIndicador + nomeArquivo));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                if (File.Exists((caminhoInsertImagemFuncionalidadeIndicador + nomeArquivo)))
                    File.Delete((caminhoInsertImagemFuncionalidadeIndicador + nomeArquivo));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar as imagens";
            }
            
            #endregion

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        #endregion

        #region RelogioPonto
        /// <summary>
        /// Records a time clock entry through ProcessoRelogioPonto.Processo.
        /// </summary>
        public System.IO.Stream InsertRelogioPonto(RelogioPontoDTO relogioPonto)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoRelogioPonto().Processo(relogioPonto);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(relogioPonto.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a relógio ponto!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region ServicosFacilities

        #region RespostaFacilitiesCronogramaTarefa 
        /// <summary>
        /// Stores answers to facilities schedule tasks through
        /// ProcessoRespostaFacilitiesCronogramaTarefas.Processo.
        /// </summary>
        public System.IO.Stream InsertRespostaFacilitiesCronogramaTarefas(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoRespostaFacilitiesCronogramaTarefas().Processo(respostaFacilitiesCronogramaTarefas);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(respostaFacilitiesCronogramaTarefas.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a resposta fasilities Tarefas!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #endregion
        #region Documento Assinatura
        /// <summary>
        /// Signs a Word document. The signature image is placed after the document's content, the
        /// result is converted to a PDF beside the original, and the record is updated; on success
        /// the unsigned .docx is deleted.
        /// </summary>
        public System.IO.Stream InsertAssinaturaDocumento(DocumentoAssinaturaDTO documentoAssinatura)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            #region Verifica GUID
            // A signature GUID already stored gets a success reply at once, so a resent signature
            // does not produce a second PDF.
            if (new GuidBusiness().ExisteDocumentoAssinatura(documentoAssinatura.GUID))
            {
                retorno.Sucesso = true;
                return RetornoJsonApp.RetornoJson(retorno);
            }
            #endregion

            // The Base64 signature is moved to image64 before Assinatura is overwritten, first
            // with the GUID and later with a .png name.
            Guid guid = Guid.NewGuid();
            string image64 = documentoAssinatura.Assinatura;
            documentoAssinatura.Assinatura = guid.ToString();

            // Loaded with the signing folder. Data.URLDocumento is then opened as the .docx path,
            // stripped of that folder to name the PDF, and deleted on success.
            var documentoAssinaturaDOC = new DocumentoAssinaturaBusiness().SelectDocumentoAssinaturaPorId(documentoAssinatura.Id, ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"]);

            var nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image img = Image.FromStream(ms, true);

                documentoAssinatura.Assinatura = nomeArquivo;
                // The status value and the .png name are set on the DTO now but reach storage only
                // through AssinaDocumento at the end. The signature image itself is embedded in
                // the document, not written as a separate file.
                documentoAssinatura.IdStatusDocumentoAssinatura = 9701; //Finalizado para assinar

                // The source .docx is opened and its content imported into a new document with the
                // destination's styles. The signature table is then added to the new document's
                // last section, after the imported content.
                WordDocument orgDoc = new WordDocument(documentoAssinaturaDOC.Data.URLDocumento, FormatType.Docx);
                WordDocument newWord = new WordDocument();

                // ImportContent method can be used to have all the contents of Source
                // Document to Destination Document in a single page.
                newWord.ImportContent(orgDoc, ImportOptions.UseDestinationStyles);

                //Fix Height e width da imagem
                img = new Bitmap(img, new Size(50, 50));
                //Convertion to IWTable
                IWTable table = newWord.Sections[newWord.Sections.Count - 1].AddTable();

                // The signature, already stretched to a fixed 50 by 50 bitmap whatever its
                // proportions, goes into a one-cell borderless table with an Arial 10
                // "Assinatura:" label.
                table.TableFormat.Borders.BorderType = BorderStyle.None;
                table.ResetCells(1, 1);
                IWTextRange d1 = table[0, 0].AddParagraph().AppendText("Assinatura:");
                d1.CharacterFormat.FontName = "Arial";
                d1.CharacterFormat.FontSize = 10F;
                d1.CharacterFormat.Bold = false;

                // The picture is appended to the cell's first paragraph.
                table[0, 0].Paragraphs[0].AppendPicture(img);
                //register the copyRight instance to Word document.
                newWord.ChartToImageConverter = new ChartToImageConverter();
                // Charts in the imported content are turned into images through
                // ChartToImageConverter during the PDF conversion.
                newWord.ChartToImageConverter.ScalingMode = Syncfusion.OfficeChart.ScalingMode.Normal;
                DocToPDFConverter converter = new DocToPDFConverter();
                converter.Settings.EnableFastRendering = true;
                //Converts Word document into PDF document
                PdfDocument pdfDoc = converter.ConvertToPDF((newWord));

                // Both Word documents are closed right after conversion; the PdfDocument stays
                // open until it has been saved.
                newWord.Close();
                orgDoc.Close();

                String arquivoNaoAssinado = documentoAssinaturaDOC.Data.URLDocumento;
                // The PDF name drops the signing folder and replaces every "docx" with "pdf".
                // Folder "D:\\docs\\" and "D:\\docs\\contrato.docx" give "contrato.pdf", while
                // "docx_modelo.docx" would give "pdf_modelo.pdf". The file is created with
                // FileMode.CreateNew, which throws IOException if that PDF already exists, so a
                // second signature of the same document goes to the catch.
                String arquivoAssinado = documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf");

                //Create a file stream.
                FileStream pdfStream = new FileStream((ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"] + arquivoAssinado), FileMode.CreateNew, FileAccess.Write);

                //Save the output PDF to an output file stream.
                pdfDoc.Save(pdfStream);
                // Once the PDF is on disk, the converter, the PDF document, the output stream and
                // the decoded image are released in turn.
                converter.Dispose();
                pdfDoc.Close();
                pdfStream.Close();
                ms.Close();
                ms.Dispose();
                img.Dispose();


                // Only the bare PDF name is stored as URLDocumento, not the folder.
                documentoAssinatura.URLDocumento = arquivoAssinado;
                Retorno<DocumentoAssinaturaDTO> retornoImagem = new DocumentoAssinaturaBusiness().AssinaDocumento(documentoAssinatura);
                // On failure the .docx is kept and the business message is returned. On success
                // the unsigned .docx is deleted, leaving the PDF as the only copy.
                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"] + nomeArquivo)))
                        File.Delete(nomeArquivo);

                    if (File.Exists((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf"))))
                        File.Delete((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf")));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
                else
                {
                    if (File.Exists(arquivoNaoAssinado))
                        File.Delete(arquivoNaoAssinado);

                }
            }
            catch (Exception ex)
            {
                if (File.Exists((ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"] + nomeArquivo)))
                    File.Delete(nomeArquivo);

                if (File.Exists((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf"))))
                    File.Delete((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf")));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao assinar o documento";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Documento Assinatura Sports
        /// <summary>
        /// Follows the same signing steps as InsertAssinaturaDocumento, but the document is read
        /// and updated through DocumentoAssinaturaSportsBusiness with a
        /// DocumentoAssinaturaSportsDTO. The duplicate check still uses
        /// GuidBusiness.ExisteDocumentoAssinatura and the same UrlInsertDocumentoAssinatura folder.
        /// </summary>
        public System.IO.Stream InsertAssinaturaDocumentoSports(DocumentoAssinaturaSportsDTO documentoAssinatura)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            #region Verifica GUID
            if (new GuidBusiness().ExisteDocumentoAssinatura(documentoAssinatura.GUID))
            {
                retorno.Sucesso = true;
                return RetornoJsonApp.RetornoJson(retorno);
            }
            #endregion

            Guid guid = Guid.NewGuid();
            string image64 = documentoAssinatura.Assinatura;
            documentoAssinatura.Assinatura = guid.ToString();

            // Loaded with the signing folder, so URLDocumento is the full .docx path used for
            // opening the file, naming the PDF and the final deletion.
            var documentoAssinaturaDOC = new DocumentoAssinaturaSportsBusiness().SelectDocumentoAssinaturaSportsPorId(documentoAssinatura.Id, ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"]);

            var nomeArquivo = (guid.ToString() + ".png");

            try
            {
                byte[] bytes = Convert.FromBase64String(image64);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                Image img = Image.FromStream(ms, true);

                documentoAssinatura.Assinatura = nomeArquivo;
                documentoAssinatura.IdStatusDocumentoAssinatura = 9701; //Finalizado para assinar

                // Opens the source document and copies its content into a fresh document, where
                // the signature table is added to the last section.
                WordDocument orgDoc = new WordDocument(documentoAssinaturaDOC.Data.URLDocumento, FormatType.Docx);
                WordDocument newWord = new WordDocument();

                // ImportContent method can be used to have all the contents of Source
                // Document to Destination Document in a single page.
                newWord.ImportContent(orgDoc, ImportOptions.UseDestinationStyles);

                //Fix Height e width da imagem
                img = new Bitmap(img, new Size(50, 50));
                //Convertion to IWTable
                IWTable table = newWord.Sections[newWord.Sections.Count - 1].AddTable();

                table.TableFormat.Borders.BorderType = BorderStyle.None;
                table.ResetCells(1, 1);
                IWTextRange d1 = table[0, 0].AddParagraph().AppendText("Assinatura:");
                d1.CharacterFormat.FontName = "Arial";
                d1.CharacterFormat.FontSize = 10F;
                d1.CharacterFormat.Bold = false;

                table[0, 0].Paragraphs[0].AppendPicture(img);
                //register the copyRight instance to Word document.
                newWord.ChartToImageConverter = new ChartToImageConverter();
                newWord.ChartToImageConverter.ScalingMode = Syncfusion.OfficeChart.ScalingMode.Normal;
                DocToPDFConverter converter = new DocToPDFConverter();
                converter.Settings.EnableFastRendering = true;
                //Converts Word document into PDF document
                PdfDocument pdfDoc = converter.ConvertToPDF((newWord));

                newWord.Close();
                orgDoc.Close();

                String arquivoNaoAssinado = documentoAssinaturaDOC.Data.URLDocumento;
                // Derives the name the same way as the general version: the folder is removed and
                // every "docx" becomes "pdf". An existing PDF of that name makes CreateNew throw
                // into the catch.
                String arquivoAssinado = documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf");

                //Create a file stream.
                FileStream pdfStream = new FileStream((ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"] + arquivoAssinado), FileMode.CreateNew, FileAccess.Write);

                //Save the output PDF to an output file stream.
                pdfDoc.Save(pdfStream);
                converter.Dispose();
                pdfDoc.Close();
                pdfStream.Close();
                ms.Close();
                ms.Dispose();
                img.Dispose();

                documentoAssinatura.URLDocumento =  arquivoAssinado.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "");
                // AssinaDocumento stores the status, the signature name and the PDF name; only its
                // Sucesso and Mensagem are read.
                Retorno<DocumentoAssinaturaSportsDTO> retornoImagem = new DocumentoAssinaturaSportsBusiness().AssinaDocumento(documentoAssinatura);
                if (!retornoImagem.Sucesso)
                {
                    if (File.Exists((ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"] + nomeArquivo)))
                        File.Delete(nomeArquivo);

                    if (File.Exists((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf"))))
                        File.Delete((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf")));

                    retorno.Sucesso = retornoImagem.Sucesso;
                    retorno.Mensagem = retornoImagem.Mensagem;
                }
                else
                {
                    // Deletes the unsigned .docx only after the record update has succeeded.
                    if (File.Exists(arquivoNaoAssinado))
                        File.Delete(arquivoNaoAssinado);
                }
            }
            catch (Exception ex)
            {
                if (File.Exists((ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"] + nomeArquivo)))
                    File.Delete(nomeArquivo);

                if (File.Exists((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf"))))
                    File.Delete((documentoAssinaturaDOC.Data.URLDocumento.Replace(ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"], "").Replace("docx", "pdf")));

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao assinar o documento";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Meta

        /// <summary>
        /// Runs ProcessoMetaMatinal and returns its converted Data; the catch does not record the
        /// exception.
        /// </summary>
        public System.IO.Stream InsertMetaMatinal(MetaMatinalDTO metaMatinal)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoMetaMatinal(metaMatinal).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Verba
        /// <summary>
        /// Checks bonus products for an order. Each item's stock is first checked against the
        /// integration; then PedidoBusiness evaluates the whole list together with company, user
        /// and the products collected along the way.
        /// </summary>
        public System.IO.Stream VerificaProdutoBonificacao(VerificaProdutoBonificacaoDTO verificaProdutoBonificacao)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // An empty list gets a success reply with an empty message, without calling the
                // integration. A null list throws into the catch.
                if(verificaProdutoBonificacao.listaVerificaProdutoBonificacao.Count == 0)
                {
                    retorno.Sucesso = true;
                    retorno.Mensagem = "";
                    return RetornoJsonApp.RetornoJson(retorno);
                }

                Retorno retornoIntegracao = new Retorno();
                // This one list instance is passed to every integration call and then to
                // PedidoBusiness, so whatever those calls add to it reaches the bonus check.
                List<QualeMex.Produtos.ProdutoDTO> listaProdutoNaoIntegrado = new List<QualeMex.Produtos.ProdutoDTO>();

                foreach (var item in verificaProdutoBonificacao.listaVerificaProdutoBonificacao)
                {
                    // Each item's own Retorno is not inspected; listaProdutoNaoIntegrado is the
                    // only thing the loop hands on to the next step.
                    Retorno retIntegracao = new IntegracaoBusiness().VerificaEstoqueProdutosInsertUpdate(item.IdProduto, item.Quantidade, URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key, listaProdutoNaoIntegrado);
                }

                Retorno retornoBus = new PedidoBusiness().SelectVerificaProdutoBonificacao(verificaProdutoBonificacao.listaVerificaProdutoBonificacao, verificaProdutoBonificacao.IdEmpresa, verificaProdutoBonificacao.IdUsuario, listaProdutoNaoIntegrado);

                if (retornoBus.Sucesso)
                {
                    // A successful null Data becomes an empty string, so the conversion always
                    // runs and a success reply carries Data. The methods that skip conversion when
                    // Data is null behave differently.
                    if (retornoBus.Data == null)
                        retornoBus.Data = "";

                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Creates a verba through VerbaBusiness.InsertVerba and returns its converted Data on
        /// success.
        /// </summary>
        public System.IO.Stream InsertVerba(VerbaDTO verba)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new VerbaBusiness().InsertVerba(verba);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a verba";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Creates a daily verba through VerbaDiariaBusiness.InsertVerbaDiaria.
        /// </summary>
        public System.IO.Stream InsertVerbaDiaria(VerbaDiariaDTO verbaDiaria)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new VerbaDiariaBusiness().InsertVerbaDiaria(verbaDiaria);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a verba";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Updates a verba from an UpdateVerbaDiariaDTO through VerbaBusiness.AtualizaVerba.
        /// </summary>
        public System.IO.Stream AtualizaVerba(UpdateVerbaDiariaDTO verba)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new VerbaBusiness().AtualizaVerba(verba);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a verba";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Updates a daily verba through VerbaBusiness.AtualizaVerbaDiaria, taking the same DTO
        /// type as AtualizaVerba.
        /// </summary>
        public System.IO.Stream AtualizaVerbaDiaria(UpdateVerbaDiariaDTO verbaDiaria)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new VerbaBusiness().AtualizaVerbaDiaria(verbaDiaria);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a verba";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region AvaliacaoImovel

        #region AvaliacaoImovel
        /// <summary>
        /// Runs ProcessoAvaliacaoImovel for a property avaliação; errors are recorded against
        /// IdExecutor.
        /// </summary>
        public Stream InsertAvaliacaoImovel(AvaliacaoImovelDTO avaliacaoImovel)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno retornoBus = new ProcessoAvaliacaoImovel(avaliacaoImovel).Processar();

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<object>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(avaliacaoImovel.IdExecutor, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Pdf 
        /// <summary>
        /// Asks AvaliacaoImovelBusiness to build the evaluation PDF, passing the indicator image
        /// folder and the evaluation files folder read in the constructor; the converted result is
        /// returned.
        /// </summary>
        public System.IO.Stream GeraPDFAvaliacaoImovel(int IdAvaliacaoImovel, int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<AvaliacaoImovelRealizadaDTO> retornoBus = new AvaliacaoImovelBusiness().GeraPDFAvaliacaoImovel(IdAvaliacaoImovel, IdEmpresa, IdUsuario, caminhoSelectImagemFuncionalidadeIndicador, caminhoInsertArquivosAvaliacaoImovel);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<AvaliacaoImovelRealizadaDTO>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Assina Avaliacao Imovel
        /// <summary>
        /// Stores a signed evaluation PDF sent as Base64 and records it through
        /// AvaliacaoImovelBusiness.
        /// </summary>
        public Stream InsertAssinaturaAvaliacaoImovel(AvaliacaoImovelAssinaturaDTO avaliacaoImovelAssinatura)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var guid = Guid.NewGuid();
                // image64 holds the generated file name, GUID + ".pdf", under which the decoded
                // bytes are written.
                string image64 = guid.ToString() + ".pdf";
                

                byte[] bytes = Convert.FromBase64String(avaliacaoImovelAssinatura.PDFAvaliacaoAssinado);
                MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);

                FileStream file = new FileStream(caminhoInsertArquivosAvaliacaoImovel + image64, FileMode.Create, FileAccess.Write);

                ms.WriteTo(file);
                file.Close();
                ms.Close();

                // The Base64 field is replaced by the file name before the business call, so only
                // the name is recorded. The bytes are written as received, with no check that they
                // form a PDF.
                avaliacaoImovelAssinatura.PDFAvaliacaoAssinado = image64;

                Retorno<AvaliacaoImovelRealizadaDTO> retornoBus = new AvaliacaoImovelBusiness().InsertAssinaturaAvaliacaoImovel(avaliacaoImovelAssinatura);

                if (retornoBus.Sucesso && retornoBus.Data != null)
                {
                    retorno.Data = ConverterDTO.ToDtoApp<AvaliacaoImovelRealizadaDTO>(retornoBus.Data);
                }
                else
                {
                    retorno.Sucesso = retornoBus.Sucesso;
                    retorno.Mensagem = retornoBus.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        #endregion
    }
}
