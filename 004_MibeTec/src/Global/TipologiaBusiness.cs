/*
 * Lists the typologies of a company through the repository and wraps them in a Retorno. Exceptions
 * are logged through ErroBusiness with the company id and turned into a failed Retorno.
 */
using MibeTec.Base;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class TipologiaBusiness : BaseBusiness<QualeMex.Global.TipologiaDTO>
    {
        private readonly BelreVik.Global.TipologiaRepositorio _tipologiaRepositorio;
        public TipologiaBusiness()
        {
            _tipologiaRepositorio = new BelreVik.Global.TipologiaRepositorio();
        }

        #region SELECT

        /// <summary>
        /// Data stays unset when the repository throws. The log entry has no user id, only the
        /// company id in its message.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipologiaDTO>> SelectTipologia(Int32 IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipologiaDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipologiaDTO>>();
            try
            {
                 retorno.Data = _tipologiaRepositorio.SelectTipologia(IdEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Tipologia!";
            }

            return retorno;
        }

        #endregion
    }
}
