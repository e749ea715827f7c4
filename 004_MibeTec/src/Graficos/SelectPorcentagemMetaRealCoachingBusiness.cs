/*
 * Serves two coaching meta-versus-real chart queries from a single repository instance. Both
 * methods take the same company, user, hierarchy filter arrays, form ids and date range and pass
 * them through unchanged. Each catches any exception, logs it with the user id, and returns a
 * failed Retorno instead of throwing.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Graficos;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Graficos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;

namespace MibeTec.Graficos
{
    public class SelectPorcentagemMetaRealCoachingBusiness : BaseBusiness<UsuarioDTO>
    {
        /// <summary>
        /// Shared by both query methods; it is created once per business instance, so the two calls
        /// on one instance use the same repository object.
        /// </summary>
        private readonly SelectPorcentagemMetaRealCoachingRepositorio _selectPorcentagemMetaRealCoachingRepositorio;
        public SelectPorcentagemMetaRealCoachingBusiness()
        {
            _selectPorcentagemMetaRealCoachingRepositorio = new SelectPorcentagemMetaRealCoachingRepositorio();
        }

        public Retorno<List<SelectPorcentagemMetaRealDTO>> SelectPorcentagemMetaRealCoaching(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa retorno
            Retorno<List<SelectPorcentagemMetaRealDTO>> retorno = new Retorno<List<SelectPorcentagemMetaRealDTO>>();

            try
            {
                retorno.Data = _selectPorcentagemMetaRealCoachingRepositorio.SelectPorcentagemMetaRealCoaching(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // On an exception the error is recorded under IdUsuario with its stack trace and
                // message, Sucesso becomes false and Data stays unassigned.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Meta Real Coaching!";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters and error handling as the percentage query, but it returns the Selsara
        /// variant.
        /// </summary>
        public Retorno<List<SelectMetaRealCoachingSelsaraDTO>> SelectMetaRealCoachingSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa retorno
            Retorno<List<SelectMetaRealCoachingSelsaraDTO>> retorno = new Retorno<List<SelectMetaRealCoachingSelsaraDTO>>();

            try
            {
                // Calls a separate repository method that yields SelectMetaRealCoachingSelsaraDTO
                // rows instead of percentage rows.
                retorno.Data = _selectPorcentagemMetaRealCoachingRepositorio.SelectMetaRealCoachingSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // This message is the same as the one in the percentage query, so a caller cannot
                // tell from the message alone which of the two queries failed.
                retorno.Mensagem = "erro ao retornar Meta Real Coaching!";
            }

            return retorno;
        }
    }
}
