/*
 * Links a client to a contact. The insert method builds a new active, timestamped entity that
 * carries only the two ids, saves it through the repository with the caller's context, and returns
 * the saved Id in a Retorno<int>, or a failure flag and message.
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
    public class ClienteContatoBusiness : BaseBusiness<ClienteContatoDTO>
    {
        private readonly ClienteContatoRepositorio _clienteContatoRepositorio;
        public ClienteContatoBusiness()
        {
            _clienteContatoRepositorio = new ClienteContatoRepositorio();
        }
        public Retorno<int> InsertClienteContato(Context context, ClienteContatoDTO clienteContato)
        {
            var retorno = new Retorno<int>();
            try
            {
                // A null result from Save and any exception end with the same flag and message, so
                // a caller cannot tell the two apart.
                var entidade = _clienteContatoRepositorio.Save(context, InsertEntidade(clienteContato));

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

        private ClienteContato InsertEntidade(ClienteContatoDTO clienteContato)
        {
            var entidade = new ClienteContato
            {
                IdCliente = clienteContato.IdCliente,
                IdContato = clienteContato.IdContato,
            };

            entidade.Ativo = true;
            // Convert.ToDateTime returns a DateTime argument unchanged, so the pt-br format has no
            // effect and the stored value is the local current time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
