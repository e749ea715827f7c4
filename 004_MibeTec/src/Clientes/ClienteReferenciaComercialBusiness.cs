/*
 * Links a client to a commercial reference record. The insert method builds a new active,
 * timestamped entity from the DTO's client and reference ids, saves it through the repository with
 * the caller's context, and returns the saved Id in a Retorno<int>.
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
    public class ClienteReferenciaComercialBusiness : BaseBusiness<ClienteReferenciaComercialDTO>
    {
        private readonly ClienteReferenciaComercialRepositorio _clienteReferenciaComercialRepositorio;
        public ClienteReferenciaComercialBusiness()
        {
            _clienteReferenciaComercialRepositorio = new ClienteReferenciaComercialRepositorio();
        }

        public Retorno<int> InsertClienteReferenciaComercial(Context context, ClienteReferenciaComercialDTO clienteReferenciaComercial)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Any exception during mapping or saving is caught and replaced by the fixed
                // message, the same one used when Save returns null; the exception itself is not
                // kept.
                var entidade = _clienteReferenciaComercialRepositorio.Save(context, InsertEntidade(clienteReferenciaComercial));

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

        private ClienteReferenciaComercial InsertEntidade(ClienteReferenciaComercialDTO clienteReferenciaComercial)
        {
            var entidade = new ClienteReferenciaComercial
            {
                IdCliente = clienteReferenciaComercial.IdCliente,
                IdReferenciaComercial = clienteReferenciaComercial.IdReferenciaComercial
            };

            entidade.Ativo = true;
            // The pt-br provider has no effect on an existing DateTime, so the stored inclusion
            // date is the local current time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
