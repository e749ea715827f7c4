/*
 * Saves one item under a prospection questionnaire answer. The insert method copies the parent
 * answer id, the item id and a GUID into a new active, timestamped entity, saves it with the
 * caller's context and returns its Id. A null result from Save yields the fixed message and a
 * thrown exception yields its own message, both with Sucesso false.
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
    public class ClienteProspeccaoQuestionarioItemBusiness : BaseBusiness<ClienteProspeccaoQuestionarioItemDTO>
    {
        private readonly ClienteProspeccaoQuestionarioItemRepositorio _clienteProspeccaoItemRepositorio;
        public ClienteProspeccaoQuestionarioItemBusiness()
        {
            _clienteProspeccaoItemRepositorio = new ClienteProspeccaoQuestionarioItemRepositorio();
        }

        public Retorno<int> InsertClienteProspeccaoItem(Context context, ClienteProspeccaoQuestionarioItemDTO clienteProspeccaoItem)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The entity is built and saved in one expression, so a null DTO fails inside
                // InsertEntidade and lands in the catch.
                var entidade = _clienteProspeccaoItemRepositorio.Save(context, InsertEntidade(clienteProspeccaoItem));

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

        private ClienteProspeccaoQuestionarioItem InsertEntidade(ClienteProspeccaoQuestionarioItemDTO clienteProspeccaoItem)
        {
            var entidade = new ClienteProspeccaoQuestionarioItem
            {
                IdClienteProspeccaoQuestionario = clienteProspeccaoItem.IdClienteProspeccaoQuestionario,
                IdItem = clienteProspeccaoItem.IdItem,
                GUID = clienteProspeccaoItem.GUID
            };
            entidade.Ativo = true;
            // Convert.ToDateTime leaves a DateTime unchanged, so the pt-br format plays no part.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

    }
}
