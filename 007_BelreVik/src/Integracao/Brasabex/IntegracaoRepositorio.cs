using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QualeMex.Integracao.Brasabex;
using QualeMex.Integracao.Cyvilia;
using QualeMex.Integracao.IS;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    /// <summary>
    /// Calls of the outside systems the loads and order sends talk to (the Brasabex API and its
    /// Sapiens SOAP services, Dalvifen and Cyvilia), with the base address each caller reads from
    /// its settings, and the procedures that gather what is sent. The web calls return the reply
    /// body whatever the HTTP status, so callers parse it and decide.
    /// </summary>
    public class IntegracaoRepositorio : BaseRepositorio<BaseEntidade>
    {
        #region [ Requisições ]

        private static async Task<string> Enviar(HttpMethod metodo, string url, HttpContent conteudo, IDictionary<string, string> cabecalhos)
        {
            using (var httpClient = new HttpClient())
            using (var requisicao = new HttpRequestMessage(metodo, url))
            {
                requisicao.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (cabecalhos != null)
                {
                    foreach (var cabecalho in cabecalhos)
                        requisicao.Headers.TryAddWithoutValidation(cabecalho.Key, cabecalho.Value);
                }
                requisicao.Content = conteudo;

                var resposta = await httpClient.SendAsync(requisicao);
                return await resposta.Content.ReadAsStringAsync();
            }
        }

        private static StringContent Json(object corpo)
        {
            return new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
        }

        private static Dictionary<string, string> ChaveCyvilia(string Cyvilia_api_key)
        {
            return new Dictionary<string, string> { { "api_key", Cyvilia_api_key } };
        }

        #endregion

        #region [ Brasabex ]

        /// <summary>
        /// Posts the user and password; the reply carries the token the loads send back.
        /// </summary>
        public Task<string> SelectAutenticacaoBrasabex(InsertAutenticacaoBrasabexDTO autenticacao, string URLBase)
        {
            return Enviar(HttpMethod.Post, URLBase + "Autenticacao", Json(autenticacao), null);
        }

        /// <summary>
        /// Reads one load (for example "UsuarioSimadri") with the token of the authentication.
        /// </summary>
        public Task<string> SelectCargaBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao, string carga)
        {
            return Enviar(HttpMethod.Get, URLBase + carga, null, new Dictionary<string, string> { { "Authorization", "Bearer " + autenticacao.TokenApi } });
        }

        public Task<string> InsertPedidoBrasabex(InsertPedidoBrasabexRequisicaoDTO pedido, string URLBase)
        {
            return Enviar(HttpMethod.Post, URLBase + "Pedido", Json(pedido), null);
        }

        public Task<string> InsertPedidoItemBrasabex(InsertPedidoItemBrasabexRequisicaoDTO pedidoItem, string URLBase)
        {
            return Enviar(HttpMethod.Post, URLBase + "PedidoItem", Json(pedidoItem), null);
        }

        public Task<string> SelectStatusPedidoBrasabex(InsertStatusPedidoBrasabexDTO pedidoStatus, string URLBase)
        {
            return Enviar(HttpMethod.Post, URLBase + "StatusPedido", Json(pedidoStatus), null);
        }

        /// <summary>
        /// Posts the SOAP envelope to the Sapiens service named after the base address and returns
        /// the reply XML.
        /// </summary>
        public Task<string> SelectCargaBrasabexSapiens(string URLBase, string servico, string envelope)
        {
            return Enviar(HttpMethod.Post, URLBase + servico, new StringContent(envelope, Encoding.UTF8, "text/xml"), null);
        }

        /// <summary>
        /// The orders waiting to be sent, one per PedGuid with its items; the procedure returns one
        /// row per item with the header repeated.
        /// </summary>
        public List<InsertPedidoBrasabexDTO> SelectPedidoIntegracaoBrasabex()
        {
            ListaParametros = new List<SqlParameter>();

            var linhas = ExecuteDataTable("SelectPedidoIntegracaoBrasabex", ListaParametros).ToList<SelectPedidoIntegracaoBrasabex>();

            return linhas.GroupBy(g => g.PedGuid).Select(pedido =>
            {
                var capa = pedido.First();
                return new InsertPedidoBrasabexDTO
                {
                    FilCod = capa.FilCod,
                    PedGuid = capa.PedGuid,
                    EntGuid = capa.EntGuid,
                    EmpCod = capa.EmpCod,
                    CpgCod = capa.CpgCod,
                    PedDatEmi = capa.PedDatEmi,
                    PedDatEnt = capa.PedDatEnt,
                    PedObs = capa.PedObs,
                    PedRepCod = capa.PedRepCod,
                    PedUsrIns = capa.PedUsrIns,
                    TipPedCod = capa.TipPedCod,
                    TprCod = capa.TprCod,
                    PedVlrAnt = capa.PedVlrAnt,
                    PedNfeSeq = capa.PedNfeSeq,
                    PedTipPro = capa.PedTipPro,
                    PedObsTab = capa.PedObsTab,
                    ListaInsertPedidoItemBrasabex = pedido.Select(item => new InsertPedidoItemBrasabexDTO
                    {
                        FilCod = item.FilCod,
                        PedGuid = item.PedGuid,
                        PedItm = item.PedItm,
                        ProCod = item.ProCod,
                        PedItmDes = item.PedItmDes,
                        PedItmVlrDes = item.PedItmVlrDes,
                        PedProVlr = item.PedProVlr,
                        EmpCod = item.EmpCod,
                        PedQtdTot = item.PedQtdTot,
                        PedIteTprCod = item.PedIteTprCod,
                        CorCod = item.CorCod,
                        TamCod = item.TamCod,
                        PedTipPro = item.PedTipPro
                    }).ToList()
                };
            }).ToList();
        }

        #endregion

        #region [ Dalvifen ]

        private static Task<string> CargaDalvifen(string URLBaseIntegracaoDalvifen, string recurso, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            return Enviar(HttpMethod.Get, URLBaseIntegracaoDalvifen + recurso + "?hashmasterfranqueado=" + Uri.EscapeDataString(Dalvifen_hashmasterfranqueado ?? ""), null, new Dictionary<string, string> { { "api_key", Dalvifen_api_key } });
        }

        /// <summary>
        /// Reply object with the "usuarios" list.
        /// </summary>
        public Task<string> CargaDalvifenUsuario(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            return CargaDalvifen(URLBaseIntegracaoDalvifen, "usuarios", Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
        }

        /// <summary>
        /// Reply object with the "empresas" list.
        /// </summary>
        public Task<string> CargaDalvifenEmpresa(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            return CargaDalvifen(URLBaseIntegracaoDalvifen, "empresas", Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
        }

        /// <summary>
        /// Reply object with the schools under the "empresas" list.
        /// </summary>
        public Task<string> CargaDalvifenEscola(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            return CargaDalvifen(URLBaseIntegracaoDalvifen, "escolas", Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
        }

        /// <summary>
        /// Reply object with the "alunos" list.
        /// </summary>
        public Task<string> CargaDalvifenAluno(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            return CargaDalvifen(URLBaseIntegracaoDalvifen, "alunos", Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
        }

        /// <summary>
        /// Reply object with "calendario" and its "aulas".
        /// </summary>
        public Task<string> CargaDalvifenCalendario(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            return CargaDalvifen(URLBaseIntegracaoDalvifen, "calendario", Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
        }

        #endregion

        #region [ Cyvilia ]

        /// <summary>
        /// Every Cyvilia read replies with an object whose "search" array holds the rows.
        /// </summary>
        private static Task<string> ConsultaCyvilia(string URLBaseIntegracaoCyvilia, string recurso, string Cyvilia_api_key)
        {
            return Enviar(HttpMethod.Get, URLBaseIntegracaoCyvilia + recurso, null, ChaveCyvilia(Cyvilia_api_key));
        }

        public Task<string> CargaCyviliaProduto(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "produtos", Cyvilia_api_key);
        }

        public Task<string> CargaCyviliaProdutoImposto(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "produtos/impostos", Cyvilia_api_key);
        }

        public Task<string> CargaCyviliaTabelaPreco(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "tabelaspreco", Cyvilia_api_key);
        }

        /// <summary>
        /// Every payment condition, or with a client code only that client's.
        /// </summary>
        public Task<string> CargaCyviliaTipoPagamento(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, string codigoCliente = null)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, string.IsNullOrEmpty(codigoCliente) ? "tipospagamento" : "tipospagamento/" + Uri.EscapeDataString(codigoCliente), Cyvilia_api_key);
        }

        public Task<string> CargaCyviliaCliente(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "clientes", Cyvilia_api_key);
        }

        public Task<string> CargaCyviliaUsuarios(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "usuarios", Cyvilia_api_key);
        }

        public Task<string> CargaCyviliaCarteiraCliente(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "carteiraclientes", Cyvilia_api_key);
        }

        /// <summary>
        /// Stock of one product; the "search" rows carry its "saldo".
        /// </summary>
        public Task<string> GetEstoqueProduto(string codigoProduto, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "estoque/" + Uri.EscapeDataString(codigoProduto ?? ""), Cyvilia_api_key);
        }

        /// <summary>
        /// Status of a sent budget by the code Cyvilia gave it.
        /// </summary>
        public Task<string> GetStatusPedido(string codigoIntegracao, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "orcamentos/" + Uri.EscapeDataString(codigoIntegracao ?? "") + "/status", Cyvilia_api_key);
        }

        /// <summary>
        /// Open titles of one client.
        /// </summary>
        public Task<string> SelectTitulosClientes(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, string IdCliente)
        {
            return ConsultaCyvilia(URLBaseIntegracaoCyvilia, "titulos/" + Uri.EscapeDataString(IdCliente ?? ""), Cyvilia_api_key);
        }

        /// <summary>
        /// Sends the order as a budget; the reply carries its code and the id of the budget.
        /// </summary>
        public async Task<ResponsePedidoDTO> SendPedidoCyvilia(PayloadPedidoCyviliaDTO pedido, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            var resposta = await Enviar(HttpMethod.Post, URLBaseIntegracaoCyvilia + "orcamentos", Json(pedido), ChaveCyvilia(Cyvilia_api_key));
            return JsonConvert.DeserializeObject<ResponsePedidoDTO>(resposta);
        }

        /// <summary>
        /// Creates the client; the reply carries its code and the id Cyvilia gave the client.
        /// </summary>
        public async Task<ResponseClienteDTO> SendClienteCyvilia(PayloadClienteCyviliaDTO cliente, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            var resposta = await Enviar(HttpMethod.Post, URLBaseIntegracaoCyvilia + "clientes", Json(cliente), ChaveCyvilia(Cyvilia_api_key));
            return JsonConvert.DeserializeObject<ResponseClienteDTO>(resposta);
        }

        /// <summary>
        /// Updates a client Cyvilia already holds.
        /// </summary>
        public async Task<ResponseClienteDTO> PutClienteCyvilia(PayloadClienteCyviliaDTO cliente, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            var resposta = await Enviar(HttpMethod.Put, URLBaseIntegracaoCyvilia + "clientes", Json(cliente), ChaveCyvilia(Cyvilia_api_key));
            return JsonConvert.DeserializeObject<ResponseClienteDTO>(resposta);
        }

        /// <summary>
        /// Moves the loaded Cyvilia staging tables into the platform's tables.
        /// </summary>
        public void BulkCargaCyvilia()
        {
            ListaParametros = new List<SqlParameter>();
            ExecuteNonQuery("BulkCargaCyvilia", ListaParametros);
        }

        /// <summary>
        /// Moves the loaded client portfolio into the platform's tables.
        /// </summary>
        public void BulkCargaCarteiraClienteCyvilia()
        {
            ListaParametros = new List<SqlParameter>();
            ExecuteNonQuery("BulkCargaCarteiraClienteCyvilia", ListaParametros);
        }

        /// <summary>
        /// The order as Cyvilia budgets, one per order with its items; the procedure returns one
        /// row per item with the header repeated. idExternalBudget carries the platform's order id.
        /// </summary>
        public List<PayloadPedidoCyviliaDTO> SelectPedidoIntegracaoCyvilia(int IdPedido)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdPedido", IdPedido));

            return MontarPedidosCyvilia(ExecuteDataTable("SelectPedidoIntegracaoCyvilia", ListaParametros).ToList<SelectPedidoIntegracaoCyvilia>());
        }

        /// <summary>
        /// The orders whose Cyvilia code must be written back, in the same shape as
        /// SelectPedidoIntegracaoCyvilia.
        /// </summary>
        public List<PayloadPedidoCyviliaDTO> SelectAtualizaCodigoPedidoCyvilia()
        {
            ListaParametros = new List<SqlParameter>();

            return MontarPedidosCyvilia(ExecuteDataTable("SelectAtualizaCodigoPedidoCyvilia", ListaParametros).ToList<SelectPedidoIntegracaoCyvilia>());
        }

        private static List<PayloadPedidoCyviliaDTO> MontarPedidosCyvilia(List<SelectPedidoIntegracaoCyvilia> linhas)
        {
            return linhas.GroupBy(g => g.IdPedidoLanrirel).Select(pedido =>
            {
                var capa = pedido.First();
                return new PayloadPedidoCyviliaDTO
                {
                    idPedido = capa.idPedido,
                    idExternalBudget = capa.IdPedidoLanrirel.ToString(),
                    idCliente = capa.idCliente,
                    idVendedor = capa.idVendedor,
                    idCondPag = capa.idCondPag,
                    data = capa.data,
                    vrTotal = capa.vrTotal,
                    vrFrete = capa.vrFrete,
                    tipo = capa.tipo,
                    idTabPreco = capa.idTabPreco,
                    fgEntregaRetira = capa.fgEntregaRetira,
                    obs = capa.obs,
                    industria = capa.industria,
                    fgTipoFrete = capa.fgTipoFrete,
                    itens = pedido.Select(item => new itens
                    {
                        idProduto = item.idProduto,
                        quantidade = item.quantidade,
                        uniLiquido = item.uniLiquido,
                        idLocal = item.idLocal,
                        idCodTabela = item.idTabela
                    }).ToList()
                };
            }).ToList();
        }

        /// <summary>
        /// The clients waiting to be sent, one per client with its phone and addresses; the
        /// procedure returns one row per address.
        /// </summary>
        public List<PayloadClienteCyviliaDTO> SelectClienteIntegracaoCyvilia()
        {
            ListaParametros = new List<SqlParameter>();

            var linhas = ExecuteDataTable("SelectClienteIntegracaoCyvilia", ListaParametros).ToList<SelectClienteIntegracaoCyvilia>();

            return linhas.GroupBy(g => g.idCliente).Select(cliente =>
            {
                var dados = cliente.First();
                return new PayloadClienteCyviliaDTO
                {
                    idCliente = dados.idCliente,
                    cod_vendedor = dados.cod_vendedor,
                    razao = dados.razao,
                    fantasia = dados.fantasia,
                    cnpjcpf = dados.cnpjcpf,
                    inscricaoestadual = dados.inscricaoestadual,
                    obs = dados.obs,
                    telefones = cliente.Where(w => !string.IsNullOrEmpty(w.telefone)).Select(s => s.telefone).Distinct().ToArray(),
                    e_mail = dados.e_mail,
                    fgrevenda = dados.fgrevenda,
                    fgcontribicms = dados.fgcontribicms,
                    emailnfeauto = dados.emailnfeauto,
                    tipocontrib = dados.tipocontrib,
                    endereco = cliente.Select(s => new endereco
                    {
                        id_grupo = s.id_grupo,
                        complemento = s.complemento,
                        cidade = s.cidade,
                        numero = s.numero,
                        bairro = s.bairro,
                        logradouro = s.logradouro,
                        cep = s.cep,
                        uf = s.uf
                    }).ToArray(),
                    id_tabela = dados.id_tabela,
                    tipo_empresa = dados.tipo_empresa,
                    canal = dados.canal,
                    cluster = dados.cluster
                };
            }).ToList();
        }

        /// <summary>
        /// The sent orders whose status is to be read back, with the code Cyvilia gave each.
        /// </summary>
        public List<SelectAtualizaPedidoCyviliaDTO> SelectAtualizaPedidoCyvilia()
        {
            ListaParametros = new List<SqlParameter>();

            return ExecuteDataTable("SelectAtualizaPedidoCyvilia", ListaParametros).ToList<SelectAtualizaPedidoCyviliaDTO>();
        }

        #endregion

        #region [ IS ]

        /// <summary>
        /// The schedules to be handed to the IS integration.
        /// </summary>
        public List<AgendaISDTO> SelectCargaAgendaIS()
        {
            ListaParametros = new List<SqlParameter>();

            return ExecuteDataTable("SelectCargaAgendaIS", ListaParametros).ToList<AgendaISDTO>();
        }

        #endregion
    }
}
