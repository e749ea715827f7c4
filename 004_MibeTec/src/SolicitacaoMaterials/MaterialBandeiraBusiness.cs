/*
 * Loads the MaterialBandeiraDTO list for one company from a repository created in the constructor
 * and wraps it in a Retorno. On failure the error is logged through ErroBusiness and the caller
 * gets Sucesso false with a fixed message.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Collections.Generic;

namespace MibeTec.SolicitacaoMaterials
{
    public class MaterialBandeiraBusiness : BaseBusiness<MaterialBandeiraDTO>
    {
        private readonly MaterialBandeiraRepositorio _materialBandeiraRepositorio;

        public MaterialBandeiraBusiness()
        {
            _materialBandeiraRepositorio = new MaterialBandeiraRepositorio();
        }

        public Retorno<List<MaterialBandeiraDTO>> SelectMaterialBandeiraEmpresa(int idEmpresa)
        {
            var retorno = new Retorno<List<MaterialBandeiraDTO>>();

            try
            {
                retorno.Data = _materialBandeiraRepositorio.SelectMaterialBandeiraEmpresa(idEmpresa);
            }
            catch (Exception erro)
            {
                // The company id is appended to the logged message so the failing call can be
                // traced. The user argument is null because this method receives no user.
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message + "- IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Materiais!";
            }

            return retorno;
        }
    }
}
