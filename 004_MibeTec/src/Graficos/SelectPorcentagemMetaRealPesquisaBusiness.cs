/*
 * Fetches the survey meta-versus-real percentage rows for the charts. The constructor builds the
 * repository once. The single method forwards all filters and the date range unchanged and wraps
 * the resulting list in a Retorno.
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
    public class SelectPorcentagemMetaRealPesquisaBusiness : BaseBusiness<UsuarioDTO>
    {
        private readonly SelectPorcentagemMetaRealPesquisaRepositorio _selectPorcentagemMetaRealPesquisaRepositorio;
        public SelectPorcentagemMetaRealPesquisaBusiness()
        {
            _selectPorcentagemMetaRealPesquisaRepositorio = new SelectPorcentagemMetaRealPesquisaRepositorio();
        }

        public Retorno<List<SelectPorcentagemMetaRealDTO>> SelectPorcentagemMetaRealPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa retorno
            Retorno<List<SelectPorcentagemMetaRealDTO>> retorno = new Retorno<List<SelectPorcentagemMetaRealDTO>>();

            try
            {
                retorno.Data = _selectPorcentagemMetaRealPesquisaRepositorio.SelectPorcentagemMetaRealPesquisa(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Any exception is logged under IdUsuario with its stack trace and message, then
                // turned into a failed Retorno with a fixed message; nothing is rethrown, and Data
                // is not assigned on this path.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Meta Real Pesquisa!";
            }

            return retorno;
        }
    }
}
