/*
 * Registers a prospected client and its prospecting answers, then, for one company, pushes the new
 * client to an external integration. Processo does nothing when the prospecting GUID is already
 * known; otherwise it looks up a client by IdEmpresa and CNPJ. When none exists, one transaction
 * inserts the client with its addresses, contacts and commercial references, then the prospecting
 * record with its questionnaires and items, rolling back on the first failure. The integration
 * call runs after the commit and uses the IdCliente set during the insert. Each step writes
 * failures into the shared Retorno, and callers stop once Sucesso is false.
 */
using MibeTec.Usuarios;
using QualeMex.Clientes;
using QualeMex.Global;
using QualeMex.Integracao;
using QualeMex.Integracao.Cyvilia;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Configuration;
using System.Linq;

namespace MibeTec.Clientes
{
    public class ProcessoCliente : MibeTec.Global.ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        /// <summary>
        /// The base URL and API key are read from appSettings in the constructor and passed to the
        /// send call in InsertClienteCyvilia.
        /// </summary>
        private string
            URLBaseIntegracaoCyvilia,
            URLBaseIntegracaoCyviliaHML,
            Cyvilia_api_key;
        /// <summary>
        /// Key of the prospecting record, set by InsertClienteProspeccao after its insert succeeds.
        /// </summary>
        public int IdClienteProspeccao { get; set; }
        /// <summary>
        /// Key of the new client, set by InsertCliente and read later by InsertClienteProspeccao
        /// and the integration call; it stays 0 when the client already existed.
        /// </summary>
        public int IdCliente { get; set; }
        private ClienteRequisicaoDTO ClienteProspeccaoRequisicao { get; set; }
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {
        }
        /// <summary>
        /// A missing appSettings key yields null here, which is stored as is.
        /// </summary>
        public ProcessoCliente(ClienteRequisicaoDTO clienteProspeccaoRequisicao)
        {
            ClienteProspeccaoRequisicao = clienteProspeccaoRequisicao;
            Aderencia = 100;

            URLBaseIntegracaoCyvilia = ConfigurationManager.AppSettings["URLBaseIntegracaoCyvilia"];
            Cyvilia_api_key = ConfigurationManager.AppSettings["Cyvilia_api_key"];
            URLBaseIntegracaoCyviliaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaHML"];
        }
        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                var repositorioGuid = new BelreVik.Global.GuidRepositorio();

                // A prospecting GUID already on record ends the call as a success with nothing
                // written, and GUIDExistente is set to true.
                if(repositorioGuid.ExisteClienteProspeccao(ClienteProspeccaoRequisicao.ClienteProspeccao.GUID))
                {
                    var guidExistenteEntidade = new BelreVik.Global.GuidRepositorio();

                    GUIDExistente = true;

                    retorno.Sucesso = true;
                    return;
                }

                Cliente cliente;
                using (var transaction = context.Database.BeginTransaction())
                {
                    // Clients are matched per company and CNPJ. The same CNPJ under another
                    // IdEmpresa does not match, so it is inserted as a new client.
                    cliente = context.Cliente.FirstOrDefault(w => w.IdEmpresa == ClienteProspeccaoRequisicao.IdEmpresa && w.CNPJ == ClienteProspeccaoRequisicao.CNPJ);

                    if (cliente == null)
                    {
                        this.InsertCliente(context, ClienteProspeccaoRequisicao, retorno);
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }

                        // Runs after InsertCliente because it copies IdCliente into the
                        // prospecting record.
                        this.InsertClienteProspeccao(context, ClienteProspeccaoRequisicao.ClienteProspeccao, retorno);
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }


