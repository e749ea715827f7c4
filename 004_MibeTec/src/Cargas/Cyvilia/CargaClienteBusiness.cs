/*
 * Loads one customer record, received as a dynamic object, into the database. InsertEntidade
 * copies the record's fields into a new CargaClienteCyvilia entity. Insert saves that entity
 * through the repository inside a Context. When the record names a payment type, Insert then looks
 * that type up by description and links it to the customer through
 * CargaTipoPagamentoClienteBusiness. Failures are reported in the returned Retorno rather than
 * thrown, and each failure message carries the input serialized as JSON.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using MibeTec.Base;
using SydeRo;
using QualeMex.Base;
using WellaNix.Cargas.Cyvilia;
using ZenraVel.Retornos;
using BelreVik.Cargas.Cyvilia;

namespace MibeTec.Cargas.Cyvilia
{
    public class CargaClienteBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Its Save receives the context and the entity, and Insert treats a null result as a
        /// failed insert.
        /// </summary>
        private readonly CargaClienteCyviliaRepositorio _cargaClienteCyviliaRepositorio;
        private readonly BelreVik.Clientes.ClienteRepositorio _clienteRepositorio;
        public CargaClienteBusiness()
        {
            _cargaClienteCyviliaRepositorio = new CargaClienteCyviliaRepositorio();
            _clienteRepositorio = new BelreVik.Clientes.ClienteRepositorio();
        }

        /// <summary>
        /// Gera objeto Retorno.
        ///     Chama função de inserir o cliente que é passado como parâmetro
        ///     Vincula o tipo de pagamento ao cliente
        /// </summary>
        /// <param name="Cliente"></param>
        /// <returns>Um objeto Retorno com a menssagem</returns>
        public Retorno Insert(dynamic Cliente)
        {
            // Only the failure paths below set Sucesso and Mensagem, so a successful load returns
            // this object with whatever values its constructor gave it.
            Retorno ret = new Retorno();
            try
            {
                // The save and the payment-type lookup share this one context, which is disposed
                // when the block ends.
                using (Context context = new Context())
                {
                    var cli = _cargaClienteCyviliaRepositorio.Save(context, InsertEntidade(Cliente));

                    if (cli == null)
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = "CargaCyviliaCliente - " + new JavaScriptSerializer().Serialize(Cliente);
                    }
                    else
                    {
                        // A missing or empty tipo_pagamento skips the linking step, and the
                        // customer load still counts as a success.
                        string descricao = Cliente.tipo_pagamento != null ? Cliente.tipo_pagamento.ToString() : null;
                        if (!string.IsNullOrEmpty(descricao))
                        {
                            // The description must match exactly. An unknown description, such as
                            // one absent from CargaTipoPagamentoCyvilias, skips the link without
                            // reporting an error.
                            var tipoPagamento = context.CargaTipoPagamentoCyvilias.FirstOrDefault(f => f.Descricao == descricao);
                            if (tipoPagamento != null)
                            {
                                var codCliente = Cliente.codcliente != null ? Cliente.codcliente.ToString() : null;
                                // This carries the customer code as a string and the Codigo of the
                                // found type. A null codcliente is passed on as null.
                                var tipo_cliente_pagamento = new
                                {
                                    codcliente = codCliente,
                                    codtipo = tipoPagamento.Codigo
                                };
                                var carga = new CargaTipoPagamentoClienteBusiness();
                                // A null result from Update marks the load as failed, but the
                                // customer row saved above is not undone.
                                if (carga.Update(tipo_cliente_pagamento) == null)
                                {
                                    ret.Sucesso = false;
                                    ret.Mensagem = "CargaCyviliaTipoPagamentoCliente - " + new JavaScriptSerializer().Serialize(Cliente);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from saving, the lookup or the linking ends up here. The message
                // adds e.Message before the serialized input.
                ret.Sucesso = false;
                ret.Mensagem = "CargaCyviliaCliente - Message: " + e.Message + " - " + new JavaScriptSerializer().Serialize(Cliente);
            }

            return ret;
        }

        /// <summary>
        /// Esta função monta um cliente com base na classe de Entidade, com os dados
        /// retornados do WebService.
        /// </summary>
        /// <param name="cliente"> Recebe um objeto de cliente que vem do WebService e atribui o valor de suas 
        /// variáveis a um novo objeto de entidade, que é salvo na base pela função Insert</param>
        /// <returns>Um objeto de entidade do cliente</returns>
        private CargaClienteCyvilia InsertEntidade(dynamic cliente)
        {
            CargaClienteCyvilia Cliente = new CargaClienteCyvilia();
            // Each optional field becomes its ToString value when present and null otherwise. For
            // example, a numeric codcliente 123 is stored as "123".
            Cliente.Codigo = cliente.codcliente != null ? cliente.codcliente.ToString() : null;
            Cliente.Nome = cliente.cliente != null ? cliente.cliente.ToString() : null;
            Cliente.CNPJ = cliente.doccliente != null ? cliente.doccliente.ToString() : null;
            Cliente.Endereco = cliente.endereco != null ? cliente.endereco.ToString() : null;
            Cliente.Numero = cliente.numero != null ? cliente.numero.ToString() : null;
            Cliente.Bairro = cliente.bairro != null ? cliente.bairro.ToString() : null;
            Cliente.CEP = cliente.cep != null ? cliente.cep.ToString() : null;
            Cliente.Cidade = cliente.cidade != null ? cliente.cidade.ToString() : null;
            Cliente.UF = cliente.estado != null ? cliente.estado.ToString() : null;
            Cliente.Rede = cliente.rede != null ? cliente.rede.ToString() : null;
            Cliente.Bandeira = cliente.bandeira != null ? cliente.bandeira.ToString() : null;
            Cliente.Latitude = cliente.latitude != null ? cliente.latitude.ToString() : null;
            Cliente.Longitude = cliente.longitude != null ? cliente.longitude.ToString() : null;
            Cliente.RNum = cliente.rnum != null ? cliente.rnum.ToString() : null;
            Cliente.IdTabela = cliente.id_tabela != null ? cliente.id_tabela.ToString() : null;
            Cliente.TipoPagamento = cliente.tipo_pagamento != null ? cliente.tipo_pagamento.ToString() : null;
            // Every customer created by this load is marked active.
            Cliente.Ativo = true;
            // These two values are assigned with no null check or conversion, so their runtime
            // types must fit the entity properties. A mismatch throws at run time, and Insert
            // catches it.
            Cliente.Varejo = cliente.Varejo;
            Cliente.Industria = cliente.Industria;
            // Convert.ToDateTime given a DateTime returns that value as is, so the stored value is
            // the local current time and the pt-br format does not change it.
            Cliente.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return Cliente;
        }
    }
}
