/*
 * Registers or updates a school as a Cliente inside one transaction. Processo copies the school
 * DTO into a ClienteCadastroDTO, taking the address from the first entry of ListaClienteEndereco,
 * then inserts when Id is 0 and updates otherwise. The insert path fills missing coordinates
 * through LatLongGoogleMaps, inserts the client, its address and the client-address link, and
 * stores the new id in IdCliente. Both paths then save the BS2 account key when ChaveConta is not
 * empty. A step that sets Retorno.Sucesso to false triggers a rollback; otherwise the transaction
 * commits.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;

using MibeTec.Clientes;
using MibeTec.Global;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Global;
using WellaNix.Clientes;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;


using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Text;
using static System.Net.Mime.MediaTypeNames;
using Syncfusion.DocIO.DLS;
using Google.Apis.Util.Store;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using System.Web;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using System.Net.Mime;
using MibeTec.Erros;
using QualeMex.Sports;
using Event = Google.Apis.Calendar.v3.Data.Event;

using EventDateTime = Google.Apis.Calendar.v3.Data.EventDateTime;
using AutoMapper;

namespace MibeTec.Sports
{
    public class ProcessoInsertUpdateEscola : ProcessoGame
    {
        public int IdUsuario { get; set; }

        public int IdEndereco { get; set; }
        
       

        /// <summary>
        /// The DTO given to the constructor, read both by Processo and by the account insert.
        /// </summary>
        private QualeMex.Sports.EscolaDTO Escola { get; set; }


        /// <summary>
        /// Always reads 0, and the setter discards assignments.
        /// </summary>
        public override int IdIndicador 
        {
            get => 0;
            set { }
        }

        /// <summary>
        /// Returns the current time on each read; assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia
        {
            get => DateTime.Now;
            set { }
        }

        public ProcessoInsertUpdateEscola(QualeMex.Sports.EscolaDTO escola)
        {
            Escola = escola;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
          

        }

        /// <summary>
        /// Every business call gets this context, so all writes share the transaction.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var contexto = new Context())
            {              
                using (DbContextTransaction dbContextTransaction = contexto.Database.BeginTransaction())
                {
                    ClienteCadastroDTO cliente = new ClienteCadastroDTO();
                    cliente.Id = Escola.Id;
                    cliente.Nome = Escola.Nome;
                    cliente.RazaoSocial = Escola.RazaoSocial;
                    cliente.CNPJ = Escola.CNPJ;
                    cliente.InscricaoEstadual = Escola.InscricaoEstadual;
                    cliente.InscricaoMunicipal = Escola.InscricaoMunicipal;
                    cliente.IdTipoRegime = Escola.IdTipoRegime;
                    cliente.IdSegmento = Escola.IdSegmento;
                    cliente.IdTipologia = Escola.IdTipologia;
                    cliente.IdEmpresa = Escola.IdEmpresa;

                    cliente.IdTipoCliente = Escola.IdTipoCliente;
                    cliente.IdBandeira = Escola.IdBandeira;

                    // Only the first address is used; an empty ListaClienteEndereco throws here
                    // before any write.
                    cliente.Endereco = Escola.ListaClienteEndereco[0].Endereco;
                    // Cadastrar na tabela Cliente 
                    if (cliente.Id == 0)
                    {
                        InsertCliente(contexto, cliente, retorno);
                        if (!retorno.Sucesso)
                        {
                            dbContextTransaction.Rollback();
                            return;
                        }
                    }
                    else
                    {
                        // The update branch writes the client and, when a key is given, the
                        // account, but no address rows.
                        AlterarCliente(contexto,cliente,retorno);
                        if (!retorno.Sucesso)
                        {
                            dbContextTransaction.Rollback();
                            return;
                        }
                    }

                    // Reached only when the chosen branch left retorno.Sucesso true.
                    dbContextTransaction.Commit();
                                     
                }
            }
        }

       


        /// <summary>
        /// Runs in order because each step needs an earlier result: the client insert returns the
        /// id used by both the address link and the account.
        /// </summary>
        private void InsertCliente(Context context, ClienteCadastroDTO cliente, Retorno retorno)
        {
            Retorno<int> retornoCadastroCliente;


            // Either coordinate at 0 counts as missing, so latitude -23.5 with longitude 0 still
            // triggers a lookup. When the lookup fails, the zeros are kept and the insert
            // continues.
            if (cliente.Endereco.Latitude == 0 || cliente.Endereco.Longitude == 0)
            {
                Retorno<LatLongGoogleMapsDTO> locacao = LatLongGoogleMaps.SelectLatLong(cliente.Endereco.Logradouro, cliente.Endereco.Numero, cliente.Endereco.Bairro,
                      cliente.Endereco.Cidade, cliente.Endereco.UF);
                if (locacao.Sucesso)
                {
                    cliente.Latitude = locacao.Data.Latitude;
                    cliente.Longitude = locacao.Data.Longitude;
                    cliente.Endereco.Latitude = locacao.Data.Latitude;
                    cliente.Endereco.Longitude = locacao.Data.Longitude;
                }
            }

            retornoCadastroCliente = new ClienteBusiness().InsertClienteCadastro(context, cliente);
            if (!retornoCadastroCliente.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoCadastroCliente.Mensagem;
                return;
            }

            // Stores the new id in the IdCliente property inherited from ProcessoGame.
            this.IdCliente = retornoCadastroCliente.Data;

            InsertClienteEndereco(context, cliente, retorno, retornoCadastroCliente.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            // A failure here is recorded only in retorno; Processo then rolls back.
            if (!string.IsNullOrEmpty(Escola.ChaveConta))
            {
                InsertClienteContaBS2(context, retorno, retornoCadastroCliente.Data);
            }

          

        }

        /// <summary>
        /// Resolves the city id from its name and UF, inserts the address, then links the address
        /// to the client; a missing city or a failed insert stops with Sucesso false.
        /// </summary>
        private void InsertClienteEndereco(Context context, ClienteCadastroDTO cliente, Retorno retorno, int idCliente)
        {

            // Round-trips the city name through URL encoding as UTF-8 and back, then
            // swaps apostrophes for spaces, so the name matches the Cidades table.
            string cidade = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlEncode(cliente.Endereco.Cidade, Encoding.UTF8));
            var textDecodeValor = cidade.Replace("'", " ");
            // When no city matches the name and UF, the insert stops with a failed Retorno.
            var cidadeEncontrada = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == cliente.Endereco.UF).FirstOrDefault();
            if (cidadeEncontrada == null)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Cidade não encontrada.";
                return;
            }
            // The address insert needs the city id set first.
            cliente.Endereco.IdCidade = cidadeEncontrada.Id;
            Retorno<int> retornoEnderecoInsert = new EnderecoBusiness().InsertEndereco(context, cliente.Endereco);

            if (!retornoEnderecoInsert.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoEnderecoInsert.Mensagem;
                return;
            }

            // The link row pairs the new address id with the client id passed in.
            var ClienteEndereco = new ClienteEnderecoDTO();
            ClienteEndereco.IdEndereco = retornoEnderecoInsert.Data;
            ClienteEndereco.IdCliente = idCliente;

            Retorno<int> retornoClienteEnderecoInsert = new ClienteEnderecoBusiness().InsertClienteEndereco(context, ClienteEndereco);

            if (!retornoClienteEnderecoInsert.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoClienteEnderecoInsert.Mensagem;
                return;
            }

        }

        
        /// <summary>
        /// Cliente.Id must be the existing client's id; Escola.ChaveConta decides whether the
        /// account is written too.
        /// </summary>
        private void AlterarCliente(Context context, ClienteCadastroDTO Cliente, Retorno retorno)
        {
            Retorno retornoCliente;          

            retornoCliente = new ClienteBusiness().AlterarCliente(context, Cliente);
            if (!retornoCliente.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoCliente.Mensagem;
                return;
            }

            if (!string.IsNullOrEmpty(Escola.ChaveConta))
            {
                InsertClienteContaBS2(context, retorno, Cliente.Id);
            }

           

        }

        /// <summary>
        /// Builds the account record from Escola.ChaveConta and the given client id and passes it
        /// to InsertUpdateEscolaContaBS2; retorno changes only when that call fails.
        /// </summary>
        private void InsertClienteContaBS2(Context context, Retorno retorno, int idCliente)
        {
            var clienteContaBS2 = new QualeMex.Clientes.ClienteContaBS2DTO();
            clienteContaBS2.Chave = Escola.ChaveConta;
            clienteContaBS2.IdCliente = idCliente;

            Retorno<int> retornoClienteContaBS2 = new EscolaContaBS2Business().InsertUpdateEscolaContaBS2(context, clienteContaBS2);

            if (!retornoClienteContaBS2.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoClienteContaBS2.Mensagem;
                return;
            }
        }

        


    }
}
