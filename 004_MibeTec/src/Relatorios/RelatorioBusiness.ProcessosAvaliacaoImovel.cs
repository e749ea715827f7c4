/*
 * Report queries for the `RelatorioBusiness` business layer, one public method per report. Each
 * method builds a `Retorno` envelope, forwards its filter arguments to the matching method on the
 * shared `_relatorioRepositorio` in the same order, and stores the result in `Data`. The methods
 * keep no state between calls and can be called in any order. Any exception from the repository is
 * caught rather than rethrown. The first four methods also record the error through `ErroBusiness`
 * against the calling user; the rest only set `Sucesso` and `Mensagem`.
 */
using MibeTec.Base;
using MibeTec.Erros;
using WellaNix.Base;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using QualeMex.Relatorios;
using System;
using System.Collections.Generic;
using QualeMex.Avaliacoes;
using QualeMex.AvaliacaoImovels;
using QualeMex;

namespace MibeTec.Relatorios
{
    public partial class RelatorioBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Returns the raw `DataSet` for this report. The scalar ids, the eleven filter arrays and
        /// both dates go to the repository untouched, so this layer does no checks on empty or null
        /// arrays or on date order; how they are interpreted is up to the repository.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectAderenciaSolicitacaoExternaResposta(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            // Only the repository call sits in the try block, so building the envelope and
            // returning it happen on every path.
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAderenciaSolicitacaoExternaResposta(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                //gravar erro
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                // On failure `Data` is never assigned. The error has already been recorded with
                // `IdUsuario`, the stack trace and the message, and `Sucesso` is set to false only
                // after that.
                retorno.Sucesso = false;
                // The user sees only this fixed text; the exception details stay in the error
                // record.
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            // The envelope is returned whether or not the query threw, so callers must check
            // `Sucesso` instead of expecting an exception.
            return retorno;
        }

