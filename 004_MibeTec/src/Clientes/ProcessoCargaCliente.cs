/*
 * Loads a batch of clients inside one database transaction. Processo opens a Context and a
 * transaction and hands the list to InsertCliente. For each entry, InsertCliente resolves the
 * tipologia, segment, banner and city codes to ids, reuses or inserts the client by company and
 * CNPJ, and reuses or inserts its address. It then links the two and runs the principal-address
 * routine. Failures travel through the shared Retorno: the first failed insert stops the loop and
 * Processo rolls back. IdCliente and IdEndereco carry the current ids between these steps and are
 * not cleared between entries.
 */
using System;
using MibeTec.Global;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Global;
using ZenraVel.Retornos;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using WellaNix.Clientes;
using WellaNix.Global;

namespace MibeTec.Clientes
{
    public class ProcessoCargaCliente : ProcessoGame
    {
        /// <summary>
        /// The indicator id is always 0 and the reference date is always the current time; both
        /// setters discard what they are given.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
        public int IdCliente { get; set; }
        public int IdEndereco { get; set; }

        private List<CargaClienteDTO> ListaClientes { get; set; }
        /// <summary>
        /// The list is stored as given, so a null list throws when InsertCliente starts its loop.
        /// </summary>
        public ProcessoCargaCliente(List<CargaClienteDTO> listaClientes)
        {
            this.ListaClientes = listaClientes;
        }


        public override void ValidarProcesso(Retorno retorno)
        {
            return;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            using (var transaction = context.Database.BeginTransaction())
            {
                // Commit depends only on retorno.Sucesso after the loop. If the caller passes a
                // Retorno already marked failed, every insert is rolled back. An exception from
                // the loop leaves the using blocks without reaching Commit.
                InsertCliente(context, this.ListaClientes, retorno);
                if (!retorno.Sucesso)
                {
                    transaction.Rollback();
                    return;
                }
                transaction.Commit();
            }
        }

        private void InsertCliente(Context context, List<CargaClienteDTO> listaClientes, Retorno retorno)
        {
            // Entries are handled in list order and share one context. A return stops at the first
            // failure and leaves the remaining entries unprocessed.
            foreach(CargaClienteDTO cliente in listaClientes)
            {
                ClienteCadastroDTO clienteCadastro = new ClienteCadastroDTO() { };

                   clienteCadastro.Codigo = cliente.Codigo;
                   clienteCadastro.Nome = cliente.Nome;
                   clienteCadastro.CNPJ = cliente.CNPJ;
                   clienteCadastro.IdEmpresa = cliente.IdEmpresa;
                if (!String.IsNullOrEmpty(cliente.Latitude))
                {
                    clienteCadastro.Latitude = Convert.ToDouble(cliente.Latitude);
                }
                if (!String.IsNullOrEmpty(cliente.Longitude))
                {
                    clienteCadastro.Longitude = Convert.ToDouble(cliente.Longitude);
                }
                  clienteCadastro.RazaoSocial = cliente.RazaoSocial;
                   clienteCadastro.InscricaoEstadual = cliente.InscricaoEstadual;
                   clienteCadastro.InscricaoMunicipal = cliente.InscricaoMunicipal;
                if (!String.IsNullOrEmpty(cliente.Codigo_Tipologia))
                {
                    // A non-empty code with no matching row for this company makes FirstOrDefault
                    // return null, and .Id then throws out to Processo. An empty code leaves the
                    // field null.
                    clienteCadastro.IdTipologia = context.Tipologias.Where(s => s.IdEmpresa == cliente.IdEmpresa && s.Codigo == cliente.Codigo_Tipologia).FirstOrDefault().Id;
                }
                else
                {
                    clienteCadastro.IdTipologia = null;
                }
                if (!String.IsNullOrEmpty(cliente.Codigo_Segmento))
                {
                    clienteCadastro.IdSegmento = context.Segmentos.Where(s => s.IdEmpresa == cliente.IdEmpresa && s.Codigo == cliente.Codigo_Segmento).FirstOrDefault().Id;
                }
                else
                {
                    clienteCadastro.IdSegmento = null;
                }
                if (!String.IsNullOrEmpty(cliente.Codigo_Bandeira))
                {
                    clienteCadastro.IdBandeira = context.Bandeiras.Where(s => s.IdEmpresa == cliente.IdEmpresa && s.Codigo == cliente.Codigo_Bandeira).FirstOrDefault().Id;
                }
                else
                {
                    clienteCadastro.IdBandeira = null;
                }



                       clienteCadastro.Endereco = new EnderecoDTO();
                       clienteCadastro.Endereco.Logradouro = cliente.Logradouro;
                       clienteCadastro.Endereco.Numero = cliente.Numero;
                       clienteCadastro.Endereco.Complemento = cliente.Complemento;
                       clienteCadastro.Endereco.CEP = cliente.CEP;
                       clienteCadastro.Endereco.Bairro = cliente.Bairro;
                       clienteCadastro.Endereco.Cidade = cliente.Cidade;
                       clienteCadastro.Endereco.UF = cliente.UF;
                       // Every loaded address gets this same fixed address type id.
                       clienteCadastro.Endereco.IdTipoEndereco = 4103;
                       clienteCadastro.Endereco.IdEmpresa = cliente.IdEmpresa;
                       // The city name is round-tripped through a UTF-8 URL encoding, which keeps
                       // it as sent, and apostrophes become spaces, so that it matches the stored
                       // Cidades names. A city and UF pair with no match throws.
                       var valorOriginal = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlEncode(cliente.Cidade, Encoding.UTF8));
                       string textDecodeValor = valorOriginal.Replace("'", " ");
                       clienteCadastro.Endereco.IdCidade = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == cliente.UF).FirstOrDefault().Id;
                // An address with identical fields, company and city is reused, and its id
                // replaces both Endereco.Id and IdEndereco. With no match, IdEndereco keeps the
                // value from an earlier entry, or 0 for the first entry, until an insert below
                // changes it.
                if (context.Enderecos.Where(s => s.IdEmpresa == cliente.IdEmpresa && s.Logradouro == cliente.Logradouro && s.Numero == cliente.Numero && s.Complemento == cliente.Complemento && s.CEP == cliente.CEP && s.Bairro == cliente.Bairro && s.IdCidade == clienteCadastro.Endereco.IdCidade).Count() > 0)
                {
                    clienteCadastro.Endereco.Id = context.Enderecos.Where(s => s.IdEmpresa == cliente.IdEmpresa && s.Logradouro == cliente.Logradouro && s.Numero == cliente.Numero && s.Complemento == cliente.Complemento && s.CEP == cliente.CEP && s.Bairro == cliente.Bairro && s.IdCidade == clienteCadastro.Endereco.IdCidade).FirstOrDefault().Id;
                    this.IdEndereco = clienteCadastro.Endereco.Id;
                }
                Retorno<int> retornoClienteReponse = new Retorno<int>();

