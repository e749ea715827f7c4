/*
 * Wraps the client coaching-indicator query for the charts. The repository is created once in the
 * constructor. SelectCoachingIndicadorCliente passes the company, user, hierarchy filter arrays,
 * form ids and date range to it unchanged, and the result becomes Data of the returned Retorno.
 */
using System;
using MibeTec.Base;
using ZenraVel.Retornos;
using BelreVik.Graficos;
using QualeMex.Graficos;
using MibeTec.Erros;
using QualeMex.Usuarios;

namespace MibeTec.Graficos
{
    public class SelectCoachingIndicadorClientesBusiness : BaseBusiness<UsuarioDTO>
    {
        private readonly SelectCoachingIndicadorClientesRepositorio _selectCoachingIndicadorClientesRepositorio;
        public SelectCoachingIndicadorClientesBusiness()
        {
            _selectCoachingIndicadorClientesRepositorio = new SelectCoachingIndicadorClientesRepositorio();
        }

        public Retorno<SelectCoachingIndicadorClientesDTO> SelectCoachingIndicadorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa retorno
            Retorno<SelectCoachingIndicadorClientesDTO> retorno = new Retorno<SelectCoachingIndicadorClientesDTO>();

            try
            {
                retorno.Data = _selectCoachingIndicadorClientesRepositorio.SelectCoachingIndicadorCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Any exception is logged under IdUsuario with its stack trace and message. The
                // method then reports failure with a fixed message instead of rethrowing, and Data
                // stays unassigned.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar aderencia";
            }

            return retorno;
        }
    }
}
