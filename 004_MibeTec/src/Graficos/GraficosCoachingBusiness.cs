/*
 * Wraps two coaching chart queries from a repository in a Retorno result. Callers get either the
 * data or a failure flag with a fixed message, never an exception. Each failure is first recorded
 * through ErroBusiness.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Graficos;
using ZenraVel.Retornos;
using BelreVik.Graficos;
using System;
using System.Collections.Generic;

namespace MibeTec.Graficos
{
    public class GraficosCoachingBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        private readonly GraficosCoachingRepositorio _graficosCoachingRepositorio;

        /// <summary>
        /// Each instance builds its own repository, which both query methods share for the object's
        /// lifetime.
        /// </summary>
        public GraficosCoachingBusiness() => _graficosCoachingRepositorio = new GraficosCoachingRepositorio();

        public Retorno<List<SelectAderenciaCoachingDTO>> SelectAderenciaCoaching(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<SelectAderenciaCoachingDTO>>();
            try
            {
                retorno.Data = _graficosCoachingRepositorio.SelectAderenciaCoaching(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                // Logged against the requesting user. The exception is swallowed after this, so
                // this method does not set Data.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar grafico de aderências!";
            }
            return retorno;
        }

        public Retorno<RetornoGraficoColunaDTO> SelectCoachingMediaPromotor(int IdUsuario, int IdEmpresa, int[] IdPromotor, int[] IdFilial, int[] IdRegional, DateTime DataInicio, DateTime DataTermino, int IdCargo)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                retorno.Data = _graficosCoachingRepositorio.SelectCoachingMediaPromotor(IdUsuario, IdEmpresa, IdPromotor, IdFilial, IdRegional, DataInicio, DataTermino, IdCargo);
            }
            catch (Exception ex)
            {
                // Unlike the adherence query, no user is attached to this log entry, so the
                // company id is appended to the message to identify the failing call.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
    }
}
