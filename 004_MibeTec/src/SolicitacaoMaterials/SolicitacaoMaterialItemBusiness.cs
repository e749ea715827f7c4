/*
 * Saves one material line of a request. InsertSolicitacaoMaterialItem runs in the caller's Context
 * and writes the given request id onto the DTO before mapping it to an entity. It returns the new
 * row Id in Retorno<int>.Data along with a success message. Any failure, whether a null save
 * result or an exception, ends as Sucesso false with a fixed message.
 */
using MibeTec.Base;
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Globalization;
using SydeRo;

namespace MibeTec.SolicitacaoMaterials
{
    public class SolicitacaoMaterialItemBusiness : BaseBusiness<SolicitacaoMaterialItemRequisicaoDTO>
    {
        private readonly SolicitacaoMaterialItemRepositorio _solicitacaoMaterialItemRepositorio;
        public SolicitacaoMaterialItemBusiness()
        {
            _solicitacaoMaterialItemRepositorio = new SolicitacaoMaterialItemRepositorio();
        }

        public Retorno<int> InsertSolicitacaoMaterialItem(Context context, SolicitacaoMaterialItemRequisicaoDTO solicitacaoMaterialItem, int IdSolicitacaoMaterial)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The parameter overwrites whatever request id the DTO carried, and the change
                // stays on the caller's object after the call.
                solicitacaoMaterialItem.IdSolicitacaoMaterial = IdSolicitacaoMaterial;
                var solicitacaoMaterialItemRetorno = _solicitacaoMaterialItemRepositorio.Save(context, InsertEntidade(solicitacaoMaterialItem));

                if (solicitacaoMaterialItemRetorno != null)
                {
                    retorno.Data = solicitacaoMaterialItemRetorno.Id;
                    // This is the only insert in the request flow that sets a success message, and
                    // the caller does not copy it upward.
                    retorno.Mensagem = "Solicitação incluída com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Solicitação Item!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Solicitação Item";
            }

            return retorno;
        }

        private SolicitacaoMaterialItem InsertEntidade(SolicitacaoMaterialItemRequisicaoDTO solicitacaoMaterialItem)
        {
            // Valor, Quantidade and the price id are copied as sent. No total is computed and
            // nothing is checked against the material.
            var entidade = new SolicitacaoMaterialItem
            {
                IdSolicitacaoMaterial = solicitacaoMaterialItem.IdSolicitacaoMaterial,
                IdMaterial = solicitacaoMaterialItem.IdMaterial,
                IdMaterialPreco = solicitacaoMaterialItem.IdMaterialPreco,
                Valor = solicitacaoMaterialItem.Valor,
                Quantidade = solicitacaoMaterialItem.Quantidade,
                Observacao = solicitacaoMaterialItem.Observacao

            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

    }
}