        /// <summary>
        /// Same pattern as the previous method, with a narrower filter set: no network, banner or
        /// client arrays. `IdUsuarios` comes before `IdCargo` in this signature.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoCheckListRenrofen(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                // The three checklist methods share this exact parameter list and differ only in
                // which repository method they call.
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCheckListRenrofen(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                //gravar erro
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Identical to the previous method except for the repository method it calls; failures are
        /// logged the same way.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoCheckListZalraLor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCheckListZalraLor(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                //gravar erro
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Third checklist variant, with the same parameters, logging and failure message as the
        /// two above.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoCheckListAponto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCheckListAponto(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                //gravar erro
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Counters for the process report. `IdUsuarioLogado` is the acting user, while the
        /// `IdUsuario` array is a filter. Here the dates come before `IdCargo`, unlike the
        /// checklist methods, so callers passing arguments by position must follow this order.
        /// </summary>
        public Retorno<ProcessoContadoresDTO> SelectProcessoContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            Retorno<ProcessoContadoresDTO> retorno = new Retorno<ProcessoContadoresDTO>();
            try
            {
                // The repository fills the counters DTO directly; this layer adds no totals of its
                // own.
                retorno.Data = _relatorioRepositorio.SelectProcessoContadores(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);
            }
            catch (Exception e)
            {
                // From this method on, the catch discards the exception without recording it, so a
                // failure leaves no error record, only the flag and message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Same filters as the counters method plus `Status` and `caminhoImagem`. Both are passed
        /// through unchanged; this layer does not read the image path itself.
        /// </summary>
        public Retorno<List<ProcessoListagemDTO>> SelectProcessoListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status, string caminhoImagem)
        {
            Retorno<List<ProcessoListagemDTO>> retorno = new Retorno<List<ProcessoListagemDTO>>();
            try
            {
                // The repository builds the list of rows and the image locations from the given
                // path.
                retorno.Data = _relatorioRepositorio.SelectProcessoListagem(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status, caminhoImagem);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Scoped only by a single evaluation id, with no company or user argument, so this method
        /// applies no tenant filter of its own.
        /// </summary>
        public Retorno<List<ProcessoImagemDTO>> SelectFotosProcesso(int idAvaliacao, string caminhoSelectImagemFuncionalidadeIndicador)
        {
            Retorno<List<ProcessoImagemDTO>> retorno = new Retorno<List<ProcessoImagemDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectFotosProcesso(idAvaliacao, caminhoSelectImagemFuncionalidadeIndicador);
            }
            catch (Exception e)
            {
                // The failure message here mentions images instead of the report, which helps the
                // caller tell photo failures from report failures.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Imagens!";
            }
            return retorno;
        }

        /// <summary>
        /// Works like `SelectFotosProcesso`, but keyed by a property evaluation id and returning
        /// property image DTOs.
        /// </summary>
        public Retorno<List<AvaliacaoImovelImagemDTO>> SelectFotosAvaliacaoImovel(int idAvaliacaoImovel, string caminhoSelectImagemFuncionalidadeIndicador)
        {
            Retorno<List<AvaliacaoImovelImagemDTO>> retorno = new Retorno<List<AvaliacaoImovelImagemDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectFotosAvaliacaoImovel(idAvaliacaoImovel, caminhoSelectImagemFuncionalidadeIndicador);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Imagens!";
            }
            return retorno;
        }

        /// <summary>
        /// Unlike the process counters, this method takes no logged-in user id, so only the given
        /// company, regions, branches, roles and users narrow the counts.
        /// </summary>
        public Retorno<ContadoresRespostaAvaliacaoCheckListDTO> SelectContadoresRespostaAvaliacaoCheckList(int IdEmpresa, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            Retorno<ContadoresRespostaAvaliacaoCheckListDTO> retorno = new Retorno<ContadoresRespostaAvaliacaoCheckListDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectContadoresRespostaAvaliacaoCheckList(IdEmpresa, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// List counterpart of the previous counters method. `Status` is added as the last argument
        /// and goes straight to the repository.
        /// </summary>
        public Retorno<List<RespostaAvaliacaoCheckListDTO>> SelectRespostaAvaliacaoCheckList(int IdEmpresa, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status)
        {
            Retorno<List<RespostaAvaliacaoCheckListDTO>> retorno = new Retorno<List<RespostaAvaliacaoCheckListDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRespostaAvaliacaoCheckList(IdEmpresa, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Filtered only by company, date range and users; region, branch and role arrays are not
        /// part of this report.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoAgendaCliente(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoAgendaCliente(IdEmpresa, DataInicio, DataTermino, IdUsuario);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes no filter arrays at all, only the company, the logged-in user and the date range.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoPesquisaSatisfacao(int IdEmpresa, int IdUsuarioLogado, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoPesquisaSatisfacao(IdEmpresa, IdUsuarioLogado, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// This report has the widest filter set. `IdBandeira` and `IdRede` come after `IdCargo`
        /// here, in reverse order and at a different position than in
        /// `SelectAderenciaSolicitacaoExternaResposta`, so positional callers must match this
        /// signature exactly.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoEstoqueLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                                    int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoEstoqueLitoral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Same hierarchy filters as the stock report without the banner and network arrays; the
        /// dates remain last.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoPontoExtraLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                                           int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoPontoExtraLitoral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }


        /// <summary>
        /// Takes regions, branches and roles, but no user array; `IdCargo` comes after the dates.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoCaixaMovimentada(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCaixaMovimentada(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Property-evaluation counterpart of `SelectProcessoContadores`, with an identical
        /// parameter order.
        /// </summary>
        public Retorno<AvaliacaoImovelContadoresDTO> SelectAvaliacaoImovelContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            Retorno<AvaliacaoImovelContadoresDTO> retorno = new Retorno<AvaliacaoImovelContadoresDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoImovelContadores(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Mirrors `SelectProcessoListagem` for property evaluations. `Status` and `caminhoImagem`
        /// are forwarded unchanged, and failures yield the same generic message with no error
        /// record.
        /// </summary>
        public Retorno<List<AvaliacaoImovelListagemDTO>> SelectAvaliacaoImovelListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status, string caminhoImagem)
        {
            Retorno<List<AvaliacaoImovelListagemDTO>> retorno = new Retorno<List<AvaliacaoImovelListagemDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoImovelListagem(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status, caminhoImagem);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }
    }
}
