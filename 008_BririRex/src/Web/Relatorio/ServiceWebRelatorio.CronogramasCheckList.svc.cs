/*
 * Exposes report, counter and photo queries as service operations by handing each one to a
 * business object and repackaging what it returns. Every operation follows one pattern. It builds
 * an empty Retorno and creates a new RelatorioBusiness or FacilitiesCronogramaBusiness. It passes
 * the caller's filters straight through, then copies Data when the inner result reports Sucesso,
 * or copies Sucesso and Mensagem when it does not. Any exception from the call is caught and
 * turned into Sucesso false with a fixed message, so no exception leaves these operations. The
 * only state the operations share is the path members caminhoImagem, caminhoImagemAvaliacao and
 * caminhoSelectImagemFuncionalidadeIndicador, which some calls forward as an extra argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using MibeTec.Relatorios;
using QualeMex.Base;
using QualeMex.Relatorios;
using ZenraVel.Retornos;

namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {
        /// <summary>
        /// Returns a list of DataSets rather than one. The list from the business call is handed
        /// back as the same reference, not rebuilt. All filter arrays and the date range go through
        /// untouched, so what a null or empty array means is decided by RelatorioBusiness.
        /// </summary>
        public Retorno<List<DataSet>> SelectRelatorioAnaliticoPesquisaNortalor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // Starts from a fresh Retorno. On the success path only Data is set later, so Sucesso
            // and Mensagem keep whatever a new Retorno holds, and callers that test Sucesso depend
            // on that initial value.
            Retorno<List<DataSet>> retorno = new Retorno<List<DataSet>>();
            try
            {

                // A new business object is created on every call, so no instance of it is reused
                // between requests.
                Retorno<List<DataSet>> ret = new RelatorioBusiness().SelectRelatorioAnaliticoPesquisaNortalor(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);

                // Branching on the inner flag keeps the two outcomes apart: Data is copied only on
                // success, and on failure it stays at its initial value, so an error message never
                // arrives together with inner results.
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    // Sucesso is copied from ret although this branch runs only when it is false,
                    // so the outcome is simply false, along with the inner Mensagem.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception from the business layer ends here. Its type and text are dropped
                // and replaced by the fixed message below, so the client cannot tell one kind of
                // failure from another.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            // Control reaches this return whether the call succeeded, failed or threw.
            return retorno;
        }

        /// <summary>
        /// Targets a single form through IdFormulario while still taking the full set of hierarchy
        /// and client filter arrays. Unlike the list-returning operation above, it yields one
        /// DataSet.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnalitivoPorFormularioNortalor(int IdEmpresa, int IdUsuario, int IdFormulario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // caminhoImagemAvaliacao is appended after the date range, so the business method
                // receives one argument more than this operation exposes, and clients have no way
                // to supply that path.
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnalitivoPorFormularioNortalor(IdEmpresa, IdUsuario, IdFormulario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino, caminhoImagemAvaliacao);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Same shape as the per-form report but keyed by IdTipoIndicador, a single int passed
        /// through unchanged.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnalitivoPorIndicadorGarsator(int IdEmpresa, int IdUsuario, int IdTipoIndicador, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Forwards caminhoImagemAvaliacao as well, the same path member the per-form
                // report uses, again as the last argument.
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnalitivoPorIndicadorGarsator(IdEmpresa, IdUsuario, IdTipoIndicador, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino, caminhoImagemAvaliacao);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a narrower filter set than the analytic reports: only cargo, user and client
        /// arrays, the date range, and IdEmpresas, an array of companies next to the single
        /// IdEmpresa. Both company values are passed on, and how they combine is left to
        /// RelatorioBusiness.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaSintetico(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioCronogramaSintetico(IdEmpresa, IdUsuario, IdCargo, IdUsuarios, IdCliente, DataInicio, DataTermino, IdEmpresas);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes exactly the same parameters as SelectRelatorioCronogramaSintetico. The visible
        /// differences are the business method it calls and the extra image path it adds.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaSinteticoExtracao(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // caminhoSelectImagemFuncionalidadeIndicador is inserted between DataTermino and
                // IdEmpresas, so the argument order here differs from the operation's own
                // signature. Keep that position if either signature changes.
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioCronogramaSinteticoExtracao(IdEmpresa, IdUsuario, IdCargo, IdUsuarios, IdCliente, DataInicio, DataTermino, caminhoSelectImagemFuncionalidadeIndicador, IdEmpresas);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Like the synthetic schedule report but without IdEmpresas, so it is scoped only by the
        /// single IdEmpresa plus the cargo, user and client arrays and the dates.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaExterno(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioCronogramaExterno(IdEmpresa, IdUsuario, IdCargo, IdUsuarios, IdCliente, DataInicio, DataTermino);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns typed SelectLicencaPorEmpresaDTO rows instead of a DataSet and filters by Mes
        /// and Ano integers rather than a DateTime range. Neither is range-checked here, so a value
        /// such as Mes 13 reaches the business layer as is.
        /// </summary>
        public Retorno<List<SelectLicencaPorEmpresaDTO>> SelectLicencaPorEmpresa(int IdEmpresa, int Mes, int Ano)
        {
            Retorno<List<SelectLicencaPorEmpresaDTO>> retorno = new Retorno<List<SelectLicencaPorEmpresaDTO>>();
            try
            {
                Retorno<List<SelectLicencaPorEmpresaDTO>> ret = new RelatorioBusiness().SelectLicencaPorEmpresa(IdEmpresa, Mes, Ano);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // From here on, report operations use this fixed failure message instead of the
                // one in the operations above, so clients matching on message text must handle
                // both.
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Mind the parameter order: IdRede, IdBandeira and IdCliente come before IdCargo and
        /// IdUsuarios here, unlike the Nortalor reports. The call keeps this order, so arguments
        /// from the other operations cannot be reused positionally.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoHunter(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnaliticoHunter(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Here IdUsuario is an array rather than a single acting user, and the date range comes
        /// before the IdRegional and IdFilial arrays. There is no separate IdUsuarios parameter.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoFendaren(int IdEmpresa, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdRegional, int[] IdFilial)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnaliticoFendaren(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdRegional, IdFilial);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Filters by IdRede, IdBandeira, IdCliente and IdUsuarios arrays plus the dates. No cargo
        /// or hierarchy filters are accepted.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioMetragem(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioMetragem(IdEmpresa, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios, DataInicio, DataTermino);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Signature identical to SelectRelatorioMetragem, and only the business method called
        /// differs. A change to one operation's filter list does not carry over to the other.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioMetragemSelrozo(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioMetragemSelrozo(IdEmpresa, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios, DataInicio, DataTermino);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Adds IdPredio, IdAmbiente and IdFormulario arrays to the IdRede and IdBandeira filters
        /// and ends with IdEmpresas. All twelve arguments are forwarded in declaration order, with
        /// no image path.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFacilitieCronograma(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioFacilitieCronograma(IdEmpresa, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios, IdPredio, IdAmbiente, IdFormulario, DataInicio, DataTermino, IdEmpresas);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// IdFormulario is an array here, so several forms can be requested at once. It follows the
        /// dates rather than preceding the filter arrays as in the single-form report.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoISPorFormulario(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, int[] IdFormulario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // caminhoImagemAvaliacao is appended last, after the IdFormulario array.
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnaliticoISPorFormulario(IdEmpresa, IdUsuario, IdUsuarios, IdCargo, IdCliente, DataInicio, DataTermino, IdFormulario, caminhoImagemAvaliacao);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// The smallest filter set in this class: company, user array and cargo array. There is no
        /// date range, so the result is not limited by period at this layer.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCurso(int IdEmpresa, int[] IdUsuarios, int[] IdCargo)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioCurso(IdEmpresa, IdUsuarios, IdCargo);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a counters DTO and delegates to FacilitiesCronogramaBusiness rather than
        /// RelatorioBusiness. IdUsuarioLogado is the single acting user, while IdUsuario is an
        /// array filter; swapping them would still compile only if types matched, which they do
        /// not.
        /// </summary>
        public Retorno<QualeMex.ServicosFacilities.CronogramaFacilitiesContadoresDTO> SelectContadoresTarefasFacilities(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdFacilitiesCronograma, int[] IdEmpresas)
        {
            Retorno<QualeMex.ServicosFacilities.CronogramaFacilitiesContadoresDTO> retorno = new Retorno<QualeMex.ServicosFacilities.CronogramaFacilitiesContadoresDTO>();
            try
            {
                // IdFacilitiesCronograma, which narrows the counts to chosen schedules, appears
                // only in this operation and not in the listing below.
                Retorno<QualeMex.ServicosFacilities.CronogramaFacilitiesContadoresDTO> ret = new MibeTec.ServicosFacilities.FacilitiesCronogramaBusiness().SelectContadoresTarefasFacilities(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario, IdFacilitiesCronograma, IdEmpresas);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Listing counterpart of the counters operation. It adds Status as a single int but drops
        /// IdFacilitiesCronograma.
        /// </summary>
        public Retorno<List<QualeMex.ServicosFacilities.RespostaFacilitiesCronogramaTarefaListagem>> SelectRespostaFacilitiesCronogramaTarefaListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            Retorno<List<QualeMex.ServicosFacilities.RespostaFacilitiesCronogramaTarefaListagem>> retorno = new Retorno<List<QualeMex.ServicosFacilities.RespostaFacilitiesCronogramaTarefaListagem>>();
            try
            {
                // caminhoImagem is placed before IdEmpresas, so the business call has one argument
                // more than this signature and IdEmpresas sits in a different position.
                Retorno<List<QualeMex.ServicosFacilities.RespostaFacilitiesCronogramaTarefaListagem>> ret = new MibeTec.ServicosFacilities.FacilitiesCronogramaBusiness().SelectRespostaFacilitiesCronogramaTarefaListagem(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status, IdPredio, IdAmbiente, IdFormulario, caminhoImagem, IdEmpresas);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Only the company id is passed, and the business layer returns an int. Data is not set on
        /// failure, so callers should read Sucesso before trusting the number.
        /// </summary>
        public Retorno<int> SelectRespostaFacilitiesCronogramaTarefaNotificacao(int IdEmpresa)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                Retorno<int> ret = new MibeTec.ServicosFacilities.FacilitiesCronogramaBusiness().SelectRespostaFacilitiesCronogramaTarefaNotificacao(IdEmpresa);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        public Retorno<List<RelatorioCronogramaImagemDTO>> SelectFotosRespostaCronograma(int idRespostaTarefa, int IdEmpresa)
        {
            Retorno<List<RelatorioCronogramaImagemDTO>> retorno = new Retorno<List<RelatorioCronogramaImagemDTO>>();
            try
            {
                // Forwards both idRespostaTarefa and IdEmpresa together with
                // caminhoSelectImagemFuncionalidadeIndicador, the same path member the extraction
                // report uses.
                Retorno<List<RelatorioCronogramaImagemDTO>> ret = new RelatorioBusiness().SelectFotosRespostaCronograma(idRespostaTarefa, IdEmpresa, caminhoSelectImagemFuncionalidadeIndicador);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Image operations report their own fixed failure message, distinct from both
                // report messages.
                retorno.Mensagem = "erro ao retornar Imagens!";
            }

            return retorno;
        }

        /// <summary>
        /// Checklist counters come from RelatorioBusiness, not FacilitiesCronogramaBusiness. The
        /// parameters mirror the facilities counters minus the IdPredio, IdAmbiente, IdFormulario,
        /// IdFacilitiesCronograma and IdEmpresas filters.
        /// </summary>
        public Retorno<QualeMex.Avaliacoes.CheckListContadoresDTO> SelectCheckListContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            Retorno<QualeMex.Avaliacoes.CheckListContadoresDTO> retorno = new Retorno<QualeMex.Avaliacoes.CheckListContadoresDTO>();
            try
            {
                Retorno<QualeMex.Avaliacoes.CheckListContadoresDTO> ret = new RelatorioBusiness().SelectCheckListContadores(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        public Retorno<List<QualeMex.Avaliacoes.CheckListListagemDTO>> SelectCheckListListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status)
        {
            Retorno<List<QualeMex.Avaliacoes.CheckListListagemDTO>> retorno = new Retorno<List<QualeMex.Avaliacoes.CheckListListagemDTO>>();
            try
            {
                // Status is followed by caminhoImagem on the call. The returned DTO list reaches
                // the client only when the inner Sucesso is true.
                Retorno<List<QualeMex.Avaliacoes.CheckListListagemDTO>> ret = new RelatorioBusiness().SelectCheckListListagem(IdEmpresa, IdUsuarioLogado, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status, caminhoImagem);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Takes only idAvaliacao, with no company id, unlike SelectFotosRespostaCronograma. The
        /// business call receives caminhoImagemAvaliacao rather than
        /// caminhoSelectImagemFuncionalidadeIndicador.
        /// </summary>
        public Retorno<List<QualeMex.Avaliacoes.CheckListImagemDTO>> SelectFotosCheckList(int idAvaliacao)
        {
            Retorno<List<QualeMex.Avaliacoes.CheckListImagemDTO>> retorno = new Retorno<List<QualeMex.Avaliacoes.CheckListImagemDTO>>();
            try
            {
                Retorno<List<QualeMex.Avaliacoes.CheckListImagemDTO>> ret = new RelatorioBusiness().SelectFotosCheckList(idAvaliacao, caminhoImagemAvaliacao);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Imagens!";
            }

            return retorno;
        }

        /// <summary>
        /// Here IdUsuarios precedes IdCargo, the reverse of the Nortalor reports' order, and the
        /// call keeps that order.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckList(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnaliticoCheckList(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Parameters run company, dates, then a user array named IdUsuario. There is no
        /// acting-user parameter.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAgendaTarefas(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnaliticoAgendaTarefas(IdEmpresa, DataInicio, DataTermino, IdUsuario);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// The only operation in this class without IdEmpresa. It is scoped purely by user, cargo
        /// and branch arrays plus the date range.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticosProcessos(int[] IdUsuario, int[] IdCargo, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = new RelatorioBusiness().SelectRelatorioAnaliticosProcessos(IdUsuario, IdCargo, IdFilial, DataInicio, DataTermino);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Unlike SelectCheckListContadores, it has no IdUsuarioLogado, so no acting-user id
        /// reaches RelatorioBusiness for these counters.
        /// </summary>
        public Retorno<QualeMex.Avaliacoes.ContadoresRespostaAvaliacaoCheckListDTO> SelectContadoresRespostaAvaliacaoCheckList(int IdEmpresa, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            Retorno<QualeMex.Avaliacoes.ContadoresRespostaAvaliacaoCheckListDTO> retorno = new Retorno<QualeMex.Avaliacoes.ContadoresRespostaAvaliacaoCheckListDTO>();
            try
            {
                Retorno<QualeMex.Avaliacoes.ContadoresRespostaAvaliacaoCheckListDTO> ret = new RelatorioBusiness().SelectContadoresRespostaAvaliacaoCheckList(IdEmpresa, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Listing counterpart of the counters above with a Status int added. No image path is
        /// forwarded, unlike SelectCheckListListagem.
        /// </summary>
        public Retorno<List<QualeMex.Avaliacoes.RespostaAvaliacaoCheckListDTO>> SelectRespostaAvaliacaoCheckList(int IdEmpresa, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status)
        {
            Retorno<List<QualeMex.Avaliacoes.RespostaAvaliacaoCheckListDTO>> retorno = new Retorno<List<QualeMex.Avaliacoes.RespostaAvaliacaoCheckListDTO>>();
            try
            {
                Retorno<List<QualeMex.Avaliacoes.RespostaAvaliacaoCheckListDTO>> ret = new RelatorioBusiness().SelectRespostaAvaliacaoCheckList(IdEmpresa, IdRegional, IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }
    }
}