                        // Commit happens only on the new-client path; when the client exists, the
                        // transaction is disposed with no writes.
                        transaction.Commit();
                    }
                    else
                    {
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Cliente já cadastrado!";
                    }
                }

                // The integration runs outside the transaction, after the commit. A failure there
                // sets Sucesso false while the client and prospecting rows stay saved.
                if(cliente == null)
                {
                    // Only IdEmpresa 66 sends the new client to the integration.
                    if (ClienteProspeccaoRequisicao.IdEmpresa == 66)
                    {
                        this.InsertClienteCyvilia(ClienteProspeccaoRequisicao, retorno, IdCliente, context);
                    }
                }
                else
                {
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Cliente já cadastrado!";
                }
            }
        }

        private void InsertCliente(SydeRo.Context context, ClienteRequisicaoDTO clienteRequisicao, Retorno retorno)
        {
            var retornoCliente = new ClienteBusiness().InsertCliente(context, clienteRequisicao);
            if (!retornoCliente.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoCliente.Mensagem;
                return;
            }

            IdCliente = retornoCliente.Data;

            // Each child list is optional. A null list is skipped, and an empty one writes nothing
            // because the helpers check Any first.
            if (clienteRequisicao.ListaEndereco != null)
            {
                this.InsertClienteEndereco(context, clienteRequisicao, retorno, retornoCliente.Data);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }

            if (clienteRequisicao.ListaContato != null)
            {
                this.InsertClienteContato(context, clienteRequisicao, retorno, retornoCliente.Data);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }

            // Last step, so its result is left in retorno for Processo to check.
            if (clienteRequisicao.ListaReferenciaComercial != null)
            {
                this.InsertClienteReferenciaComercial(context, clienteRequisicao, retorno, retornoCliente.Data);
            }
        }
        private void InsertClienteCyvilia(ClienteRequisicaoDTO clienteProspeccao, Retorno retorno, int IdCliente, SydeRo.Context context)
        {
            // The seller code comes from the prospecting user's record. If that lookup fails or
            // the code is empty, nothing is sent and retorno is left unchanged, so the call counts
            // as a success.
            var codigoVendedor = new UsuarioBusiness().SelectUsuario(clienteProspeccao.ClienteProspeccao.IdUsuario);

            var codigoCyviliaVendedor = "";
            if (codigoVendedor.Sucesso)
            {
                codigoCyviliaVendedor = codigoVendedor.Data.Codigo;
            }


            if (!string.IsNullOrEmpty(codigoCyviliaVendedor))
            {
                PayloadClienteCyviliaDTO clienteCyvilia = new PayloadClienteCyviliaDTO();

                clienteCyvilia.razao = clienteProspeccao.RazaoSocial;
                clienteCyvilia.fantasia = clienteProspeccao.Nome;
                clienteCyvilia.cnpjcpf = clienteProspeccao.CNPJ;
                // Convert.ToInt32 throws FormatException for a code that is not a whole number,
                // such as "A12".
                clienteCyvilia.cod_vendedor = Convert.ToInt32(codigoCyviliaVendedor);
                clienteCyvilia.inscricaoestadual = clienteProspeccao.InscricaoEstadual;

                // A fixed value is sent when the request has no state registration; an empty
                // string is kept as is.
                if (clienteCyvilia.inscricaoestadual == null)
                {
                    clienteCyvilia.inscricaoestadual = "123123";
                }

                // Fields with no source in the request are filled with empty strings or fixed
                // numbers before sending.
                clienteCyvilia.obs = "";
                clienteCyvilia.e_mail = "";
                clienteCyvilia.fgrevenda = "";
                clienteCyvilia.fgcontribicms = "";
                clienteCyvilia.emailnfeauto = "";
                clienteCyvilia.tipocontrib = "";
                clienteCyvilia.tipo_empresa = 1;
                clienteCyvilia.canal = 0;
                clienteCyvilia.cluster = 1;

                // The price table comes from the answer to questionnaire 4431, using the code
                // mapped from its criterion. With no such answer, or no questionnaire list at all,
                // table 1 is used. An answer with a null criterion or a failed lookup leaves
                // id_tabela unset here.
                var buscaCriterio = clienteProspeccao.ClienteProspeccao.ListaClienteProspeccaoQuestionario?.Where(w => w.IdQuestionario == 4431);

                if (buscaCriterio != null && buscaCriterio.Count() > 0)
                {
                    var idCriterio = buscaCriterio.FirstOrDefault().IdCriterio;

                    if (idCriterio != null)
                    {
                        var tabelaPreco = new MibeTec.Formularios.FormularioBusiness().ObtemCodigoTabelaPrecoHunter(idCriterio.Value);

                        if (tabelaPreco.Sucesso)
                        {
                            clienteCyvilia.id_tabela = Convert.ToInt32(tabelaPreco.Data);
                        }
                    }
                }
                else
                {
                    clienteCyvilia.id_tabela = 1;
                }





                // Each contact of type 102 overwrites both e-mail fields, so the last such contact
                // wins; with none they stay empty.
                if (clienteProspeccao.ListaContato != null && clienteProspeccao.ListaContato.Any())
                {
                    foreach (var contato in clienteProspeccao.ListaContato)
                    {
                        if (contato.IdTipoContato == 102)
                        {
                            clienteCyvilia.e_mail = contato.Descricao;
                            clienteCyvilia.emailnfeauto = contato.Descricao;
                        }
                    }
                }

                if (clienteProspeccao.ListaEndereco != null)
                {

                    // The array is sized to all addresses, but only those of type 4103 are placed,
                    // starting at index 0. For example, three addresses with one of type 4103 give
                    // a three-slot array whose last two slots are null.
                    endereco[] listaEndereco = new endereco[clienteProspeccao.ListaEndereco.Count()];


                    int cont = 0;

                    foreach (var endereco in clienteProspeccao.ListaEndereco.Where(w => w.IdTipoEndereco == 4103))
                    {


                        // The UF is taken from the state of the address's IdCidade in the database
                        // rather than from the request.
                        var localidade = context.Cidades.Where(w => w.Id == endereco.IdCidade).FirstOrDefault();
                        var estado = context.Estados.Where(w => w.Id == localidade.IdEstado).FirstOrDefault();

                        QualeMex.Integracao.Cyvilia.endereco enderecoCyvilia = new QualeMex.Integracao.Cyvilia.endereco();
                        enderecoCyvilia.complemento = endereco.Complemento;
                        enderecoCyvilia.cidade = endereco.Cidade;
                        enderecoCyvilia.numero = endereco.Numero;
                        enderecoCyvilia.bairro = endereco.Bairro;
                        enderecoCyvilia.logradouro = endereco.Logradouro;
                        enderecoCyvilia.cep = endereco.CEP;
                        enderecoCyvilia.uf = estado.UF;

                        listaEndereco[cont] = enderecoCyvilia;
                        cont += 1;
                    }


                    clienteCyvilia.endereco = listaEndereco;
                }

                // IdCliente is passed along with the payload; a failed send copies its message
                // into retorno, but the committed rows remain.
                var retornoCyvilia = new Integracao.Brasabex.IntegracaoBusiness().SendClienteCyvilia(clienteCyvilia, URLBaseIntegracaoCyvilia, Cyvilia_api_key, IdCliente);

                if (!retornoCyvilia.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCyvilia.Mensagem;
                    return;
                }
            }
        }
        private void InsertClienteProspeccao(SydeRo.Context context, ClienteProspeccaoDTO clienteProspeccao, Retorno retorno)
        {
            // Links the prospecting record to the client inserted earlier in the same transaction.
            clienteProspeccao.IdCliente = IdCliente;
            var retornoClienteProspeccao = new ClienteProspeccaoBusiness().InsertClienteProspeccao(context, clienteProspeccao);
            if (!retornoClienteProspeccao.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoClienteProspeccao.Mensagem;
                return;
            }

            IdClienteProspeccao = retornoClienteProspeccao.Data;

            // Questionnaires are inserted only after the prospecting key exists, since each one is
            // stamped with it.
            if (clienteProspeccao.ListaClienteProspeccaoQuestionario != null)
            {
                this.InsertClienteProspeccaoQuestionario(context, clienteProspeccao, retorno, retornoClienteProspeccao.Data);
            }
        }
        private void InsertClienteProspeccaoQuestionario(SydeRo.Context context, ClienteProspeccaoDTO clienteProspeccao, Retorno retorno, int idClienteProspeccao)
        {
            // Each questionnaire gets the prospecting key and is inserted, then its items receive
            // the new questionnaire key. The first failure stops the loop and leaves the rest
            // unsaved.
            if (clienteProspeccao.ListaClienteProspeccaoQuestionario.Any())
            {
                foreach (var clienteProspeccaoQuestionario in clienteProspeccao.ListaClienteProspeccaoQuestionario)
                {
                    clienteProspeccaoQuestionario.IdClienteProspeccao = idClienteProspeccao;
                    var retornoClienteProspeccaoQuestionario = new ClienteProspeccaoQuestionarioBusiness().InsertClienteProspeccaoQuestionario(context, clienteProspeccaoQuestionario);
                    if (!retornoClienteProspeccaoQuestionario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoClienteProspeccaoQuestionario.Mensagem;
                        return;
                    }

                    if (clienteProspeccaoQuestionario.ListaClienteProspeccaoQuestionarioItem != null)
                    {
                        this.InsertClienteProspeccaoItem(context, clienteProspeccaoQuestionario, retorno, retornoClienteProspeccaoQuestionario.Data);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }
                }
            }
        }
        private void InsertClienteProspeccaoItem(SydeRo.Context context, ClienteProspeccaoQuestionarioDTO clienteProspeccaoQuestionario, Retorno retorno, int idClienteProspeccaoQuestionario)
        {
            if (clienteProspeccaoQuestionario.ListaClienteProspeccaoQuestionarioItem.Any())
            {
                foreach (var clienteProspeccaoQuestionarioItem in clienteProspeccaoQuestionario.ListaClienteProspeccaoQuestionarioItem)
                {
                    // Items are stamped with the parent questionnaire key before insert; the first
                    // failure ends the loop.
                    clienteProspeccaoQuestionarioItem.IdClienteProspeccaoQuestionario = idClienteProspeccaoQuestionario;
                    var retornoClienteProspeccaoQuestionarioItem = new ClienteProspeccaoQuestionarioItemBusiness().InsertClienteProspeccaoItem(context, clienteProspeccaoQuestionarioItem);
                    if (!retornoClienteProspeccaoQuestionarioItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoClienteProspeccaoQuestionarioItem.Mensagem;
                        return;
                    }
                }
            }
        }
        private void InsertClienteEndereco(SydeRo.Context context, ClienteRequisicaoDTO clienteRequisicao, Retorno retorno, int idCliente)
        {
            if (clienteRequisicao.ListaEndereco.Any())
            {
                foreach (var endereco in clienteRequisicao.ListaEndereco)
                {
                    // Zero coordinates fall back to the client's own values, each checked
                    // separately. An address with latitude set and longitude 0 takes only the
                    // client's longitude.
                    if (endereco.Latitude == 0)
                    {
                        endereco.Latitude = clienteRequisicao.Latitude;
                    }
                    if (endereco.Longitude == 0)
                    {
                        endereco.Longitude = clienteRequisicao.Longitude;
                    }

                    // Each address is saved first, and its returned key is then joined to the
                    // client in a separate row; a failure at either step stops the loop.
                    var retornoEndereco = new MibeTec.Global.EnderecoBusiness().InsertEndereco(context, endereco);
                    if (!retornoEndereco.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoEndereco.Mensagem;
                        return;
                    }

                    var clienteEndereco = new ClienteEnderecoDTO();
                    clienteEndereco.IdEndereco = retornoEndereco.Data;
                    clienteEndereco.IdCliente = idCliente;

                    var retornoClienteEnderecoDTO = new ClienteEnderecoBusiness().InsertClienteEndereco(context, clienteEndereco);
                    if (!retornoClienteEnderecoDTO.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoClienteEnderecoDTO.Mensagem;
                        return;
                    }
                }
            }
        }
        private void InsertClienteContato(SydeRo.Context context, ClienteRequisicaoDTO clienteRequisicao, Retorno retorno, int idCliente)
        {
            if (clienteRequisicao.ListaContato.Any())
            {
                foreach (var contato in clienteRequisicao.ListaContato)
                {
                    // Same two-step pattern as addresses: save the contact, then link its key to
                    // the client.
                    var retornoContato = new MibeTec.Global.ContatoBusiness().InsertContato(context, contato);
                    if (!retornoContato.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoContato.Mensagem;
                        return;
                    }

                    var clienteContato = new ClienteContatoDTO();
                    clienteContato.IdContato = retornoContato.Data;
                    clienteContato.IdCliente = idCliente;

                    var retornoClienteContatoDTO = new ClienteContatoBusiness().InsertClienteContato(context, clienteContato);
                    if (!retornoClienteContatoDTO.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoClienteContatoDTO.Mensagem;
                        return;
                    }
                }
            }
        }
        private void InsertClienteReferenciaComercial(SydeRo.Context context, ClienteRequisicaoDTO clienteRequisicao, Retorno retorno, int idCliente)
        {
            if (clienteRequisicao.ListaReferenciaComercial.Any())
            {
                foreach (var referenciaComercial in clienteRequisicao.ListaReferenciaComercial)
                {
                    // Each reference is saved and linked to the client in turn; a failure stops
                    // before the remaining ones.
                    var retornoReferenciaComercial = new MibeTec.Global.ReferenciaComercialBusiness().InsertReferenciaComercial(context, referenciaComercial);
                    if (!retornoReferenciaComercial.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoReferenciaComercial.Mensagem;
                        return;
                    }

                    var clienteReferenciaComercial = new ClienteReferenciaComercialDTO();
                    clienteReferenciaComercial.IdReferenciaComercial = retornoReferenciaComercial.Data;
                    clienteReferenciaComercial.IdCliente = idCliente;

                    var retornoClienteReferenciaComercialDTO = new ClienteReferenciaComercialBusiness().InsertClienteReferenciaComercial(context, clienteReferenciaComercial);
                    if (!retornoClienteReferenciaComercialDTO.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoClienteReferenciaComercialDTO.Mensagem;
                        return;
                    }
                }
            }
        }
    }
}
