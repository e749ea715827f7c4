/*
 * Saves one item of a logistics record, linked to its parent through idLogistica, in the caller's
 * context. ProcessoLogistica calls InsertLogisticaItem once per item after the parent has been
 * saved, so the id it passes already exists in the same transaction. Errors come back in the
 * Retorno instead of as exceptions.
 */
using MibeTec.Base;
using SydeRo;
using System;
using System.Globalization;
using QualeMex.Estoque;
using WellaNix.Estoques;
using ZenraVel.Retornos;
using BelreVik.Estoque;

namespace MibeTec.Estoque
{
    public class LogisticaItemBusiness : BaseBusiness<LogisticaItemDTO>
    {
        private readonly LogisticaItemRepositorio _logisticaItemRepositorio;

        public LogisticaItemBusiness()
        {
            _logisticaItemRepositorio = new LogisticaItemRepositorio();
        }

        /// <summary>
        /// Data holds the new item's Id. A null from Save or any exception sets Sucesso to false,
        /// with a fixed message in the first case and the exception's message in the second.
        /// </summary>
        public Retorno<int> InsertLogisticaItem(Context context, LogisticaItemDTO logisticaItem, int idLogistica)
        {
            var retorno = new Retorno<int>();
            try
            {
                var logisticaItemEntidade = _logisticaItemRepositorio.Save(context, InsertEntidade(logisticaItem, idLogistica));

                if (logisticaItemEntidade != null)
                {
                    retorno.Data = logisticaItemEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Logistica Item";
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// The GUID and quantity are copied unchanged. Each item is created active, with the local
        /// time as its inclusion date.
        /// </summary>
        public LogisticaItem InsertEntidade(LogisticaItemDTO logisticaItem, int idLogistica)
        {
            LogisticaItem entidade = new LogisticaItem
            {
                IdLogistica = idLogistica,
                IdItemEstoque = logisticaItem.IdItemEstoque,
                IdTipoFluxoItemEstoque = logisticaItem.IdTipoFluxoItemEstoque,
                GUID = logisticaItem.GUID,
                Quantidade = logisticaItem.Quantidade

            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            
            return entidade;
        }
    }
}
