/*
 * Business layer for a single answered item of a client questionnaire in an evaluation.
 * InsertAvaliacaoQuestionarioItem builds an AvaliacaoClienteQuestionarioItem through
 * InsertEntidade, saves it through the caller's Context and returns the new Id in Data. The item
 * carries product, category, promotional display, expiry, lot, stock and answer data, copied from
 * the DTO as given. The parent questionnaire row is identified only by the id argument, so that
 * row has to be saved first. Failures, including an expiry date that does not parse, come back as
 * Sucesso false with a generic message.
 */
using SydeRo;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using MibeTec.Base;
using System;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using System.Globalization;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoClienteQuestionarioItemBusiness : BaseBusiness<AvaliacaoClienteQuestionarioItemDTO>
    {
        #region [ Atributos ]

        private readonly AvaliacaoClienteQuestionarioItemRepositorio _avaliacaoQuestionarioItemRepositorio;

        #endregion

        #region [ Construtor ]

        public AvaliacaoClienteQuestionarioItemBusiness()
            : base()
        {
            _avaliacaoQuestionarioItemRepositorio = new AvaliacaoClienteQuestionarioItemRepositorio();
        }

        #endregion

        #region [ Insert ]

        /// <summary>
        /// A null result from Save and any exception both end in the same message with no logging,
        /// so the cause is not passed back to the caller.
        /// </summary>
        public Retorno<int> InsertAvaliacaoQuestionarioItem(Context context, AvaliacaoClienteQuestionarioItemDTO avaliacaoQuestionarioItem, int idAvaliacaoClienteQuestinario)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var _avaliacaoQuestionarioItem = _avaliacaoQuestionarioItemRepositorio.Save(context, InsertEntidade(avaliacaoQuestionarioItem, idAvaliacaoClienteQuestinario));

                if (_avaliacaoQuestionarioItem != null)
                    retorno.Data = _avaliacaoQuestionarioItem.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }

        /// <summary>
        /// This method is public, so a caller can build the entity without saving it. Apart from
        /// the parent id and Validade, each field is copied unchanged.
        /// </summary>
        public AvaliacaoClienteQuestionarioItem InsertEntidade(AvaliacaoClienteQuestionarioItemDTO avaliacaoClienteQuestionarioItem, int idAvaliacaoClienteQuestionario)
        {
            // Validade is optional. Null or empty text leaves it null, because parsing would
            // otherwise throw a FormatException on empty text and turn null into
            // DateTime.MinValue. Any other text is read with pt-BR rules, day before month.
            DateTime? validade = null;
            if (!string.IsNullOrEmpty(avaliacaoClienteQuestionarioItem.Validade))
            {
                validade = Convert.ToDateTime(avaliacaoClienteQuestionarioItem.Validade, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            }

            var _avaliacaoClienteQuestionarioItem = new AvaliacaoClienteQuestionarioItem()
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

            // The item starts active, with the current local time as its inclusion date, as in the
            // other entity builders here.
            _avaliacaoClienteQuestionarioItem.Ativo = true;
            _avaliacaoClienteQuestionarioItem.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return _avaliacaoClienteQuestionarioItem;
        }

        #endregion
    }
}
