/*
 * Fetches the completed-count rows grouped by survey type for the charts. The repository is
 * created once in the constructor. The method forwards every filter and the date range unchanged
 * and returns the list inside a Retorno.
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
    public class SelectRealizadoPorTipoPesquisaBusiness : BaseBusiness<UsuarioDTO>
    {
        private readonly SelectRealizadoPorTipoPesquisaRepositorio _selectRealizadoPorTipoPesquisaRepositorio;
        public SelectRealizadoPorTipoPesquisaBusiness()
        {
            _selectRealizadoPorTipoPesquisaRepositorio = new SelectRealizadoPorTipoPesquisaRepositorio();
        }

        public Retorno<List<SelectRealizadoPorTipoPesquisaDTO>> SelectRealizadoPorTipoPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa retorno
            Retorno<List<SelectRealizadoPorTipoPesquisaDTO>> retorno = new Retorno<List<SelectRealizadoPorTipoPesquisaDTO>>();

            try
            {
                retorno.Data = _selectRealizadoPorTipoPesquisaRepositorio.SelectRealizadoPorTipoPesquisa(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Exceptions stop here: the error is logged with IdUsuario, stack trace and
                // message, Sucesso becomes false with a fixed message, and Data remains
                // unassigned.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Pesquisas!";
            }

            return retorno;
        }
    }
}
