/*
 * Saves a payment condition record: the DTO is mapped to a load entity and persisted through the
 * repository inside a Context that lives only for the call. Failures, either a null result from
 * Save or any exception, come back in the Retorno with the serialized input appended, and Sucesso
 * is changed only on those paths.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Integracao.Brasabex.Cargas;
using WellaNix.Integracao.Brasabex;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Integracao.Brasabex
{
    public class CondicaoPagtoBrasabexBusiness : BaseBusiness<CondicaoPagtoBrasabexDTO>
    {
        private readonly CondicaoPagtoBrasabexRepositorio _condicaoPagtoBrasabexRepositorio;

        public CondicaoPagtoBrasabexBusiness()
        {
            _condicaoPagtoBrasabexRepositorio = new CondicaoPagtoBrasabexRepositorio();
        }

        public Retorno InsertCondicaoPagtoBrasabex(CondicaoPagtoBrasabexDTO produtoTabelaPreco)
        {
            var resultado = new Retorno();

            try
            {
                using (var contexto = new Context())
                {
                    // The null check below is the only sign of a rejected save; the returned
                    // entity is not otherwise used.
                    var cliente = _condicaoPagtoBrasabexRepositorio.Save(contexto, InsertEntidade(produtoTabelaPreco));
                    if (cliente == null)
                    {
                        resultado.Sucesso = false;
                        resultado.Mensagem = "InsertCondicaoPagtoBrasabex - preço não incluido - " + new JavaScriptSerializer().Serialize(produtoTabelaPreco);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions become a failed Retorno here, so callers must check Sucesso instead
                // of catching.
                resultado.Sucesso = false;
                resultado.Mensagem = $"InsertCondicaoPagtoBrasabex - Message: {ex.Message} - {new JavaScriptSerializer().Serialize(produtoTabelaPreco)}";
            }

            return resultado;
        }

        /// <summary>
        /// Copies only these five payment fields; any other member of the DTO does not reach the
        /// saved entity.
        /// </summary>
        private CargaCondicaoPagtoBrasabex InsertEntidade(CondicaoPagtoBrasabexDTO produtoTabelaPreco)
        {
            var response = new CargaCondicaoPagtoBrasabex
            {
                CondicaoPagto = produtoTabelaPreco.CondicaoPagto,
                Descricao = produtoTabelaPreco.Descricao,
                Desconto = produtoTabelaPreco.Desconto,
                TipoPagamento = produtoTabelaPreco.TipoPagamento,
                TabelaEspecifica = produtoTabelaPreco.TabelaEspecifica,
            };

            return response;
        }
    }
}
