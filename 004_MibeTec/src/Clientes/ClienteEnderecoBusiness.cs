/*
 * Creates client-address links and forwards the principal-address change to the repository. Both
 * public methods wrap their repository call and turn a failure into Sucesso false with a fixed
 * message instead of an exception. The insert method builds an active, timestamped link from the
 * DTO's client and address ids and returns the saved Id.
 */
using System;
using MibeTec.Base;
using SydeRo;
using QualeMex.Clientes;
using WellaNix.Clientes;
using ZenraVel.Retornos;
using BelreVik.Clientes;

namespace MibeTec.Clientes
{
    public class ClienteEnderecoBusiness : BaseBusiness<ClienteEnderecoDTO>
    {
        private readonly ClienteEnderecoRepositorio _clienteEnderecoRepositorio;
        public ClienteEnderecoBusiness()
        {
            _clienteEnderecoRepositorio = new ClienteEnderecoRepositorio();
        }
        public Retorno<int> InsertClienteEndereco(Context context, ClienteEnderecoDTO clienteEndereco)
        {
            var retorno = new Retorno<int>();
            try
            {
                var entidade = _clienteEnderecoRepositorio.Save(context, InsertEntidade(clienteEndereco));

                // On success only Data is filled, and Sucesso keeps whatever value Retorno starts
                // with.
                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Cliente";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Cliente";

            }
            return retorno;
        }

        /// <summary>
        /// Exceptions from the repository are swallowed into the fixed error message, and the
        /// success message is set only after the call returns. ProcessoCargaCliente calls this once
        /// per loaded client and ignores the result.
        /// </summary>
        public Retorno AtivarDesativarClienteEnderecoPrincipalCarga(Context context, int idCliente, int idEndereco)
        {
            var retorno = new Retorno();
            try
            {
                _clienteEnderecoRepositorio.AtivarDesativarClienteEnderecoPrincipalCarga(context, idCliente, idEndereco);
                retorno.Mensagem = "O endereço alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o endereco!";
            }
            return retorno;
        }

        private ClienteEndereco InsertEntidade(ClienteEnderecoDTO clienteEndereco)
        {
            var entidade = new ClienteEndereco
            {
                IdCliente = clienteEndereco.IdCliente,
                IdEndereco = clienteEndereco.IdEndereco,
            };

            entidade.Ativo = true;

            // The pt-br format provider does not change a DateTime passed to Convert.ToDateTime,
            // so this stores the local current time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }


    }
}
