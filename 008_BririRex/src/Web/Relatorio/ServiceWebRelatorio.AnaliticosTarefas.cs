/*
 * Serves analytic, task, counter, listing and photo report queries to the web layer as one part of
 * the partial ServiceWebRelatorio class. Every method creates a new RelatorioBusiness and calls
 * its method of the same name with the caller's arguments in the same order. It copies Data when
 * that result succeeds, otherwise copies Sucesso and Mensagem, and on any exception returns
 * Sucesso false with a fixed message. Beyond their arguments, the methods read only the members
 * caminhoImagem, caminhoImagemAvaliacao and caminhoSelectImagemFuncionalidadeIndicador, which four
 * methods append as the last business argument. Callers therefore see two kinds of failure: the
 * business layer's own message, or a fixed text when something threw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Mail;
using System.Web;
using MibeTec.Avaliacoes;
using MibeTec.AvaliacaoImovels;
using MibeTec.Relatorios;
using QualeMex.Avaliacoes;
using QualeMex.AvaliacaoImovels;
using QualeMex.Relatorios;
using ZenraVel.Retornos;
using BelreVik;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.OfficeChart.Implementation;
using Syncfusion.OfficeChartToImageConverter;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using ImageType = Syncfusion.DocIO.DLS.ImageType;

namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {
        #region Relatório Analítico

        /// <summary>
        /// Returns the AgendaCliente analytic DataSet for IdEmpresa between DataInicio and
        /// DataTermino. IdUsuario is an array here, so several users can be passed at once, and it
        /// is forwarded as is, including null or empty, for RelatorioBusiness to interpret.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAgendaCliente(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoAgendaCliente(IdEmpresa, DataInicio, DataTermino, IdUsuario);

                // Only this branch copies Data. Sucesso is not written on success, so a successful
                // result keeps whatever value the new Retorno was created with.
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    // Reached only when retBusiness.Sucesso is false, so this always writes false,
                    // and Data stays at its initial value. A business failure with its own
                    // Mensagem therefore reaches the caller as false plus that same message.
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Any exception from constructing RelatorioBusiness or from its call lands here.
                // The exception's own text is dropped, and the caller sees only this fixed
                // message, which is how a thrown error can be told apart from a business-reported
                // failure.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// The parameter order here is IdEmpresa, IdUsuarioLogado, then the two dates, and the
        /// business call uses that same order. Any reordering in one signature must be mirrored in
        /// the other, because the two DateTime arguments would still compile if swapped.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoPesquisaSatisfacao(int IdEmpresa, int IdUsuarioLogado, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoPesquisaSatisfacao(IdEmpresa, IdUsuarioLogado, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Takes the widest filter set in this file: eleven int arrays between IdUsuario and the
        /// dates. Each is forwarded positionally, so two adjacent arrays such as IdBandeira and
        /// IdRede would still compile if swapped; keep the order identical to the business
        /// signature.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoEstoqueLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // The arguments go across in declaration order. For example, IdFilial {3, 7} and
                // IdRede null arrive at the business layer exactly as {3, 7} and null.
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoEstoqueLitoral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Takes the same hierarchy filters as SelectRelatorioAnaliticoEstoqueLitoral minus
        /// IdBandeira and IdRede, so nine arrays end at IdCargo before the dates.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoPontoExtraLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoPontoExtraLitoral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Here IdCargo comes after the dates, unlike the methods above, and only IdRegional and
        /// IdFilial precede them. A call with IdRegional {1, 2} and IdFilial null forwards exactly
        /// those values.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCaixaMovimentada(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoCaixaMovimentada(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a plural IdUsuarios array alongside the single IdUsuario passed second. The same
        /// nine-parameter shape is shared by the CheckList methods for IxranoMelsarix, Renrofen,
        /// ZalraLor, Aponto and Cylalio.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListMivato(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoCheckListMivato(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Identical in shape to SelectRelatorioAnaliticoCheckListMivato, with only the
        /// RelatorioBusiness method differing. A change to the wrapper pattern has to be repeated
        /// in each of these copies to keep their behaviour aligned.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListIxranoMelsarix(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // IdUsuario and IdUsuarios differ only by one letter and have different types, int
                // and int[]. A mix-up between them would not compile, but a swap among the int[]
                // filters would.
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoCheckListIxranoMelsarix(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        #endregion Relatório Analítico

        #region Relatorios Polaris

        #region SpDesempenhoPorTurno
        /// <summary>
        /// Takes IdUsuarioLogado as the single user and IdUsuario as an array, the reverse naming
        /// of the CheckList methods. Its order (IdRegional, IdFilial, dates, IdCargo, IdUsuario,
        /// IdPredio, IdAmbiente, IdFormulario) is reused by the next two methods.
        /// </summary>
        public Retorno<DataSet> SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    // Business failures keep their own message here too; only the exception path
                    // below replaces it with fixed text.
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
        #endregion SpDesempenhoPorTurno

        #region sp_TAGTarefas
        /// <summary>
        /// The TAG task call uses the same eleven parameters as
        /// SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix. DataInicio and DataTermino are
        /// forwarded without any range check, so a start date after the end date reaches the
        /// business layer unchanged.
        /// </summary>
        public Retorno<DataSet> SelectTAGTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectTAGTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
        #endregion sp_TAGTarefas

        #region sp_DesviosRotina
        /// <summary>
        /// Returns the RotinasDesvio DataSet. A failure reported by RelatorioBusiness keeps that
        /// layer's message, while the fixed text is used only when the call throws.
        /// </summary>
        public Retorno<DataSet> SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
        #endregion sp_DesviosRotina

        #region sp_MediaVariacaoTarefas
        /// <summary>
        /// Adds int[] IdEmpresas after IdFormulario while still taking the single IdEmpresa first.
        /// Both are forwarded, so the business layer receives one company id and a company array
        /// together. The next two methods use the same twelve-parameter shape.
        /// </summary>
        public Retorno<DataSet> SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // IdEmpresas is the final argument, matching its position in the signature above.
                // An empty array and null are passed along without distinction.
                var retBusiness = new RelatorioBusiness().SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario, IdEmpresas);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
        #endregion sp_MediaVariacaoTarefas

        #region sp_EficienciaOperacionalTarefas
        /// <summary>
        /// Same twelve parameters as SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix,
        /// delegated to RelatorioBusiness.SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix.
        /// </summary>
        public Retorno<DataSet> SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                var retBusiness = new RelatorioBusiness().SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario, IdEmpresas);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
        #endregion sp_EficienciaOperacionalTarefas

        #region sp_RMAderenciaTarefas
        /// <summary>
        /// Final method of the twelve-parameter group, delegating to
        /// RelatorioBusiness.SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix with
        /// identical argument order.
        /// </summary>
        public Retorno<DataSet> SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                var retBusiness = new RelatorioBusiness().SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario, IdEmpresas);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // As elsewhere, a thrown exception is reported as Sucesso false with no Data, so
                // callers must check Sucesso before reading Data.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
        #endregion sp_RMAderenciaTarefas

        #region sp_AderenciaSolicitacaoexternaResposta

        /// <summary>
        /// The filter order here is IdRede before IdBandeira, the reverse of
        /// SelectRelatorioAnaliticoEstoqueLitoral, and IdCliente sits between IdBandeira and
        /// IdCargo. The business call keeps this exact order.
        /// </summary>
        public Retorno<DataSet> SelectAderenciaSolicitacaoExternaResposta(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                var retBusiness = new RelatorioBusiness().SelectAderenciaSolicitacaoExternaResposta(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
        #endregion sp_AderenciaSolicitacaoexternaResposta

        #region RelAnalitico
        /// <summary>
        /// Renrofen checklist DataSet, using the shared nine-parameter CheckList shape with
        /// IdUsuario first and IdUsuarios after IdFilial.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListRenrofen(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoCheckListRenrofen(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// ZalraLor checklist DataSet, following the same argument order. Only the called
        /// RelatorioBusiness method distinguishes it from its neighbours.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListZalraLor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoCheckListZalraLor(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Aponto checklist DataSet with the same wrapper. A null DataInicio cannot occur because
        /// DateTime is a value type, but DateTime.MinValue would be forwarded as is.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListAponto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoCheckListAponto(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        #endregion RelAnalitico

        #region RelatorioManutencao

        /// <summary>
        /// Cylalio checklist DataSet, the last DataSet method in this file. It uses the same nine
        /// parameters and the same fixed error text as the other reports.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListCylalio(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoCheckListCylalio(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        #endregion RelatorioManutencao

        #endregion Relatorios Polaris

        #region Vendas

        /// <summary>
        /// Unlike the DataSet reports, this returns a single ProcessoContadoresDTO. Its filters are
        /// the eight-value shape of the task reports minus IdPredio, IdAmbiente and IdFormulario.
        /// </summary>
        public Retorno<ProcessoContadoresDTO> SelectProcessoContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            Retorno<ProcessoContadoresDTO> retorno = new Retorno<ProcessoContadoresDTO>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectProcessoContadores(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    // On failure Data is left unset, so a caller expecting a ProcessoContadoresDTO
                    // must check Sucesso first rather than dereference Data.
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Adds an int Status filter and forwards the class member caminhoImagem as the last
        /// business argument. The caller cannot supply that value; whatever the member holds at
        /// call time is used.
        /// </summary>
        public Retorno<List<ProcessoListagemDTO>> SelectProcessoListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status)
        {
            Retorno<List<ProcessoListagemDTO>> retorno = new Retorno<List<ProcessoListagemDTO>>();

            try
            {
                // Status goes before caminhoImagem, matching the business signature. Both are
                // appended after the shared filter list.
                var retBusiness = new RelatorioBusiness().SelectProcessoListagem(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status, caminhoImagem);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the images for one idAvaliacao. Only that id comes from the caller;
        /// caminhoImagemAvaliacao is read from the class when the call runs.
        /// </summary>
        public Retorno<List<ProcessoImagemDTO>> SelectFotosProcesso(int idAvaliacao)
        {
            Retorno<List<ProcessoImagemDTO>> retorno = new Retorno<List<ProcessoImagemDTO>>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectFotosProcesso(idAvaliacao, caminhoImagemAvaliacao);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The photo methods use a different fixed message from the report methods, so a
                // caller that matches on Mensagem text must handle both strings.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Imagens!";
            }

            return retorno;
        }

        /// <summary>
        /// Looks up images for one idAvaliacaoImovel, passing
        /// caminhoSelectImagemFuncionalidadeIndicador. That is a different member from the one
        /// SelectFotosProcesso uses, so changing one does not affect the other.
        /// </summary>
        public Retorno<List<AvaliacaoImovelImagemDTO>> SelectFotosAvaliacaoImovel(int idAvaliacaoImovel)
        {
            Retorno<List<AvaliacaoImovelImagemDTO>> retorno = new Retorno<List<AvaliacaoImovelImagemDTO>>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectFotosAvaliacaoImovel(idAvaliacaoImovel, caminhoSelectImagemFuncionalidadeIndicador);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Imagens!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the AvaliacaoImovelContadoresDTO counters, using the same eight parameters and
        /// order as SelectProcessoContadores.
        /// </summary>
        public Retorno<AvaliacaoImovelContadoresDTO> SelectAvaliacaoImovelContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            Retorno<AvaliacaoImovelContadoresDTO> retorno = new Retorno<AvaliacaoImovelContadoresDTO>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectAvaliacaoImovelContadores(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Mirrors SelectProcessoListagem, including Status and the shared caminhoImagem member, so
        /// both listings read the same member value when called.
        /// </summary>
        public Retorno<List<AvaliacaoImovelListagemDTO>> SelectAvaliacaoImovelListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status)
        {
            Retorno<List<AvaliacaoImovelListagemDTO>> retorno = new Retorno<List<AvaliacaoImovelListagemDTO>>();

            try
            {
                var retBusiness = new RelatorioBusiness().SelectAvaliacaoImovelListagem(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status, caminhoImagem);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the listing collapse to the generic report message, not the
                // image message used by the photo methods, even though this call also passes an
                // image path.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        #endregion Vendas
    }
}
