/*
 * Saves a client registration inside one database transaction. A DTO with Id 0 is inserted as a
 * new client with its address and city link, plus a social-network record for one company. Any
 * other Id updates the existing client. Each step reports through the shared Retorno, and Processo
 * rolls back as soon as Sucesso turns false, committing only when the whole chain succeeds. The
 * new client's key is kept in IdCliente.
 */
using AutoMapper;
using QualeMex.Clientes;
using QualeMex.Global;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Linq;
using System.Web;

namespace MibeTec.Clientes
{
    public class ProcessoCadastroCliente : MibeTec.Global.ProcessoGame
    {
        /// <summary>
        /// Filled by InsertCliente with the key returned from the client insert; it stays 0 on the
        /// update path and when that insert fails.
        /// </summary>
        public int IdCliente { get; set; }
        public int IdEndereco { get; set; }
        /// <summary>
        /// The DTO given to the constructor. Processo reads its Id to choose insert or update, and
        /// the insert path writes coordinates and the city key back into it.
        /// </summary>
        private ClienteCadastroDTO Clientes { get; set; }
        public override int IdIndicador { get { return 0; } set { } }
        /// <summary>
        /// Each read returns the current time, and assignments are discarded.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public ProcessoCadastroCliente(ClienteCadastroDTO cliente)
        {
            this.Clientes = cliente;
        }
        /// <summary>
        /// Empty: this process adds no validation of its own.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }
        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                // Both branches run inside this one transaction, so a failure in a later step,
                // such as the address link, also undoes the client row written before it.
                using (var transaction = context.Database.BeginTransaction())
                {
                    // Id 0 marks a new client; any other value is treated as an existing client to
                    // update.
                    if (this.Clientes.Id == 0)
                    {
                        this.InsertCliente(context, this.Clientes, retorno);
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }
                    }
                    else
                    {
                        this.AlterarCliente(context, this.Clientes, retorno);
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        private void InsertCliente(SydeRo.Context context, ClienteCadastroDTO cliente, Retorno retorno)
        {
            // Geocoding runs when either coordinate is exactly 0, so latitude -23.5 with longitude
            // 0 still triggers it. If the lookup fails, the coordinates stay as sent and the
            // insert carries on.
            if (cliente.Endereco.Latitude == 0 || cliente.Endereco.Longitude == 0)
            {
                var valorLatLong = Global.LatLongGoogleMaps.SelectLatLong(cliente.Endereco.Logradouro, cliente.Endereco.Numero, cliente.Endereco.Bairro, cliente.Endereco.Cidade, cliente.Endereco.UF);

                if (valorLatLong.Sucesso)
                {
                    // The result is copied to both the client and its address so the two carry the
                    // same position.
                    cliente.Latitude = valorLatLong.Data.Latitude;
                    cliente.Longitude = valorLatLong.Data.Longitude;

                    cliente.Endereco.Latitude = valorLatLong.Data.Latitude;
                    cliente.Endereco.Longitude = valorLatLong.Data.Longitude;
                }
            }

            var retornoCliente = new ClienteBusiness().InsertClienteCadastro(context, cliente);
            if (!retornoCliente.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoCliente.Mensagem;
                return;
            }

            // Kept even if a later step fails and the transaction is rolled back, so a caller must
            // check Retorno before using it.
            this.IdCliente = retornoCliente.Data;

            this.InsertClienteEndereco(context, cliente, retorno, retornoCliente.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            // The social-network record is written only when IdEmpresa is 62; its outcome is left
            // in retorno for Processo to check.
            if(cliente.IdEmpresa == 62)
            {
                this.InsertClienteRedeSocial(context, cliente, retorno, retornoCliente.Data);
            }

        }
        private void InsertClienteEndereco(SydeRo.Context context, ClienteCadastroDTO cliente, Retorno retorno, int idCliente)
        {
           
            // The city name goes through a UTF-8 URL encode and decode round trip, then each
            // apostrophe becomes a space, so "D'Oeste" is matched as "D Oeste".
            var textDecodeValor = HttpUtility.UrlDecode(HttpUtility.UrlEncode(cliente.Endereco.Cidade, System.Text.Encoding.UTF8));
            string textoNormal = textDecodeValor.Replace("'", " ");



            // If no city matches both name and UF, the insert stops with a failure message
            // before the address is saved.
            var cidade = context.Cidades.Where(s=>s.Nome == textoNormal && s.Estado.UF == cliente.Endereco.UF).FirstOrDefault();
            if (cidade == null)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Cidade não encontrada.";
                return;
            }
            // The matched city's key replaces whatever IdCidade the DTO carried before the address
            // insert.
            cliente.Endereco.IdCidade = cidade.Id;

           

            var retornoEndereco = new MibeTec.Global.EnderecoBusiness().InsertEndereco(context, cliente.Endereco);
            if (!retornoEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoEndereco.Mensagem;
                return;
            }

            // The join row ties the new address key to the client key passed in from
            // InsertCliente.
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

        private void InsertClienteRedeSocial(SydeRo.Context context, ClienteCadastroDTO cliente, Retorno retorno, int idCliente)
        {
            // Links the social-network record to the client just created before it is inserted.
            cliente.ClienteRedeSocial.IdCliente = idCliente;
          
            var retornoClienteRedeSocial = new ClienteRedeSocialBusiness().InsertClienteRedeSocial(context, cliente.ClienteRedeSocial);
            if (!retornoClienteRedeSocial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoClienteRedeSocial.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Update path: only the client row is changed here; addresses and social-network data are
        /// not touched.
        /// </summary>
        private void AlterarCliente(SydeRo.Context context, ClienteCadastroDTO Cliente, Retorno retorno)
        {
            var retornoCliente = new ClienteBusiness().AlterarCliente(context, Cliente);
            if (!retornoCliente.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoCliente.Mensagem;
                return;
            }

        }
    }
}
