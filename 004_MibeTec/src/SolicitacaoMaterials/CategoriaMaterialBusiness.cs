/*
 * Loads the material categories of one company through a repository created in the constructor and
 * wraps the list in a Retorno. A failure becomes Sucesso false with a fixed message, so callers
 * check the flag rather than catching exceptions.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Collections.Generic;

namespace MibeTec.SolicitacaoMaterials
{
    public class CategoriaMaterialBusiness : BaseBusiness<CategoriaMaterialDTO>
    {
        private readonly CategoriaMaterialRepositorio _categoriaMaterialRepositorio;

        public CategoriaMaterialBusiness()
        {
            _categoriaMaterialRepositorio = new CategoriaMaterialRepositorio();
        }

        public Retorno<List<CategoriaMaterialDTO>> SelectCategoriaMaterial(int IdEmpresa)
        {
            var retorno = new Retorno<List<CategoriaMaterialDTO>>();

            try
            {
                retorno.Data = _categoriaMaterialRepositorio.SelectCategoriaMaterial(IdEmpresa);
            }
            catch (Exception erro)
            {

                // The caught exception is not recorded or passed on; only this fixed message
                // reaches the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as categorias!";
            }

            return retorno;
        }

    }
}
