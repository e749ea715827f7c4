/*
 * Exposes read-only endpoints of ServiceAppResposta. Each endpoint calls one business class, turns
 * the result into a dictionary DTO for the app, and writes it out as a JSON stream. Every method
 * has the same shape: build a Retorno, call the business method, then either pass Data through
 * ConverterDTO.ToDtoApp on success or copy Sucesso and Mensagem on failure. Any exception becomes
 * a fixed Portuguese message, and the method ends with RetornoJsonApp.RetornoJson. Each call
 * creates its own business object and reads only class-level paths, URLs and keys, so the
 * endpoints can be called in any order. Only three handlers record exceptions through
 * ErroBusiness; the others return the fixed message alone.
 */
using MibeTec;
using MibeTec.AvaliacaoImovels;
using MibeTec.Clientes;
using MibeTec.DocumentoAssinaturas;
using MibeTec.Erros;
using MibeTec.Estruturas;
using MibeTec.Global;
using MibeTec.Integracao;
using MibeTec.Integracao.Brasabex;
using MibeTec.Metas;
using MibeTec.Pedidos;
using MibeTec.Produtos;
using MibeTec.Relatorios;
using MibeTec.ServicosFacilities;
using MibeTec.Usuarios;
using QualeMex;
using QualeMex.Clientes;
using QualeMex.DocumentoAssinaturas;
using QualeMex.Global;
using QualeMex.Metas;
using QualeMex.Pedidos;
using QualeMex.Produtos;
using QualeMex.Relatorios;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.Pdf.Graphics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;

namespace BririRex.App.Resposta
{
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        #region Cronograma

