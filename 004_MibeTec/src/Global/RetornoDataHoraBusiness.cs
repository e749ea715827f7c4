/*
 * Returns the latest search dates and times of a user by calling the repository and wrapping the
 * list in a Retorno.
 */
using MibeTec.Base;
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using QualeMex.Produtos;
using Google.Apis.Calendar.v3;

namespace MibeTec.Global
{
    public class RetornoDataHoraBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        private readonly BelreVik.Global.RetornoDataHoraRepositorio _retornoDataHoraRepositorio;

        public RetornoDataHoraBusiness()
        {
            _retornoDataHoraRepositorio = new BelreVik.Global.RetornoDataHoraRepositorio();
        }

        #region SELECT

        /// <summary>
        /// Any exception becomes a failed Retorno with a fixed message. Unlike the other lookups
        /// here, nothing is passed to ErroBusiness, so the cause is lost.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.RetornoDataHoraDTO>> SelectRetornaDataUltimasPesquisas(int IdUsuario)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.RetornoDataHoraDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.RetornoDataHoraDTO>>();

            try
            {
                retorno.Data = _retornoDataHoraRepositorio.SelectRetornaDataUltimasPesquisas(IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Data e Hora!";
            }

            return retorno;
        }

        #endregion
    }
}
