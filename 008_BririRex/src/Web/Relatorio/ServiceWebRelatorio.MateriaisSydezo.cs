/*
 * Report queries for the web service, each one a thin pass-through: it takes filter ids, role
 * flags and dates from the caller, hands them unchanged and in the same order to a new
 * RelatorioBusiness, and wraps the outcome in a Retorno holding either a DataSet or a typed DTO
 * list. No state is shared between calls except the two image path members read by the photo book
 * and PDF methods. A business failure is forwarded with its own message, while a thrown exception
 * is replaced by a fixed text per report, so callers must check Sucesso before reading Data. The
 * methods can be called in any order, and the DTO and DataSet twins of a report take identical
 * arguments and differ only in the business method they reach.
 */
using MibeTec.Relatorios;
using QualeMex.Global;
using QualeMex.Relatorios;
using QualeMex.SolicitacaoMaterials;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Web;

namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {
        #region Analitico PanoramaPontoVenda

        /// <summary>
        /// Analytic stock report filtered by the hierarchy id arrays, role ids and a date range.
        /// The arrays are handed to the business layer as received, so how null or empty arrays
        /// filter is decided there.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioEstoqueWaferCampanhaNatal2024(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // Every method in this class follows the same shape: build an empty Retorno, call a
            // fresh RelatorioBusiness, copy Data on success or copy Sucesso and Mensagem on
            // failure, and turn any exception into Sucesso false with a fixed text. Callers always
            // get a Retorno back, never an exception.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            // Building RelatorioBusiness and running the query both sit inside the try, so an
            // exception from either one becomes the fixed-message result in the catch below rather
            // than reaching the caller.
            try
            {

                // A new RelatorioBusiness is created per call; no business instance is shared
                // between requests in this class.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioEstoqueWaferCampanhaNatal2024(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                                                                                                                          IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
                // On success only Data is copied, so Sucesso and Mensagem stay at whatever the new
                // Retorno starts with; the business message on success is not forwarded to the
                // caller.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    // On failure Data is left unset, so callers must check Sucesso before reading
                    // Data.
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Mensagem is copied exactly as the business layer set it, so if that layer
                    // leaves it null on failure, the caller gets null here too.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // The exception detail is not placed in the result; the caller only sees this
                // fixed text, so any diagnosis has to come from the business layer itself.
                retorno.Sucesso = false;
                // Sucesso is set to false here because the exception may come before any business
                // result exists, so there is nothing to copy and the result has to be marked as
                // failed directly.
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            // The same instance goes back on every path, so there are three outcomes. On success
            // Data is filled. On business failure Data stays unset and the business Sucesso and
            // Mensagem are copied. On an exception Sucesso is false and the fixed text is set. For
            // example, a business result with Sucesso false and Mensagem "sem dados" comes back
            // with that same flag and text and no Data.
            return retorno;
        }

        /// <summary>
        /// Checkout report with the same thirteen arguments as the stock report above: company,
        /// user, nine int[] filters and two dates. It differs only in the business query it
        /// reaches.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFarraialCheckOuts(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // The wrapper starts empty and is filled by only one of the branches below, never by
            // both.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            // The business call is the only work inside the try, so an exception can only come
            // from constructing RelatorioBusiness or from the query.
            try
            {
                // The nine int[] filters are adjacent and share one type, so the compiler cannot
                // catch a swapped pair. Each one sits in the same position it has in this method's
                // parameter list.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioFarraialCheckOuts(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                                                                                                          IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);

                // Only Sucesso picks the branch. A result with Sucesso true and null Data still
                // takes the success path and hands null Data to the caller.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    // Because this branch only runs when Sucesso is false, the copy always writes
                    // false.
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // This fixed text is the same one the stock report uses, so the message alone does
                // not tell a caller which of the two reports threw.
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            // Data is read only in the success branch, so on either failure path it stays at
            // whatever the new Retorno started with.
            return retorno;
        }

        /// <summary>
        /// Analytic photo-album campaign execution report. Takes the same hierarchy, role and date
        /// filters as the stock report above and forwards them in the same order.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // The result type is a DataSet, so the tables and columns the caller sees come
            // entirely from the business query.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {

                // The argument list matches SelectRelatorioEstoqueWaferCampanhaNatal2024 position
                // for position. A filter added to one of these reports has to go to the matching
                // position in each call that shares the list, or the arrays shift silently.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                                                                                                                          IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);

                // As in the other methods, a successful business result passes only its Data on,
                // not its Mensagem.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    // Both fields are copied together so the caller gets the flag and the reason
                    // from the same business result.
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // On an exception the caller gets only this fixed text. The business-failure
                // branch above instead forwards whatever message the business layer wrote.
                retorno.Mensagem = "Erro ao retornar Relatório pdv ideal Analitico";
            }

            // The DataSet reference is handed on as received from the business result.
            return retorno;
        }

        #endregion Panorama Ponto de Venda

        #region FACILITIES

        /// <summary>
        /// Facilities report for the superior level. Same filters as the analytic reports except
        /// there is no IdCargo array.
        /// </summary>
        public Retorno<DataSet> SelectFacilitiesRealizadoSuperior(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdDiretor,int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                                  DateTime DataInicio,DateTime DataTermino)
        {
            // The empty wrapper is created before the try, so the catch can always write into it
            // even if the business constructor throws.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {

                // Twelve arguments reach the business layer: company, user, eight int[] filters
                // and the two dates. IdCargo is absent from both this signature and the call.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectFacilitiesRealizadoSuperior(IdEmpresa,
                                                                                                              IdUsuario, IdDiretoria, IdRegional,
                                                                                                              IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                                                                                              IdSupervisor, IdPromotor,
                                                                                                              DataInicio, DataTermino);

                // Data is copied only when the business result reports success, so a caller never
                // sees a partial DataSet next to a failure flag.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // The business message is forwarded verbatim, so the caller sees the same
                    // failure text the business layer wrote.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // This text is also returned by the form log and advisor schedule methods below,
                // so client code that matches on the message cannot tell these reports apart.
                retorno.Mensagem = "Erro ao retornar Relatório pdv ideal Analitico";
            }

            // Callers always get a Retorno back, even when the query throws.
            return retorno;
        }

        #endregion

        #region FormularioEditavel

        /// <summary>
        /// Editable form e-mail log report, with the same filter set as
        /// SelectFacilitiesRealizadoSuperior.
        /// </summary>
        public Retorno<DataSet> SelectFormularioEditavelLogEmail(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                                  DateTime DataInicio, DateTime DataTermino)
        {
            // The wrapper's type parameter matches the business result, so Data can be assigned
            // across without conversion.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {

                // Same twelve arguments, same order as SelectFacilitiesRealizadoSuperior. Only the
                // business method name differs, so changes to the shared filter list have to be
                // applied to both calls.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectFormularioEditavelLogEmail(IdEmpresa,
                                                                                                              IdUsuario, IdDiretoria, IdRegional,
                                                                                                              IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                                                                                              IdSupervisor, IdPromotor,
                                                                                                              DataInicio, DataTermino);

                // Success is decided entirely by the business layer. This method adds no checks of
                // its own on the returned DataSet.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // A business-level failure message reaches the caller unchanged, unlike the
                    // exception path.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Fixed text for the exception path. The exception object is not read, so its type
                // and message do not reach the caller.
                retorno.Mensagem = "Erro ao retornar Relatório pdv ideal Analitico";
            }

            // One return point for all three outcomes keeps the shape identical to the other
            // report methods.
            return retorno;
        }

        #endregion

        #region Agenda Advisou

        /// <summary>
        /// Advisor schedule report, with the same filter set as SelectFacilitiesRealizadoSuperior.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAgendaAdvisor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,
                                                                  DateTime DataInicio, DateTime DataTermino)
        {
            // A fresh wrapper per call, so no result leaks between requests.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {

                // The filters go across in the same twelve-argument order as the facilities
                // report. DataInicio and DataTermino are passed as received, with no check here
                // that the start comes before the end.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioAgendaAdvisor(IdEmpresa,
                                                                                                              IdUsuario, IdDiretoria, IdRegional,
                                                                                                              IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                                                                                              IdSupervisor, IdPromotor,
                                                                                                              DataInicio, DataTermino);

                // Only the business flag is checked. An empty DataSet with Sucesso true counts as
                // success.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Mensagem is copied only on failure, so any text the business layer sets on
                    // success is dropped.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Shares its exception text with the facilities and form log reports above.
                retorno.Mensagem = "Erro ao retornar Relatório pdv ideal Analitico";
            }

            // The caller branches on Sucesso to decide whether Data can be used.
            return retorno;
        }

        #endregion

        #region Solicitacao Material

        /// <summary>
        /// Material request report returned as typed DTOs for on-screen use;
        /// SelectRelatorioSolicitacaoMaterialExcel takes identical arguments and returns a DataSet
        /// instead.
        /// </summary>
        public Retorno<List<RelatorioSolicitacaoMaterialDTO>> SelectRelatorioSolicitacaoMaterial(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            // The typed list wrapper lets screen code read DTO properties directly instead of
            // DataSet columns.
            Retorno<List<RelatorioSolicitacaoMaterialDTO>> retorno = new Retorno<List<RelatorioSolicitacaoMaterialDTO>>();

            try
            {

                // NumeroSolicitacao is passed as a plain int with no check here, so any filtering
                // meaning of zero or negative values belongs to the business layer.
                Retorno<List<RelatorioSolicitacaoMaterialDTO>> retornoBusiness = new RelatorioBusiness().SelectRelatorioSolicitacaoMaterial(IdEmpresa,
                                                                      IdUsuario, IdCliente, IdUsuarios,
                                                                      DataInicio, DataTermino, NumeroSolicitacao);
                // On success the list reference is passed through. An empty list is still a
                // success, and Sucesso decides nothing about its length.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // On failure the list stays unset, so code that iterates Data without checking
                    // Sucesso would read nothing from this call.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Both material request forms, DTO and DataSet, report this same text when an
                // exception is caught.
                retorno.Mensagem = "Erro ao retornar solicitacao material";
            }

            return retorno;
        }

        /// <summary>
        /// DataSet form of the material request report, kept separate from the DTO form so the
        /// export side can work with tables.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioSolicitacaoMaterialExcel(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            // DataSet twin of the DTO method above. Both build their wrapper the same way and
            // differ only in the generic type.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {

                // Same seven arguments in the same order as the DTO form, with NumeroSolicitacao
                // last in both. Keeping the two calls aligned means a screen and its export show
                // the same filtered rows as far as this layer goes.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioSolicitacaoMaterialExcel(IdEmpresa,
                                                                      IdUsuario, IdCliente, IdUsuarios,
                                                                      DataInicio, DataTermino, NumeroSolicitacao);
                // The success test is the same as in every other method here, so the export path
                // fails and succeeds exactly like the screen path.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Message text comes from the business layer on this path, not from the fixed
                    // strings below.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Identical to the DTO form's exception text, so an export failure and a screen
                // failure read the same to the caller.
                retorno.Mensagem = "Erro ao retornar solicitacao material";
            }

            // The DataSet goes back unchanged for the export side to consume.
            return retorno;
        }

        /// <summary>
        /// Item-level material request data as typed DTOs; SelectRelatorioSolicitacaoMaterialItem
        /// is the DataSet counterpart with the same arguments.
        /// </summary>
        public Retorno<List<RelatorioSolicitacaoMaterialItemDTO>> SelectRelatorioSolicitacaoMaterialItemWEB(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            // Item-level DTO list. The wrapper type differs from the header-level DTO method, but
            // the filters are the same seven values.
            Retorno<List<RelatorioSolicitacaoMaterialItemDTO>> retorno = new Retorno<List<RelatorioSolicitacaoMaterialItemDTO>>();

            try
            {

                // The arguments match SelectRelatorioSolicitacaoMaterial one to one. Only the
                // business method and the DTO type change, which yields item rows instead of
                // request rows.
                Retorno<List<RelatorioSolicitacaoMaterialItemDTO>> retornoBusiness = new RelatorioBusiness().SelectRelatorioSolicitacaoMaterialItemWEB(IdEmpresa,
                                                                      IdUsuario, IdCliente, IdUsuarios,
                                                                      DataInicio, DataTermino, NumeroSolicitacao);

                // A successful item list is forwarded as is, with no grouping or filtering added
                // at this layer.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Failure details come from the business result, with the same copy as every
                    // other method.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Only this item DTO method uses the item wording. Its DataSet counterpart below
                // returns the header-level text instead.
                retorno.Mensagem = "Erro ao retornar solicitacao material item";
            }

            // Callers receive the wrapper on every path, including after an exception.
            return retorno;
        }

        /// <summary>
        /// DataSet form of the item-level material request report.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioSolicitacaoMaterialItem(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            // DataSet wrapper for the item report. It mirrors the item DTO method above in
            // arguments.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {

                // Same seven arguments as the item DTO method, in the same order, so the two item
                // forms filter identically as far as this layer decides.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioSolicitacaoMaterialItem(IdEmpresa,
                                                                      IdUsuario, IdCliente, IdUsuarios,
                                                                      DataInicio, DataTermino, NumeroSolicitacao);
                // The branch logic is unchanged from the other methods. Data is set only when
                // Sucesso is true.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // The business message replaces whatever Mensagem the new Retorno held.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // This text matches the header-level material request reports, not the item DTO
                // method's item wording.
                retorno.Mensagem = "Erro ao retornar solicitacao material";
            }

            // The returned DataSet is the one the business layer built, not a copy made here.
            return retorno;
        }

        #endregion

        #region HumorUsuario

        /// <summary>
        /// Staff mood report filtered only by company, user ids and dates; there is no
        /// requesting-user argument, so no per-caller scoping happens at this level.
        /// </summary>
        public Retorno<DataSet> SelectHumorUsuario(int IdEmpresa, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // The wrapper carries a DataSet, so the mood data's columns are defined by the
            // business query.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {

                // Only four values are forwarded. IdUsuarios is the filter array of users to
                // report on, and no single requesting user id is passed, unlike most reports in
                // this class.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectHumorUsuario(IdEmpresa,
                                                                                              IdUsuarios,
                                                                                              DataInicio, DataTermino);
                // A successful result is passed through untouched.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Business failure text is forwarded unchanged to the caller.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Exception text specific to this report, so it can be told apart from the other
                // reports by message.
                retorno.Mensagem = "Erro ao retornar Relatório humor usuario";
            }

            // All outcomes leave through this single return.
            return retorno;
        }
        #endregion

        #region Sydezo

        #region Acessos

        /// <summary>
        /// Access counts filtered by users, banner, client and role ids over a date range.
        /// </summary>
        public Retorno<DataSet> SelectAcessosSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdBandeira, int[] IdCliente, int[] IdCargo,
                                                   DateTime DataInicio, DateTime DataTermino)
        {
            // The wrapper is created before the try so the catch can fill it.
            Retorno<DataSet> retorno = new Retorno<DataSet>();


            try
            {

                // Seven arguments: company, the four filter arrays in declared order, then the two
                // dates. There is no requesting-user id, so scoping depends only on the arrays
                // passed.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAcessosSydezo(IdEmpresa, IdUsuarios,
                                                                                              IdBandeira, IdCliente, IdCargo,
                                                                                              DataInicio, DataTermino);
                // Data is taken from the business result only on success.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // The business layer's reason for failing is what the caller sees here.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Shared with the positive-visit access report and the results report below, so
                // the message alone does not identify which one threw.
                retorno.Mensagem = "Erro ao retornar Relatório de acessos";
            }

            // Return point shared by success, business failure and exception.
            return retorno;
        }

        /// <summary>
        /// Like SelectAcessosSydezo with an extra IdRede array, which the business call expects
        /// right after IdUsuarios.
        /// </summary>
        public Retorno<DataSet> SelectAcessosPositivacaoSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo,
                                                              DateTime DataInicio, DateTime DataTermino)
        {
            // Same wrapper type as the plain access report, so a caller can handle both results
            // alike.
            Retorno<DataSet> retorno = new Retorno<DataSet>();


            try
            {

                // Eight arguments. IdRede sits between IdUsuarios and IdBandeira, so a caller
                // adapting code from SelectAcessosSydezo has to insert it there and not at the
                // end.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAcessosPositivacaoSydezo(IdEmpresa, IdUsuarios,
                                                                                              IdRede, IdBandeira, IdCliente, IdCargo,
                                                                                              DataInicio, DataTermino);
                // Success only copies Data, as in the plain access report.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Copies the failure message without change.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Same exception text as SelectAcessosSydezo, so the two access reports cannot be
                // told apart by message.
                retorno.Mensagem = "Erro ao retornar Relatório de acessos";
            }

            // The wrapper is returned whatever happened above.
            return retorno;
        }
        #endregion

        #region Resultados

        /// <summary>
        /// Results report filtered by one banner id and four role flags; the flags are forwarded in
        /// the order Promotor, Vendedor, Gerente, Diretor, which must match the business signature
        /// because all four are bool and a swap would still compile.
        /// </summary>
        public Retorno<DataSet> SelectResultadoSydezo(int IdEmpresa, int IdBandeira, bool Promotor, bool Vendedor, bool Gerente, bool Diretor, int[] IdCliente, int[] IdUsuarios)
        {
            // The DataSet comes straight from the business results query.
            Retorno<DataSet> retorno = new Retorno<DataSet>();


            try
            {

                // IdBandeira is a single int here rather than an array, so one banner is chosen
                // per call. IdCliente and IdUsuarios come after the four bool flags, in that
                // order.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectResultadoSydezo(IdEmpresa, IdBandeira, Promotor, Vendedor,
                                                                                                Gerente, Diretor, IdCliente, IdUsuarios);
                // A true Sucesso means the DataSet is handed on as received.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // The failure message comes from the business layer.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // This text reads as the access report's message even though this is the results
                // query, so callers cannot rely on it to identify the report.
                retorno.Mensagem = "Erro ao retornar Relatório de acessos";
            }

            // One return for all paths.
            return retorno;
        }

        /// <summary>
        /// Lists the banners that have campaigns for a company, for use as filter options.
        /// </summary>
        public Retorno<List<BandeiraDTO>> SelectBandeirasCampanhas(int IdEmpresa)
        {
            // List wrapper for banner DTOs used to fill filter options.
            Retorno<List<BandeiraDTO>> retorno = new Retorno<List<BandeiraDTO>>();


            try
            {

                // The company id is the only input, so at this layer every caller in the same
                // company gets the same request.
                Retorno<List<BandeiraDTO>> retornoBusiness = new RelatorioBusiness().SelectBandeirasCampanhas(IdEmpresa);
                // An empty list with Sucesso true passes through as success, which a caller would
                // show as no options.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Failure message forwarded unchanged.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Exception text specific to the banner list.
                retorno.Mensagem = "Erro ao retornar as bandeiras";
            }

            // The banner list or the failure state goes back to the caller.
            return retorno;
        }
        #endregion

        #endregion

        #region Cestos

        /// <summary>
        /// Analytic basket count report, with the full hierarchy filter set including IdCargo.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoContagemCestos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo,
                                                                  DateTime DataInicio, DateTime DataTermino)
        {
            // Fresh wrapper per call, like every other method here.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Thirteen arguments in the same order as the stock and checkout reports, IdCargo
                // included, so the same filter set drives this basket count.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoContagemCestos(IdEmpresa,
                                                                                                                   IdUsuario, IdDiretoria, IdRegional,
                                                                                                                   IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                                                                                                   IdSupervisor, IdPromotor, IdCargo,
                                                                                                                   DataInicio, DataTermino);
                // Data is copied only on business success.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // The business message is forwarded on failure.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Exception text specific to the basket report.
                retorno.Mensagem = "Erro ao retornar Relatório cestos";
            }

            // The wrapper always returns, never throws.
            return retorno;
        }

        #endregion

        #region Facilities

        #region Calendario

        /// <summary>
        /// Facilities task schedule for one banner starting at DataInicio; there is no end date, so
        /// the covered span is set by the business layer.
        /// </summary>
        public Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefas(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            // The DTO list is shared by all three schedule methods, so one client model can read
            // any of them.
            Retorno<List<FalitiesTarefasDashDTO>> retorno = new Retorno<List<FalitiesTarefasDashDTO>>();

            try
            {
                // DataInicio is the only date passed, so how far the schedule extends from it is
                // decided below this layer.
                Retorno<List<FalitiesTarefasDashDTO>> retornoBusiness = new RelatorioBusiness().SelectRespostaFacilitiesCronogramaTarefas(IdEmpresa,
                                                                                                                                          IdBandeira, 
                                                                                                                                          DataInicio);
                // A successful list is handed on without change.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Business failure message copied to the caller.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // All three schedule methods use this short text, so a caught exception cannot be
                // traced to one of them by message.
                retorno.Mensagem = "Erro ao retornar";
            }

            // Single return shared by every outcome.
            return retorno;
        }

        /// <summary>
        /// Same arguments as SelectRespostaFacilitiesCronogramaTarefas but a different business
        /// query; the arguments alone do not tell the two apart.
        /// </summary>
        public Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefasPorPeriodo(int IdEmpresa,int IdBandeira,DateTime DataInicio)
        {
            // Same list type as the other schedule methods.
            Retorno<List<FalitiesTarefasDashDTO>> retorno = new Retorno<List<FalitiesTarefasDashDTO>>();

            try
            {
                // Identical arguments to SelectRespostaFacilitiesCronogramaTarefas. Only the
                // business method reached differs, so choosing between them is up to the caller.
                Retorno<List<FalitiesTarefasDashDTO>> retornoBusiness = new RelatorioBusiness().SelectRespostaFacilitiesCronogramaTarefasPorPeriodo(IdEmpresa,
                                                                                                                                          IdBandeira,
                                                                                                                                          DataInicio);

                // Success passes the list through.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // On failure the business message reaches the caller.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Same text as the other schedule methods.
                retorno.Mensagem = "Erro ao retornar";
            }

            // The wrapper is returned on every path.
            return retorno;
        }

        /// <summary>
        /// General facilities tasks, again with only company, banner and start date.
        /// </summary>
        public Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefasGerais(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            // List wrapper again shared with the other schedule methods.
            Retorno<List<FalitiesTarefasDashDTO>> retorno = new Retorno<List<FalitiesTarefasDashDTO>>();

            try
            {
                // Same three arguments as the other schedule calls, written on one line here.
                Retorno<List<FalitiesTarefasDashDTO>> retornoBusiness = new RelatorioBusiness().SelectRespostaFacilitiesCronogramaTarefasGerais(IdEmpresa, IdBandeira, DataInicio);

                // The branch logic does not differ from the sibling schedule methods.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Failure details forwarded.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Same short exception text as the sibling schedule methods.
                retorno.Mensagem = "Erro ao retornar";
            }

            // One return point.
            return retorno;
        }
        #endregion 

        #region Analitico

        /// <summary>
        /// Analytic schedule report. Note the argument order here puts IdPromotor before
        /// IdUsuarios, IdCargo and IdCliente, which differs from the hierarchy reports above.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                  int[] IdUsuarios, int[] IdCargo, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // The DataSet holds the analytic schedule rows built by the business layer.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Eleven arguments. Six int[] filters run IdDiretoria, IdRegional, IdFilial,
                // IdPromotor, IdUsuarios, IdCargo and IdCliente around the ids, and since all
                // share one type, this order must match the business signature exactly.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioCronogramaAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,IdFilial,
                                                                                                              IdPromotor, IdUsuarios, IdCargo,  IdCliente,
                                                                                                              DataInicio, DataTermino);
                // Data is copied on success only.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Business failure message forwarded.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Exception text specific to the schedule report.
                retorno.Mensagem = "erro ao retornar relatório de cronograma!";
            }

            // The caller gets the wrapper on every path.
            return retorno;
        }

        /// <summary>
        /// Analytic safety equipment report; same filters as the schedule report but without
        /// IdCargo.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioEPIAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                  int[] IdUsuarios,  int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // The DataSet for the safety equipment report comes straight from the business layer.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Ten arguments. IdCliente follows IdUsuarios directly because IdCargo is absent,
                // so code copied from the schedule report needs that slot removed.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioEPIAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                                              IdPromotor, IdUsuarios,IdCliente,
                                                                                                              DataInicio, DataTermino);
                // Success copies Data, as everywhere else here.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Failure message copied as is.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // The PDF DTO variant below uses the same text.
                retorno.Mensagem = "erro ao retornar relatório de EPI!";
            }

            // Single return for all outcomes.
            return retorno;
        }


        /// <summary>
        /// Safety equipment data shaped for PDF output as typed DTOs, taking the same filters as
        /// SelectRelatorioEPIAnalitico.
        /// </summary>
        public Retorno<List<RelatorioEpiPdfDTO>> SelectRelatorioEpiPdf(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                                  int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // Typed DTO list wrapper for the PDF variant.
            Retorno<List<RelatorioEpiPdfDTO>> retorno = new Retorno<List<RelatorioEpiPdfDTO>>();

            try
            {
                // Unlike the other report calls, this one also passes
                // caminhoInsertImagemFuncionalidadeIndicador, a class member rather than a request
                // parameter, so the PDF rows can carry image paths without the client supplying
                // them.
                Retorno<List<RelatorioEpiPdfDTO>> retornoBusiness = new RelatorioBusiness().SelectRelatorioEpiPdf(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                                              IdPromotor, IdUsuarios, IdCliente,
                                                                                                              DataInicio, DataTermino, caminhoInsertImagemFuncionalidadeIndicador);

                // Success hands the DTO list on unchanged, image paths included as the business
                // layer set them.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Business failure reason forwarded.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Same text as SelectRelatorioEPIAnalitico, so the PDF and table forms fail with
                // the same message.
                retorno.Mensagem = "erro ao retornar relatório de EPI!";
            }

            // The wrapper is returned on every path.
            return retorno;
        }

        /// <summary>
        /// Photo book for schedule tasks, returned as DTOs; the image path is supplied from the
        /// class so clients only send filters.
        /// </summary>
        public Retorno<List<BookFotosGenericoDTO>> SelectBookImagensCronograma(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios,int[] IdCargo, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // List wrapper of photo book DTOs.
            Retorno<List<BookFotosGenericoDTO>> retorno = new Retorno<List<BookFotosGenericoDTO>>();

            try
            {
                // The image path member goes between IdCliente and DataInicio here, not at the end
                // as in SelectRelatorioEpiPdf; the business signature fixes this order, so keep
                // the positions aligned when editing either side.
                Retorno<List<BookFotosGenericoDTO>> retornoBusiness = new RelatorioBusiness().SelectBookImagensCronograma(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                                              IdPromotor, IdUsuarios, IdCargo, IdCliente, caminhoSelectImagemFuncionalidadeIndicador,
                                                                                                              DataInicio, DataTermino);

                // This branch uses braces, unlike the others, but the logic is the same.
                if (retornoBusiness.Sucesso)
                {
                    // The photo book list passes through as the business layer built it.
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Failure message forwarded unchanged.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Exception text specific to the photo book.
                retorno.Mensagem = "erro ao retornar Imagens!";
            }

            // The wrapper always returns.
            return retorno;
        }

        #endregion 

        #endregion

        #region Treinamento LMS

        /// <summary>
        /// Course progress report for training, filtered by hierarchy, users and dates.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioProgressoCurso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // The DataSet for course progress comes from the business layer.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Eight arguments: company, user, four int[] filters and two dates. No role or
                // client filters apply to this report.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioProgressoCurso(IdEmpresa,
                                                                                                          IdUsuario, IdDiretoria, IdRegional,
                                                                                                          IdFilial, IdUsuarios,
                                                                                                          DataInicio, DataTermino);
                // Success copies Data only.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Business failure message forwarded.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Shared with the PDF course progress method below.
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            // One return point.
            return retorno;
        }

        /// <summary>
        /// PDF form of the course progress report as typed DTOs, with the same arguments as
        /// SelectRelatorioProgressoCurso.
        /// </summary>
        public Retorno<List<RelatorioProgressoCursoPDFDTO>> SelectRelatorioProgressoCursoPDF(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, 
                                                                                             int[] IdFilial, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // Typed list wrapper for the PDF course progress rows.
            Retorno<List<RelatorioProgressoCursoPDFDTO>> retorno = new Retorno<List<RelatorioProgressoCursoPDFDTO>>();

            try
            {
                // Same eight arguments in the same order as SelectRelatorioProgressoCurso, so both
                // forms filter the same way at this layer.
                Retorno<List<RelatorioProgressoCursoPDFDTO>> retornoBusiness = new RelatorioBusiness().SelectRelatorioProgressoCursoPDF(IdEmpresa,
                                                                                                          IdUsuario, IdDiretoria, IdRegional,
                                                                                                          IdFilial, IdUsuarios,
                                                                                                          DataInicio, DataTermino);
                // The DTO list passes through on success.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Business failure message copied.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Same text as the table form of the course progress report.
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            // Wrapper returned on every path.
            return retorno;
        }

        #endregion

        #region Nortalor

        /// <summary>
        /// Analytic service report filtered by hierarchy, role, user, banner, network and client
        /// ids. Several int[] parameters sit next to each other, so a swapped argument still
        /// compiles; keep the order identical to the business call.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAtendimentoNortalor(int IdEmpresa,
                                                                          int IdUsuario,
                                                                          int[] IdDiretoria,
                                                                          int[] IdRegional,
                                                                          int[] IdFilial,
                                                                          int[] IdCargo,
                                                                          int[] IdUsuarios,
                                                                          int[] IdBandeira,
                                                                          int[] IdRede,
                                                                          int[] IdCliente,
                                                                          DateTime DataInicio,
                                                                          DateTime DataTermino)
        {
            // The DataSet for the service report comes from the business layer.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Arguments go through one to one in declaration order.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoAtendimentoNortalor(IdEmpresa,
                                                                          IdUsuario,
                                                                          IdDiretoria,
                                                                          IdRegional,
                                                                          IdFilial,
                                                                          IdCargo,
                                                                          IdUsuarios,
                                                                          IdBandeira,
                                                                          IdRede,
                                                                          IdCliente,
                                                                          DataInicio,
                                                                          DataTermino);
                // Data is copied only when the business flag is true.
                if (retornoBusiness.Sucesso)
                    retorno.Data = retornoBusiness.Data;
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    // Business failure message forwarded unchanged.
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // This fixed text is the same one the training reports above use, so a caller
                // cannot tell from it that this service report threw.
                retorno.Mensagem = "erro ao retornar relatório de treinamento!";
            }

            // The wrapper goes back on every path, as with every other method in this class.
            return retorno;
        }

        #endregion

    }
}
