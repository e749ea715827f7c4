/*
 * Lists the indicator types of a company that relate to photos, through the repository, and wraps
 * them in a Retorno. A failure is logged through ErroBusiness with the company id and returned as
 * a failed Retorno.
 */
using MibeTec.Base;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class TipoIndicadorBusiness : BaseBusiness<QualeMex.Global.TipoIndicadorDTO>
    {
        private readonly BelreVik.Global.TipoIndicadorRepositorio _tipoIndicadorRepositorio;

        public TipoIndicadorBusiness()
        {
            _tipoIndicadorRepositorio = new BelreVik.Global.TipoIndicadorRepositorio();
        }

        #region SELECT

        /// <summary>
        /// On an exception Data stays unset and Sucesso is false. The log gets a null user id and
        /// the company id appended to the message.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipoIndicadorDTO>> SelectIndicadorFotoEmpresa(Int32 IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipoIndicadorDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipoIndicadorDTO>>();
            try
            {
                retorno.Data = _tipoIndicadorRepositorio.SelectIndicadorFotoEmpresa(IdEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as Tipo Indicador!";
            }
            return retorno;
        }

        #endregion
    }
}
