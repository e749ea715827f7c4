/*
 * Records a client prospection visit. The insert method copies the visit's GUID, returned-JSON id,
 * check-in and check-out times, coordinates, and battery and network readings into a new active,
 * timestamped entity. It saves the entity with the caller's context and returns its Id. Unlike the
 * contact and address inserts, an exception here reports the exception's own message rather than a
 * fixed one.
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
    public class ClienteProspeccaoBusiness : BaseBusiness<ClienteProspeccaoDTO>
    {
        private readonly ClienteProspeccaoRepositorio _clienteProspeccaoRepositorio;
        public ClienteProspeccaoBusiness()
        {
            _clienteProspeccaoRepositorio = new ClienteProspeccaoRepositorio();
        }

        public Retorno<int> InsertClienteProspeccao(Context context, ClienteProspeccaoDTO clienteProspeccao)
        {
            var retorno = new Retorno<int>();
            try
            {
                var entidade = _clienteProspeccaoRepositorio.Save(context, InsertEntidade(clienteProspeccao));

                // A null entity from Save gets the fixed message, while the catch passes the
                // exception text through, so callers may see either kind of message.
                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Cliente";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;

            }
            return retorno;
        }

        private ClienteProspeccao InsertEntidade(ClienteProspeccaoDTO clienteProspeccao)
        {
            // Values are copied as sent, with no check that check-out follows check-in or that the
            // coordinates are in range.
            var entidade = new ClienteProspeccao
            {
                IdCliente = clienteProspeccao.IdCliente,
                GUID = clienteProspeccao.GUID,
                IdJsonRetorno = clienteProspeccao.IdJsonRetorno,
                LatitudeIn = clienteProspeccao.LatitudeIn,
                LongitudeIn = clienteProspeccao.LongitudeIn,
                LatitudeOut = clienteProspeccao.LatitudeOut,
                LongitudeOut = clienteProspeccao.LongitudeOut,
                CheckIn = clienteProspeccao.CheckIn,
                CheckOut = clienteProspeccao.CheckOut,
                BateriaIn = clienteProspeccao.BateriaIn,
                BateriaOut = clienteProspeccao.BateriaOut,
                RedeIn = clienteProspeccao.RedeIn,
                RedeOut = clienteProspeccao.RedeOut
            };
            entidade.Ativo = true;
            // Convert.ToDateTime returns the DateTime it is given, so this is the local current
            // time whatever the pt-br provider says.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

    }
}
