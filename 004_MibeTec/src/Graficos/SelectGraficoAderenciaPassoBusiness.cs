/*
 * Fetches the adherence-per-step chart rows as a list. The repository, built once in the
 * constructor, receives every filter exactly as given. An exception never leaves the method: it is
 * logged and turned into a failed Retorno.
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
    public class SelectGraficoAderenciaPassoBusiness : BaseBusiness<UsuarioDTO>
    {
        private readonly SelectGraficoAderenciaPassoRepositorio _selectGraficoAderenciaPassoRepositorio;
        public SelectGraficoAderenciaPassoBusiness()
        {
            _selectGraficoAderenciaPassoRepositorio = new SelectGraficoAderenciaPassoRepositorio();
        }

        public Retorno<List<SelectGraficoAderenciaPassoDTO>> SelectGraficoAderenciaPasso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa retorno
            Retorno<List<SelectGraficoAderenciaPassoDTO>> retorno = new Retorno<List<SelectGraficoAderenciaPassoDTO>>();

            try
            {
                retorno.Data = _selectGraficoAderenciaPassoRepositorio.SelectGraficoAderenciaPasso(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Logs the exception against IdUsuario with its stack trace and message, then sets
                // Sucesso to false and a fixed message. Data is left unassigned, so callers should
                // check Sucesso before reading it.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico de aderencia por passo";
            }

            return retorno;
        }
    }
}