                // An active client with this company and CNPJ is reused as it is, without updating
                // its fields. Otherwise ClienteBusiness inserts the client in this context, and a
                // failure copies its message into retorno and ends the load.
                if (context.Cliente.Where(s => s.IdEmpresa == clienteCadastro.IdEmpresa && s.CNPJ == clienteCadastro.CNPJ && s.Ativo).Count() > 0)
                {
                    this.IdCliente = context.Cliente.Where(s => s.IdEmpresa == clienteCadastro.IdEmpresa && s.CNPJ == clienteCadastro.CNPJ && s.Ativo).FirstOrDefault().Id;
                }
                else { 
                retornoClienteReponse = new ClienteBusiness().InsertClienteCadastro(context, clienteCadastro);
                    if (!retornoClienteReponse.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoClienteReponse.Mensagem;
                        return;
                    }
                    this.IdCliente = retornoClienteReponse.Data;  

                }
               

                // Address work is skipped when CEP is empty, so such a client gets no new address
                // or link. The principal-address call below still runs with the current
                // IdEndereco.
                if (!String.IsNullOrEmpty(clienteCadastro.Endereco.CEP))
                {
                 // A full insert of address and link follows when no active address has this id.
                 // That covers a match above that is inactive, and the case where nothing matched
                 // and Endereco.Id is still unset. Otherwise only a missing active link is added.
                 if (context.Enderecos.Where(s => s.IdEmpresa == clienteCadastro.IdEmpresa && s.Id == clienteCadastro.Endereco.Id && s.Ativo).Count() == 0)
                  {
                    InsertEndereco(context, clienteCadastro, retorno, IdCliente);
                    if (!retorno.Sucesso)
                        return;}
                  else
                  {
                    if (context.ClienteEnderecos.Where(s => s.IdCliente == IdCliente && s.IdEndereco == clienteCadastro.Endereco.Id && s.Ativo).Count() == 0)
                    {
                        InsertClienteEndereco(context, clienteCadastro, retorno, clienteCadastro.Endereco.Id, IdCliente);
                        if (!retorno.Sucesso)
                            return;
                    }                          
                   }
                }


                // Runs for every entry, whatever happened above. Its Retorno is discarded, so a
                // failure here neither stops the loop nor causes a rollback.
                new ClienteEnderecoBusiness().AtivarDesativarClienteEnderecoPrincipalCarga(context, this.IdCliente, this.IdEndereco);
             
            }
        }

        /// <summary>
        /// Builds a link DTO from the two ids and inserts it. On failure the message is copied into
        /// the shared retorno so that Processo rolls back. The link insert's own result is
        /// returned.
        /// </summary>
        private Retorno<int> InsertClienteEndereco(Context context, ClienteCadastroDTO cliente, Retorno retorno, int idEndereco,int idCliente)
        {
            ClienteEnderecoDTO clienteEndereco = new ClienteEnderecoDTO();
            clienteEndereco.IdEndereco = idEndereco;
            clienteEndereco.IdCliente = idCliente;
            var retornoClienteEndereco = new ClienteEnderecoBusiness().InsertClienteEndereco(context, clienteEndereco);
            if (!retornoClienteEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoClienteEndereco.Mensagem;
                return retornoClienteEndereco;
            }
            return retornoClienteEndereco;
        }

        /// <summary>
        /// Resolves the city again with the same decoding as InsertCliente and throws if there is
        /// no match. It then inserts the address, records the new id in IdEndereco for the
        /// principal-address call, and links the address to the client. The address result is
        /// returned on success; on failure the first failing result is returned after its message
        /// is copied into retorno.
        /// </summary>
        private Retorno<int> InsertEndereco(Context context, ClienteCadastroDTO cliente, Retorno retorno,int idCliente)
        {
            var valorOriginal = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlEncode(cliente.Endereco.Cidade, Encoding.UTF8));
            string textDecodeValor = valorOriginal.Replace("'", " ");
            cliente.Endereco.IdCidade = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == cliente.Endereco.UF).FirstOrDefault().Id;
            var retornoEndereco = new EnderecoBusiness().InsertEndereco(context, cliente.Endereco);
            if (!retornoEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoEndereco.Mensagem;
                return retornoEndereco;
            }
            this.IdEndereco = retornoEndereco.Data;
            var retornoClienteEndereco = InsertClienteEndereco(context, cliente, retorno, retornoEndereco.Data, idCliente);
            if (!retornoClienteEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoClienteEndereco.Mensagem;
                return retornoClienteEndereco;
            }
            return retornoEndereco;
        }

    }
}
