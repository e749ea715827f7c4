/*
 * Exposes six sales-panel queries, each of which passes its arguments unchanged to one call on a
 * shared repository and wraps the result in a Retorno. Three queries take arrays of filter ids
 * plus a date range. The other three take a single IdSuperior plus a date range. Every query turns
 * any exception into a logged error and a failed Retorno with the same fixed message, so callers
 * check Sucesso instead of catching.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.PainelVenda;
using ZenraVel.Retornos;
using BelreVik.PainelVenda;
using System;
using System.Collections.Generic;

namespace MibeTec.PainelVenda
{
    public class PainelVendaBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Created once in the constructor and reused by every query, so all calls on one instance
        /// share it.
        /// </summary>
        private readonly PainelVendaRepositorio _painelVendaRepositorio;

        public PainelVendaBusiness()
        {
            _painelVendaRepositorio = new PainelVendaRepositorio();
        }

        /// <summary>
        /// Filter arrays reach the repository as given, with no null or empty check here, so how a
        /// null or empty array filters is decided there.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaVendedor(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();

            try
            {
                // If the repository throws, Data is never assigned and keeps whatever value the
                // Retorno constructor gave it.
                retorno.Data = _painelVendaRepositorio.SelectHierarquiaVendedor(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Logs under the caller's idUsuario with stack trace and message through a fresh
                // ErroBusiness. If this logging call itself throws, that exception escapes the
                // method.
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // The same message text is used in all six queries, so a caller cannot tell from
                // it which query failed.
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes one IdSuperior in place of the filter arrays. Otherwise it follows the same
        /// delegate, catch and log pattern as the filtered query above.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelVendedorPorSupervisor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();

            try
            {
                retorno.Data = _painelVendaRepositorio.SelectPainelVendedorPorSupervisor(idUsuario, idEmpresa, IdSuperior, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Same argument shape as SelectHierarquiaVendedor but calls the repository's client query.
        /// Failure handling is identical.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaCliente(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();

            try
            {
                retorno.Data = _painelVendaRepositorio.SelectHierarquiaCliente(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a single IdSuperior like SelectPainelVendedorPorSupervisor, but queries clients
        /// instead.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelClientePorVendedor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();

            try
            {
                retorno.Data = _painelVendaRepositorio.SelectPainelClientePorVendedor(idUsuario, idEmpresa, IdSuperior, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Product counterpart of the filtered hierarchy queries, taking the same five filter
        /// arrays and date range.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaProduto(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();

            try
            {
                retorno.Data = _painelVendaRepositorio.SelectHierarquiaProduto(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Single-IdSuperior product query. It shares the error text with the team queries even
        /// though it loads products.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelProdutoPorSubCategoria(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();

            try
            {
                retorno.Data = _painelVendaRepositorio.SelectPainelProdutoPorSubCategoria(idUsuario, idEmpresa, IdSuperior, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }
    }
}
