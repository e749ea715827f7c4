/*
 * Reads client titles and payment conditions from the Cyvilia service through the integration
 * repository, and builds daily agendas for the IS integration. Repository calls return tasks that
 * are awaited synchronously with .Result, and each JSON reply is parsed and read from its "search"
 * property. CargaAgendaIS calls SelectCargaAgendaIS for the pending entries, creates each agenda
 * through ProcessoAgendaUsuarioBusiness, then reads it back and sends it to the Google agenda
 * integration. Each method wraps its work in a try block and reports failures through the
 * Retorno's Sucesso and Mensagem.
 */
using Newtonsoft.Json.Linq;
using MibeTec.Base;
using MibeTec.Integracao.GoogleAgenda;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Integracao.Brasabex;
using QualeMex.Integracao.GoogleAgenda;
using QualeMex.Integracao.IS;
using QualeMex.Integracao.Cyvilia;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using BelreVik.Integracao.Brasabex;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Data.SqlClient;
using MibeTec.Cargas.Cyvilia;
using Newtonsoft.Json;
using MibeTec.Global;
using MibeTec.Usuarios;
namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {

        /// <summary>
        /// Retorna os titulos dos clientes para alimentar tabela clienteFinanceiro
        /// </summary>
        /// <returns></returns>
        public Retorno<List<object>> SelectTitulosClientes(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, string IdCLiente)
        {
            var result = new Retorno<List<object>>();
            try
            {
                // The call blocks on the repository task; a reply that is not a JSON object makes
                // Parse throw, which ends in the catch below.
                var jsonCyvilia = JObject.Parse(_integracaoRepositorio.SelectTitulosClientes(URLBaseIntegracaoCyvilia, Cyvilia_api_key, IdCLiente).Result);

                // Without a search property the call is not treated as an error: Data is set to
                // null and no message is written.
                if (jsonCyvilia.ContainsKey("search"))
                    result.Data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<object>>(jsonCyvilia["search"].ToString());
                else
                    result.Data = null;
            }
            catch (Exception e)
            {
                result.Sucesso = false;
                result.Mensagem = "CargaCyviliaProduto - Message: " + e.Message;
            }
            return result;
        }



        public Retorno UpdateTipoPagamento(int IdCliente, string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)

        {
            var ret = new Retorno();
            try
            {
                var DtoCliente = _clienteRepositorio.SelectClientePorId(IdCliente);
                // If no client is found, the method returns the fresh Retorno with no message and
                // nothing updated.
                if (DtoCliente != null)
                {
                    // Clients for which SelectClienteIndustria returns true are queried on the
                    // second base URL instead of the first.
                    if(_clienteRepositorio.SelectClienteIndustria(IdCliente))
                    {
                        URLBaseIntegracaoCyvilia = URLBaseIntegracaoCyvilia2;
                    }
                    var jsonCyvilia = JObject.Parse(_integracaoRepositorio.CargaCyviliaTipoPagamento(URLBaseIntegracaoCyvilia, Cyvilia_api_key, DtoCliente.Codigo).Result);
                    // If the reply has no search property, indexing yields null and ToString
                    // throws, so the generic error message is returned.
                    dynamic result = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonCyvilia["search"].ToString());
                    if (result != null)
                    {
                        // Only the first condition in the array is used: its idcondicao becomes
                        // the client's payment type code and its descricao goes into the message.
                        // An empty array throws here and falls to the catch.
                        var idCondPagamento = result[0].idcondicao.ToString();
                        var data = new
                        {
                            CodigoCliente = DtoCliente.Codigo,
                            CodigoTipoPagamento = idCondPagamento
                        };
                        new CargaTipoPagamentoClienteBusiness().Update(data);
                        ret.Mensagem = "O Cliente tem essa(s) condições de pagamento aprovadas: " + result[0].descricao.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                ret.Sucesso = false;
                // The exception text is dropped here, unlike in SelectTitulosClientes and
                // CargaAgendaIS.
                ret.Mensagem = "Ocorreu um erro ao consultar a condição de pagamento!";
            }
            return ret;

        }

        public Retorno CargaAgendaIS()
        {
            var r = new Retorno();
            try
            {
                // If the query failed, Data is null and the foreach throws, so the outer catch
                // reports the whole run as failed.
                var listaAgenda = new IntegracaoBusiness().SelectCargaAgendaIS().Data;
                foreach (var item in listaAgenda)
                {

                    var agendabusiness = new AgendaBusiness();

                    // Verifica se existe agenda para o usuario na data do emial escolhida
                    if (agendabusiness.ValidaDuplicidade(item.IdUsuario, item.IdCliente, item.DataReferencia) == false)
                    {
                        // An agenda is only created when both ValidaDuplicidade and
                        // ValidaAfastamento return false for this user, client and date.
                        if (agendabusiness.ValidaAfastamento(item.IdUsuario, item.IdCliente, item.DataReferencia) == false)
                        {
                            // Errors for one entry are swallowed by the inner catch, so the loop
                            // moves on to the next entry.
                            try
                            {
                                // r is overwritten for each processed entry, so the method returns
                                // the outcome of the last completed Processar call, or an
                                // untouched Retorno when none ran.
                                r = new ProcessoAgendaUsuarioBusiness(item.IdUsuario, item.IdCliente, item.DataReferencia, 902, 1, false, (int)ZenraVel.Enums.EnumTipoAgendaRoteiro.AgendaDiaria, null).Processar();

                                if (r.Sucesso == true)
                                {
                                    var resultSelectAgenda = new AgendaBusiness().SelectUsuarioCliente(item.IdUsuario, item.IdCliente, item.DataReferencia);

                                    if (resultSelectAgenda.Sucesso  == true)
                                    {

                                        // The Google insert runs only when the agenda was read
                                        // back and SelectAgendaIntegracaoGoogle returned data; the
                                        // insert's own result is not checked.
                                        var retGoogle = new AgendaBusiness().SelectAgendaIntegracaoGoogle(resultSelectAgenda.Data);
                                        if (retGoogle.Sucesso == true && retGoogle.Data != null)
                                        {
                                            new GoogleAgendaBusiness().InsereAgendaGoogleAPI(retGoogle.Data);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // não para o processamento caso de erro
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                r.Sucesso = false;
                r.Mensagem =  "Erro na carga de Agenda IS - Message: " + e.Message;
            }
            return r;
        }
        
        /// <summary>
        /// Retorna todos as agendas para integração com IS
        /// </summary>
        /// <returns></returns>
        public Retorno<List<AgendaISDTO>> SelectCargaAgendaIS()
        {
            var retorno = new Retorno<List<AgendaISDTO>>();
            try
            {
                retorno.Data = _integracaoRepositorio.SelectCargaAgendaIS();
            }
            catch (Exception)
            {
                // On failure Data keeps its default value and the message does not include the
                // exception text.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar pedidos!";
            }
            return retorno;
        }

    }
}