        /// <summary>
        /// RETORNA checklist formulario/secoes/perguntas/respostas/imagens
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Stream SelectFacilitiesCronogramaFormulario(int IdEmpresa, int IdUsuario)
        {
            // Retorno carries Sucesso, Mensagem and Data. The success path below sets only Data,
            // so Sucesso keeps the value Retorno has when it is constructed.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            // Exceptions from the business call or from the DTO conversion both land in the catch,
            // so the caller receives a JSON stream instead of a fault.
            try
            {
                // Both ids go straight to the business layer unchanged, and this method adds no
                // filtering of its own.
                var tarefa = new FacilitiesCronogramaTarefaFormularioBusiness().SelectFacilitiesCronogramaTarefaFormulario(IdEmpresa, IdUsuario);

                if (tarefa.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(tarefa.Data);
                }
                else
                {
                    // On failure the business layer's own Sucesso and Mensagem are passed through,
                    // so the app sees the reason that layer gave, and Data is left unset.
                    retorno.Sucesso = tarefa.Sucesso;
                    retorno.Mensagem = tarefa.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception object is discarded here. Nothing is recorded, and the app
                // receives only this fixed message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            // RetornoJson serializes retorno in whatever state it ended, either success data or
            // failure message, into the response stream returned to the service caller.
            return RetornoJsonApp.RetornoJson(retorno);

        }

        #endregion

        #region Produto

        /// <summary>
        /// RETORNA lista e registro de produto completo
        /// </summary>
        /// <param name="idEmpresa"></param>
        /// <returns></returns>
        public Stream SelectGrupoProdutoCompleto(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Only idEmpresa reaches GrupoProdutoBusiness, which decides how the products are
                // grouped and what the complete record contains.
                var produtos = new GrupoProdutoBusiness().SelectGrupoProdutoCompleto(idEmpresa);

                if (produtos.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(produtos.Data);
                }
                else
                {
                    retorno.Sucesso = produtos.Sucesso;
                    retorno.Mensagem = produtos.Mensagem;
                }
            }
            catch (Exception e)
            {
                // This handler records the failure before answering. The company id is appended to
                // the message: for example, exception message "Timeout" with idEmpresa 7 is stored
                // as "Timeout - IdEmpresa: 7". The first argument is null because this method has
                // no user id to pass.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os Material!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Documento Assinaturas

        /// <summary>
        /// Lists signature documents of one type for one user. The three ids are forwarded together
        /// with the class-level caminhoArquivoDocumentoAssinatura path, and the result follows the
        /// same DTO and JSON path as the other handlers.
        /// </summary>
        public Stream SelectDocumentoAssinaturaPorUsuario(int IdEmpresa, int IdUsuario, int IdTipoDocumentoAssinatura)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var documentosAssinatura = new DocumentoAssinaturaBusiness().SelectDocumentoAssinaturaPorUsuario(IdEmpresa, IdUsuario, IdTipoDocumentoAssinatura, caminhoArquivoDocumentoAssinatura);

                if (documentosAssinatura.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(documentosAssinatura.Data);
                }
                else
                {
                    retorno.Sucesso = documentosAssinatura.Sucesso;
                    retorno.Mensagem = documentosAssinatura.Mensagem;
                }
            }
            catch (Exception)
            {
                // Failures here are not recorded; only the generic message reaches the app.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Usuário

        /// <summary>
        /// RETORNA lista de usuário para multipla escolha
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Stream SelectUsuarioMultiplaEscolha(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Both ids are forwarded unchanged to EstruturaBusiness, and the method applies no
                // filtering of its own to the returned users.
                var usuarios = new EstruturaBusiness().SelectUsuarioMultiplaEscolha(IdEmpresa,IdUsuario);

                if (usuarios.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(usuarios.Data);
                }
                else
                {
                    retorno.Sucesso = usuarios.Sucesso;
                    retorno.Mensagem = usuarios.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Integração BRASABEX

        /// <summary>
        /// BUSCA ESTOQUE ATUAL/DISPONÍVEL DE 1 PRODUTO CONSULTADO PELO ID
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="IdProduto"></param>
        /// <returns></returns>
        public Stream SelectEstoquePedido(int IdEmpresa, int IdUsuario, int IdProduto)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // GetEstoqueProduto receives the product id, two class-level base URLs and
                // Cyvilia_api_key, so the stock figures come from that integration call and not
                // from local data.
                var result = new IntegracaoBusiness().GetEstoqueProduto(IdProduto, URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);

                if (result.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(result.Data);
                }
                else
                {
                    // When the integration reports failure, its message is forwarded as-is, which
                    // keeps the integration's own reason visible to the app.
                    retorno.Sucesso = result.Sucesso;
                    retorno.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// BUSCA ESTOQUE ATUAL/DISPONÍVEL DE TODOS OS PRODUTOS DE UM PEIDO NA TABELA TBERP_OV
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="IdPedido"></param>
        /// <returns></returns>
        public Stream SelectEstoqueProdutosPedido(int IdEmpresa, int IdUsuario, int IdPedido)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // GetEstoqueProdutoPedido takes the order id, a single base URL
                // (URLBaseIntegracaoCyviliaHML) and the same key, and returns stock for every
                // product of that order in one result.
                var result = new IntegracaoBusiness().GetEstoqueProdutoPedido(IdPedido, URLBaseIntegracaoCyviliaHML, Cyvilia_api_key);

                if (result.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(result.Data);
                }
                else
                {
                    retorno.Sucesso = result.Sucesso;
                    retorno.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Escola

        /// <summary>
        /// Loads the school contact for a user and company. Here the parameter order is IdUsuario
        /// then IdEmpresa, matching ContatoBusiness.SelectContatoEscola, which is the reverse of
        /// several handlers above. Keep this order when changing callers.
        /// </summary>
        public Stream SelectContatoEscola(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var escola = new ContatoBusiness().SelectContatoEscola(IdUsuario, IdEmpresa);

                if (escola.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(escola.Data);
                }
                else
                {
                    retorno.Sucesso = escola.Sucesso;
                    retorno.Mensagem = escola.Mensagem;
                }
            }
            catch (Exception e)
            {
                // Failures are recorded with the user id, the stack trace and the raw exception
                // message before the fixed message is returned. Unlike the product handler, no
                // company id is added.
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Metas

        /// <summary>
        /// SELECT METAS MATINAL DETALHADO
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Stream SelectMetaMatinalDetalhado(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The detailed and managerial endpoints have the same shape and the same ids. They
                // differ only in which MetaMatinalBusiness method supplies the data.
                var metas = new MetaMatinalBusiness().SelectMetaMatinalDetalhado(IdUsuario, IdEmpresa);

                if (metas.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(metas.Data);
                }
                else
                {
                    retorno.Sucesso = metas.Sucesso;
                    retorno.Mensagem = metas.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// SELECT METAS MATINAL GERENCIAL
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Stream SelectMetaMatinalGerencial(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Same flow as the detailed view, calling SelectMetaMatinalGerencial; an exception
                // here is also answered without being recorded.
                var metas = new MetaMatinalBusiness().SelectMetaMatinalGerencial(IdUsuario, IdEmpresa);

                if (metas.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(metas.Data);
                }
                else
                {
                    retorno.Sucesso = metas.Sucesso;
                    retorno.Mensagem = metas.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);

        }
        #endregion

        #region Integração Tabela de preço

        /// <summary>
        /// Returns a client's titles from the integration. The client id arrives as a string and is
        /// passed through without parsing or validation.
        /// </summary>
        public Stream SelectTitulosClientes(string IdCLiente)
        {
            // The list type matches result.Data, which is assigned directly below with no
            // ConverterDTO step, so the JSON carries the integration's data shape unchanged.
            Retorno<List<dynamic>> retorno = new Retorno<List<dynamic>>();

            try
            {
                // The argument order differs from the stock calls: URL and key come first and the
                // client id comes last.
                var result =
                    new IntegracaoBusiness().SelectTitulosClientes(URLBaseIntegracaoCyviliaHML, Cyvilia_api_key, IdCLiente);

                if (result.Sucesso)
                {
                    retorno.Data = result.Data;
                }
                else
                {
                    retorno.Sucesso = result.Sucesso;
                    retorno.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Verba 

        /// <summary>
        /// Loads VerbaBusiness data for the user and company and returns it through the same DTO
        /// and JSON path. An exception yields only the generic message.
        /// </summary>
        public Stream SelectVerba(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var verba = new VerbaBusiness().SelectVerba(IdUsuario, IdEmpresa);

                if (verba.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(verba.Data);
                }
                else
                {
                    retorno.Sucesso = verba.Sucesso;
                    retorno.Mensagem = verba.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);

        }

        #endregion

        #region CEP

        /// <summary>
        /// Looks up an address by CEP and copies it field by field into a RetornoCEPDTO before
        /// conversion. The app therefore always receives the same fixed set of fields: CEP,
        /// Logradouro, Bairro, Localidade, UF, IBGE, GIA, DDD and SIAFI.
        /// </summary>
        public Stream BuscaCEP(string CEP)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            // cep is only an intermediate holder. Its Data is created up front so the field copies
            // below never write into a null DTO.
            Retorno<RetornoCEPDTO> cep = new Retorno<RetornoCEPDTO>();
            cep.Data = new RetornoCEPDTO();

            try
            {
                var endereco = new ClienteBusiness().BuscarCEP(CEP);

                // endereco.Result is read for the flag and again for every field. A true retorno
                // flag selects the copy path; otherwise the lookup is reported as invalid.
                if (endereco.Result.retorno == true)
                {
                    cep.Data.CEP = endereco.Result.CEP;
                    cep.Data.Logradouro = endereco.Result.Logradouro;
                    cep.Data.Bairro = endereco.Result.Bairro;
                    cep.Data.Localidade = endereco.Result.Localidade;
                    cep.Data.UF = endereco.Result.UF;
                    cep.Data.IBGE = endereco.Result.IBGE;
                    cep.Data.GIA = endereco.Result.GIA;
                    cep.Data.DDD = endereco.Result.DDD;
                    cep.Data.SIAFI = endereco.Result.SIAFI;
                    retorno.Data = ConverterDTO.ToDtoApp(cep.Data);
                }
                else
                {
                    // In this branch the flag is false, so Sucesso becomes false. The fixed
                    // message replaces any detail the lookup may have had.
                    retorno.Sucesso = endereco.Result.retorno;
                    retorno.Mensagem = "CEP Inválido ou não encontrado!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // An exception from BuscarCEP, or from reading its Result, ends up here with the
                // generic message instead of the CEP-specific one.
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Cronogramas/Tarefas

        /// <summary>
        /// Retorna resposta cronograma-tarefa
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuarioLogado"></param> -> validação para usuários filhos
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Stream SelectRespostaFacilitiesCronogramaTarefaListagem(int IdEmpresa, int IdUsuarioLogado, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int Status)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // An IdUsuario of 0 or less is sent as null instead of a one-element array. For
                // example, 42 becomes new int[] { 42 } and 0 becomes null. IdUsuarioLogado, the
                // date range and Status go through unchanged. The other nulls leave the remaining
                // parameters unset, and this.caminhoImagem is passed along.
                var tarefas = new FacilitiesCronogramaBusiness().SelectRespostaFacilitiesCronogramaTarefaListagem(IdEmpresa, IdUsuarioLogado, null, null, DataInicio, DataTermino, null, IdUsuario > 0 ? new int[] { IdUsuario } : null, Status, null, null, null, this.caminhoImagem, null);

                if (tarefas.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(tarefas.Data);
                }
                else
                {
                    retorno.Sucesso = tarefas.Sucesso;
                    retorno.Mensagem = tarefas.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// RETORNA TABS STATUS TAREFAS 
        /// </summary>
        /// <returns></returns>
        public Stream SelectTabsStatusTarefas()
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Takes no parameters, so this method returns the same tab list to every caller;
                // any variation would have to come from FacilitiesCronogramaBusiness.
                var tabs = new FacilitiesCronogramaBusiness().SelectTabsStatusTarefas();

                if (tabs.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(tabs.Data);
                }
                else
                {
                    retorno.Sucesso = tabs.Sucesso;
                    retorno.Mensagem = tabs.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The message names the tabs, which tells the app which of the task calls failed
                // when several run together.
                retorno.Mensagem = "Ocorreu um erro ao carregar as tabs tarefas!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Retorna fotos resposta cronograma-tarefa
        /// </summary>
        /// <param name="idRespostaTarefa"></param>
        /// <returns></returns>
        public Stream SelectFotosRespostaCronograma(int idRespostaTarefa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The second argument is always 0 here. The class-level
                // caminhoSelectImagemFuncionalidadeIndicador path is passed along with the
                // response id.
                var resposta = new RelatorioBusiness().SelectFotosRespostaCronograma(idRespostaTarefa, 0, caminhoSelectImagemFuncionalidadeIndicador);

                if (resposta.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(resposta.Data);
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region Avaliação de imovel
        /// <summary>
        /// Retorna avaliações de imóvel realizadas
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Stream SelectAvaliacaoImovel(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Lists the property evaluations for the company and user. The result is converted
                // like the other handlers, so the app receives a dictionary DTO.
                var result = new AvaliacaoImovelBusiness().SelectAvaliacaoImovel(IdEmpresa, IdUsuario);

                if (result.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(result.Data);
                }
                else
                {
                    retorno.Sucesso = result.Sucesso;
                    retorno.Mensagem = result.Mensagem;
                }
            }
            catch (Exception e)
            {
                // Failures are recorded with the user id, stack trace and exception message before
                // the fixed evaluation message is returned to the app.
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as avaliações!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// Loads the result of one evaluation by IdAvaliacao within IdEmpresa through
        /// SelectAvaliacaoImovelRetornoGeral. Failures return a fixed message and are not recorded.
        /// </summary>
        public Stream SelectAvaliacaoImovelRetorno(int IdAvaliacao, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var result = new AvaliacaoImovelBusiness().SelectAvaliacaoImovelRetornoGeral(IdAvaliacao, IdEmpresa);

                if (result.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(result.Data);
                }
                else
                {
                    retorno.Sucesso = result.Sucesso;
                    retorno.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os alertas!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region Documentos do imovel
        /// <summary>
        /// Lists one client's documents for a company through ClienteBusiness. The result follows
        /// the same DTO and JSON path, and exceptions are answered with a fixed message without
        /// being recorded.
        /// </summary>
        public Stream SelectClienteDocumento(int IdEmpresa, int IdCliente)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // IdEmpresa and IdCliente are forwarded in that order, and the business layer
                // decides which documents belong to the client.
                var result = new ClienteBusiness().SelectClienteDocumento(IdEmpresa, IdCliente);

                if (result.Sucesso)
                {
                    // converte para DTO App
                    retorno.Data = ConverterDTO.ToDtoApp(result.Data);
                }
                else
                {
                    retorno.Sucesso = result.Sucesso;
                    retorno.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as avaliações!";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion



    }
}
