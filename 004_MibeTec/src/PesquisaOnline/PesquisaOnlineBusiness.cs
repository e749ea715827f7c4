/*
 * Thin wrappers around PesquisaOnlineRepositorio for survey reports, single evaluations,
 * evaluation PDFs and status lists. Each wrapper turns any exception into Sucesso = false with a
 * fixed message. UpdatePesquisaOnlineAprovacaoMassa is the only method that writes. It changes
 * AvaliacaoStatus rows directly through a Context it opens itself.
 */
using QualeMex.Avaliacoes;
using BelreVik.PesquisaOnline;
using System;
using System.Data;
using ZenraVel.Retornos;
using QualeMex.Global;
using System.Data.Entity;
using System.Collections.Generic;

using System.Globalization;
using SydeRo;
using MibeTec.Base;
using QualeMex.Base;
using WellaNix.Avaliacoes;
using System.Linq;

namespace MibeTec.PesquisaOnline
{
    public class PesquisaOnlineBusiness : BaseBusiness<BaseDTO>
    {
        private readonly PesquisaOnlineRepositorio _pesquisaOnlineRepositorio;

        public PesquisaOnlineBusiness()
        {
            _pesquisaOnlineRepositorio = new PesquisaOnlineRepositorio();
        }

        /// <summary>
        /// The filter arrays, the date range and IdAvaliacaoBusca are handed to the repository
        /// unchanged, so any checks on empty arrays or dates happen there.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaOnline(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, int[] IdStatus, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, string IdAvaliacaoBusca)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // The result is a DataSet, so its tables and columns are whatever the repository
                // query produces.
                retorno.Data = _pesquisaOnlineRepositorio.SelectPesquisaOnline(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, IdStatus, IdFormulario, DataInicio, DataTermino, IdAvaliacaoBusca);

            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }




            return retorno;
        }

        public Retorno<List<AvaliacaoPesquisaOnlineDTO>> SelectAvaliacaoPesquisaOnline(int IdAvaliacao)
        {
            var retorno = new Retorno<List<AvaliacaoPesquisaOnlineDTO>>();

            try
            {
                retorno.Data = _pesquisaOnlineRepositorio.SelectAvaliacaoPesquisaOnline(IdAvaliacao);

            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar a avaliação!";
            }




            return retorno;
        }

        /// <summary>
        /// This follows the same wrapper pattern as SelectAvaliacaoPesquisaOnline, but it returns
        /// the DTO shape used for PDFs.
        /// </summary>
        public Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>> SelectAvaliacaoPesquisaOnlinePDF(int IdAvaliacao)
        {
            var retorno = new Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>>();

            try
            {
                retorno.Data = _pesquisaOnlineRepositorio.SelectAvaliacaoPesquisaOnlinePDF(IdAvaliacao);

            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar a avaliação!";
            }




            return retorno;
        }
        /// <summary>
        /// Returns the status options as generic ValorDTO entries for the given company.
        /// </summary>
        public Retorno<List<ValorDTO>> SelectTipoStatusAvaliacao(int IdEmpresa)
        {
            var retorno = new Retorno<List<ValorDTO>>();

            try
            {
                retorno.Data = _pesquisaOnlineRepositorio.SelectTipoStatusAvaliacao(IdEmpresa);

            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar a avaliação!";
            }




            return retorno;
        }
        /// <summary>
        /// Updates every listed evaluation in turn. The first AvaliacaoStatus row for each
        /// IdAvaliacao gets status id 1, the user as evaluator, and the current time as its update
        /// time.
        /// </summary>
        public Retorno UpdatePesquisaOnlineAprovacaoMassa(List<AvaliacaoAprovacaoMassaDTO> listaRelatorios, int IdUsuario)
        {
            var retorno = new Retorno();

            using (Context context = new Context())
            {
                try
                {


                    // A null list throws inside the try and is reported as a failure. An empty
                    // list reports success without changing anything.
                    foreach (AvaliacaoAprovacaoMassaDTO relatorio in listaRelatorios)
                    {
                        // If no row matches, FirstOrDefault returns null and the next line throws,
                        // which ends the loop with the failure message.
                        var avaliacao = context.AvaliacaoStatus.Where(f => f.IdAvaliacao == relatorio.IdAvaliacao).FirstOrDefault();
                        avaliacao.IdTipoStatusAvaliacao = 1;
                        avaliacao.IdAvaliador = IdUsuario;
                        avaliacao.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        // Each item is saved on its own with no enclosing transaction. For
                        // example, if the third of five items fails, the first two stay updated
                        // while the method reports failure.
                        context.SaveChanges();

                        SelectAvaliacaoPesquisaOnline(avaliacao.IdAvaliacao);
                    }


                    // This is reached only when every item has been saved.
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Relatório(s) alterado(s) com sucesso!";
                }
                catch (Exception ex)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "erro ao alterar o(s) Relatório(s)!";
                }
            }
            return retorno;
        }
    }
}
