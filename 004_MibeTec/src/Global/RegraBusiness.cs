/*
 * Lists the rules of a company through the repository, wrapping the list in a Retorno. A failure
 * is logged through ErroBusiness with the company id and turned into a failed Retorno with a fixed
 * message.
 */
using MibeTec.Base;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class RegraBusiness : BaseBusiness<QualeMex.Global.RegraDTO>
    {
        private readonly BelreVik.Global.RegraRepositorio _regraRepositorio;
        public RegraBusiness()
        {
            _regraRepositorio = new BelreVik.Global.RegraRepositorio();
        }
        #region SELECT

        /// <summary>
        /// Data is left unset on failure. The error log gets no user id, only the stack trace and
        /// the message with the company id appended.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.RegraDTO>> SelectRegra(Int32 IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.RegraDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.RegraDTO>>();
            try
            {
                retorno.Data = _regraRepositorio.SelectRegra(IdEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as regras!";
            }

            return retorno;
        }

        #endregion
    }
}
