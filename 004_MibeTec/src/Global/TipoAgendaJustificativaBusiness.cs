/*
 * Lists the justification types for agenda entries of a company through the repository and wraps
 * them in a Retorno. Exceptions are logged through ErroBusiness with the company id and become a
 * failed Retorno with a fixed message.
 */
using MibeTec.Base;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class TipoAgendaJustificativaBusiness : BaseBusiness<QualeMex.Global.TipoAgendaJustificativaDTO>
    {
        private readonly BelreVik.Global.TipoAgendaJustificativaRepositorio _tipoAgendaJustificativaRepositorio;

        public TipoAgendaJustificativaBusiness()
        {
            _tipoAgendaJustificativaRepositorio = new BelreVik.Global.TipoAgendaJustificativaRepositorio();
        }

        #region SELECT

        /// <summary>
        /// Data stays unset when the repository throws, so callers should check Sucesso before
        /// reading it. The log entry carries no user id, only the company id in its message.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipoAgendaJustificativaDTO>> SelectTipoAgendaJustificativa(int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipoAgendaJustificativaDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.TipoAgendaJustificativaDTO>>();
            try
            {
                retorno.Data = _tipoAgendaJustificativaRepositorio.SelectTipoAgendaJustificativa(IdEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Tipo Agenda Justificativa!";
            }

            return retorno;
        }

        #endregion
    }
}
