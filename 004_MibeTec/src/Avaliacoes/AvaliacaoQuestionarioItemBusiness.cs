/*
 * Creates AvaliacaoClienteQuestionarioItem rows, the per-item detail attached to one stored
 * questionnaire answer: product, prices, quantities, stock, promotion data, expiry and batch.
 * InsertAvaliacaoQuestionarioItem maps the DTO through InsertEntidade, saves it with the caller's
 * Context and returns the new Id. A null save result or any exception becomes a failed Retorno
 * with a fixed message.
 */
using MibeTec.Base;
using QualeMex;
using ZenraVel.Retornos;
using System;
using QualeMex.Avaliacoes;
using BelreVik.Avaliacoes;
using SydeRo;
using WellaNix.Avaliacoes;
using System.Data.Entity;
using System.Globalization;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoQuestionarioItemBusiness : BaseBusiness<AvaliacaoQuestionarioItemDTO>
    {
        /// <summary>
        /// The repository handles AvaliacaoClienteQuestionarioItem entities, which are what
        /// InsertEntidade builds.
        /// </summary>
        private readonly AvaliacaoClienteQuestionarioItemRepositorio _avaliacaoQuestionarioItemRepositorio = new AvaliacaoClienteQuestionarioItemRepositorio();

        /// <summary>
        /// idAvaliacaoClienteQuestinario is stored as IdAvaliacaoClienteQuestionario, linking the
        /// item to its parent answer row, such as the Id that InsertAvaliacaoClienteQuestionario
        /// returns in Data.
        /// </summary>
        public Retorno<int> InsertAvaliacaoQuestionarioItem(Context context, AvaliacaoQuestionarioItemDTO avaliacaoQuestionarioItem, int idAvaliacaoClienteQuestinario)
        {
            var auxRetorno = new Retorno<int>();

            try
            {
                // InsertEntidade runs inside the try, so a Validade that fails to parse also ends
                // as Sucesso false instead of an exception reaching the caller.
                var retorno = _avaliacaoQuestionarioItemRepositorio.Save(context, InsertEntidade(avaliacaoQuestionarioItem, idAvaliacaoClienteQuestinario));

                if (retorno != null)
                {
                    auxRetorno.Data = retorno.Id;
                }
                else
                {
                    auxRetorno.Sucesso = false;
                    auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
                }

            }
            catch (Exception)
            {
                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
            }
            return auxRetorno;
        }

        /// <summary>
        /// Copies the DTO field by field. Validade is the only converted field, and the row starts
        /// active with DataInclusao taken from the server's local time.
        /// </summary>
        public AvaliacaoClienteQuestionarioItem InsertEntidade(AvaliacaoQuestionarioItemDTO avaliacaoClienteQuestionarioItem, int idAvaliacaoClienteQuestionario)
        {

            DateTime? validade = null;
            // Validade arrives as text in pt-BR form, day before month. Null or empty text leaves
            // the date null, while non-empty text that is not a valid date makes
            // Convert.ToDateTime throw FormatException.
            if (!string.IsNullOrEmpty(avaliacaoClienteQuestionarioItem.Validade))
            {
                validade = Convert.ToDateTime(avaliacaoClienteQuestionarioItem.Validade, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                
            }

            var avaliacaoCliQuestionarioItemEntidade = new AvaliacaoClienteQuestionarioItem()
            {
                IdAvaliacaoClienteQuestionario = idAvaliacaoClienteQuestionario,
                IdProduto = avaliacaoClienteQuestionarioItem.IdProduto,
                IdTipoProduto = avaliacaoClienteQuestionarioItem.IdTipoProduto,
                ValorMinimo = avaliacaoClienteQuestionarioItem.ValorMinimo,
                ValorMaximo = avaliacaoClienteQuestionarioItem.ValorMaximo,
                ValorItem = avaliacaoClienteQuestionarioItem.ValorItem,
                ValorItemCompra = avaliacaoClienteQuestionarioItem.ValorItemCompra,
                ProdutoPresente = avaliacaoClienteQuestionarioItem.ProdutoPresente,
                Quantidade = avaliacaoClienteQuestionarioItem.Quantidade,
                TotalFrente = avaliacaoClienteQuestionarioItem.TotalFrente,
                FrenteProduto = avaliacaoClienteQuestionarioItem.FrenteProduto,
                IdCategoria = avaliacaoClienteQuestionarioItem.IdCategoria,
                IdSubCategoria = avaliacaoClienteQuestionarioItem.IdSubCategoria,
                IdMarca = avaliacaoClienteQuestionarioItem.IdMarca,
                IdFamilia = avaliacaoClienteQuestionarioItem.IdFamilia,
                IdDivulgacaoProduto = avaliacaoClienteQuestionarioItem.IdDivulgacaoProduto,
                IdTipoDivulgacaoProduto = avaliacaoClienteQuestionarioItem.IdTipoDivulgacaoProduto,
                IdTipoNegociacaoDivulgacaoProduto = avaliacaoClienteQuestionarioItem.IdTipoNegociacaoDivulgacaoProduto,
                IdPosicaoDivulgacaoProduto = avaliacaoClienteQuestionarioItem.IdPosicaoDivulgacaoProduto,
                Validade = validade,
                Lote = avaliacaoClienteQuestionarioItem.Lote,
                EstoqueFisico = avaliacaoClienteQuestionarioItem.EstoqueFisico,
                IdItem = avaliacaoClienteQuestionarioItem.IdItem,
                IdCriterio = avaliacaoClienteQuestionarioItem.IdCriterio,
                Resposta = avaliacaoClienteQuestionarioItem.Resposta,
                IdUsuario = avaliacaoClienteQuestionarioItem.IdUsuario,
                GUID = avaliacaoClienteQuestionarioItem.GUID

            };
            avaliacaoCliQuestionarioItemEntidade.Ativo = true;
            avaliacaoCliQuestionarioItemEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return avaliacaoCliQuestionarioItemEntidade;
        }
    }
}
