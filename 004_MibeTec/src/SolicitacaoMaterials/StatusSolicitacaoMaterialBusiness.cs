/*
 * Writes the initial status row of a material request and reads the status rows of a request.
 * InsertStatusSolicitacaoMaterial runs in the caller's Context, fills the status with a fixed
 * description, type id and color, and returns the new Id. SelectStatusSolicitacaoMaterial passes
 * the lookup to the repository and logs any exception through ErroBusiness.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MibeTec.SolicitacaoMaterials
{
    public class StatusSolicitacaoMaterialBusiness : BaseBusiness<StatusSolicitacaoMaterialDTO>
    {
        private readonly StatusSolicitacaoMaterialRepositorio _statusSolicitacaoMaterialRepositorio;
        public StatusSolicitacaoMaterialBusiness()
        {
            _statusSolicitacaoMaterialRepositorio = new StatusSolicitacaoMaterialRepositorio();
        }
        public Retorno<int> InsertStatusSolicitacaoMaterial(Context context, StatusSolicitacaoMaterialRequisicaoDTO statusSolicitacaoMaterial, int IdSolicitacaoMaterial)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The id parameter overwrites the DTO's id; this is the only DTO value the entity
                // uses.
                statusSolicitacaoMaterial.IdSolicitacaoMaterial = IdSolicitacaoMaterial;
                var statusSolicitacaoMaterialRetorno = _statusSolicitacaoMaterialRepositorio.Save(context, InsertEntidade(statusSolicitacaoMaterial));

                if (statusSolicitacaoMaterialRetorno != null)
                {
                    retorno.Data = statusSolicitacaoMaterialRetorno.Id;
                    retorno.Mensagem = "Status solicitação incluída com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Status Solicitação Item!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Solicitação Item";
            }

            return retorno;
        }

        private StatusSolicitacaoMaterial InsertEntidade(StatusSolicitacaoMaterialRequisicaoDTO statusSolicitacaoMaterial)
        {
            // Description, type id and color are fixed, so every status written here is the same
            // initial status; the DTO contributes only the request id.
            var entidade = new StatusSolicitacaoMaterial
            {
                IdSolicitacaoMaterial = statusSolicitacaoMaterial.IdSolicitacaoMaterial,
                Descricao = "Solicitação Realizada",
                IdTipoStatusSolicitacao = 8400,
                Cor = "#43A047",

            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
        public Retorno<List<StatusSolicitacaoMaterialDTO>> SelectStatusSolicitacaoMaterial(int IdSolicitacaoMaterial, int IdUsuario)
        {
            var retorno = new Retorno<List<StatusSolicitacaoMaterialDTO>>();

            try
            {
                // The result list comes straight from the repository, with no filtering by
                // IdUsuario, which is used only for error logging.
                retorno.Data = _statusSolicitacaoMaterialRepositorio.SelectStatusSolicitacaoMaterial(IdSolicitacaoMaterial);

            }
            catch (Exception ex)
            {
                // Stores the stack trace and message under the user id. The caller receives only a
                // generic text, and Data is left unset.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as status solicitações!";
            }

            return retorno;
        }
    }
}
