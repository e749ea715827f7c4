/*
 * Lists the segments of a company through the repository, wrapping the list in a Retorno. A
 * failure is logged through ErroBusiness with the company id and returned as a failed Retorno.
 */
using MibeTec.Base;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class SegmentoBusiness : BaseBusiness<QualeMex.Global.SegmentoDTO>
    {
        private readonly BelreVik.Global.SegmentoRepositorio _segmentoRepositorio;
        public SegmentoBusiness()
        {
            _segmentoRepositorio = new BelreVik.Global.SegmentoRepositorio();
        }

        #region SELECT

        /// <summary>
        /// Data stays unset when the repository throws. The log entry has a null user id and the
        /// company id appended to the message.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.SegmentoDTO>> SelectSegmento(Int32 IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.SegmentoDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.SegmentoDTO>>();
            try
            {
                retorno.Data = _segmentoRepositorio.SelectSegmento(IdEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Segmento!";
            }

            return retorno;
        }

        #endregion
    }
}
