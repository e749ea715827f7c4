/*
 * Exposes the panel and report queries of IServiceWebPainel as thin wrappers over three business
 * classes: RelatorioBusiness for the indicator and time-clock panels, PainelEquipeBusiness for the
 * team, effectiveness and timeline panels, and PainelVendaBusiness for the sales hierarchies.
 * Every method builds a fresh Retorno, creates a new business object, forwards its arguments
 * unchanged and maps the result back: Data on success, Sucesso and Mensagem on failure. Any
 * exception is caught and turned into Sucesso false with a fixed Portuguese message, so callers
 * never receive the exception itself. The only shared state is two image paths read once in the
 * constructor and handed to the time-clock and indicator queries.
 */
using MibeTec.PainelEquipe;
using MibeTec.PainelVenda;
using MibeTec.Relatorios;
using QualeMex.Painel;
using QualeMex.PainelEquipe;
using QualeMex.PainelEfetividade;
using QualeMex.PainelVenda;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.ServiceModel;

namespace BririRex.Web.Relatorio
{
    /// <summary>
    /// Holds no per-request state; each method works only with its arguments and the two path
    /// fields, and creates its own business object, so calls do not depend on one another or on the
    /// order they are made in.
    /// </summary>
    public class ServiceWebPainel : IServiceWebPainel
    {
        /// <summary>
        /// Base path from the UrlSelectImagemCliente setting; only SelectPainelPontoMapa passes it
        /// on, and nothing in this class changes it after the constructor.
        /// </summary>
        string caminhoImagem;
        /// <summary>
        /// Base path from the UrlSelectImagemPerfil setting; forwarded untouched to SelectPainel,
        /// SelectPainelPonto and SelectPainelPontoMapa, and never changed after construction.
        /// </summary>
        string caminhoPerfil;
        /// <summary>
        /// Reads both settings once per instance and outside any try block, so a configuration
        /// error here is not turned into a Retorno like the method failures below. AppSettings
        /// gives null for a missing key, and that null is stored and later forwarded with no check.
        /// </summary>
        public ServiceWebPainel()
        {
            caminhoImagem = ConfigurationManager.AppSettings["UrlSelectImagemCliente"];
            caminhoPerfil = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
        }
        /// <summary>
        /// Loads the indicator panel for one company and user, filtered by the eight hierarchy
        /// arrays and the DataInicio to DataTermino range. Everything goes to
        /// RelatorioBusiness.SelectPainel in the same order, with caminhoPerfil appended last; null
        /// or empty arrays and an end date before the start are not checked here, so their effect
        /// is decided by the business layer.
        /// </summary>
        public Retorno<PainelDTO> SelectPainel(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // Starts empty and only the fields copied below are set, so on success Sucesso keeps
            // whatever a new Retorno holds by default and any Mensagem from the business result is
            // not passed on.
            Retorno<PainelDTO> retorno = new Retorno<PainelDTO>();
            try
            {

                // A new RelatorioBusiness per call means no state carries over between requests;
                // if its constructor or the query throws, or res comes back null so that reading
                // res.Sucesso throws, control goes to the catch below.
                Retorno<PainelDTO> res = new RelatorioBusiness().SelectPainel(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino, caminhoPerfil);

                // On success only Data is copied; on failure Data is left unset and the business
                // layer's own flag and message reach the caller instead.
                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                // Every exception type lands here and its details are discarded, so the caller
                // sees only this fixed text and cannot tell a crash from any other error except by
                // the wording.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Painel Indicadores!";
            }
            return retorno;
        }

        /// <summary>
        /// Queries the time-clock panel by sector for a set of users and customers on one reference
        /// date; unlike the other RelatorioBusiness wrappers it passes no image path. The DTO type
        /// is written with its full namespace because QualeMex.Relatorios is not among the using
        /// directives.
        /// </summary>
        public Retorno<List<QualeMex.Relatorios.PainelPontoSetorDTO>> SelectPainelPontoSetor(int IdEmpresa, int[] IdUsuario, int[] IdCliente, DateTime DataReferencia)
        {
            Retorno<List<QualeMex.Relatorios.PainelPontoSetorDTO>> retorno = new Retorno<List<QualeMex.Relatorios.PainelPontoSetorDTO>>();
            try
            {

                // IdUsuario here is an array and goes through as given, unlike the single
                // IdUsuario of SelectPainel; a null or empty array is not replaced.
                Retorno<List<QualeMex.Relatorios.PainelPontoSetorDTO>> res = new RelatorioBusiness().SelectPainelPontoSetor(IdEmpresa, IdUsuario, IdCliente, DataReferencia);
                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // This catch text speaks of reports in general rather than of this panel.
                retorno.Mensagem = "erro ao retornar de relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the team panel list for user idUsuario in company idEmpresa for one date,
        /// filtered by the hierarchy, related-user and role arrays. idUsuario comes before
        /// idEmpresa here, the reverse of SelectPainel, and that order must be kept when
        /// forwarding, since two swapped ints would still compile.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipe(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();
            try
            {

                // Arguments pass straight through; Data keeps its time of day, so any trimming to
                // a calendar day happens in PainelEquipeBusiness, if at all.
                Retorno<List<PainelEquipeDTO>> res = new PainelEquipeBusiness().SelectPainelEquipe(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // This text is shared by most PainelEquipeBusiness wrappers, so the message alone
                // does not show which team query failed.
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Paged form of SelectPainelEquipe: the same filters plus RegistroInicio and RegistroFim.
        /// The bounds are forwarded with no range check, so negative values or a start past the end
        /// reach the business layer unchanged, and whether they are inclusive is decided there.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipeDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();
            try
            {

                // Paging through results means repeating this call with the same filters and
                // moving only the two bounds, since no cursor or position is kept in this class
                // between calls.
                Retorno<List<PainelEquipeDTO>> res = new PainelEquipeBusiness().SelectPainelEquipeDemanda(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data, RegistroInicio, RegistroFim);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters as SelectPainelEquipe but yields PainelEquipeTotaisDTO rows, a different
        /// type from the per-member list; the two calls are independent, so a caller wanting both
        /// list and totals makes two requests with matching arguments.
        /// </summary>
        public Retorno<List<PainelEquipeTotaisDTO>> SelectPainelEquipeTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeTotaisDTO>> retorno = new Retorno<List<PainelEquipeTotaisDTO>>();
            try
            {

                Retorno<List<PainelEquipeTotaisDTO>> res = new PainelEquipeBusiness().SelectPainelEquipeTotais(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// First of nine DataSet queries that share one parameter list, adding the single
        /// IdTipoCargo to the hierarchy, user and role arrays; each differs only in the
        /// PainelEquipeBusiness method it calls. The DataSet is handed back as returned, with no
        /// table or column checks here.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeUsuarios(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // IdTipoCargo is a single int while IdCargo is an array; both are forwarded, in
                // this order, directly after the company id.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeUsuarios(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Calls the Afastados variant with the identical argument list; keeping the order
        /// IdUsuario, IdEmpresa, IdTipoCargo and then the arrays matters because swapped ints or
        /// swapped arrays would compile and silently filter on the wrong values.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeUsuariosAfastados(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // A null array among the filters is forwarded as null, the same as in the other
                // DataSet wrappers.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeUsuariosAfastados(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Same shape as the other DataSet team queries; because each wrapper repeats the parameter
        /// list, a change to the filters has to be made in every one of them and in
        /// IServiceWebPainel.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeUsuariosEmRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // Calls the EmRota variant; the result goes back only when res.Sucesso is true.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeUsuariosEmRota(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Forwards to the pending check-in query. A business failure returns its own Mensagem,
        /// while an exception yields the generic team-panel text, so the caller can tell the two
        /// apart only by the message.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeCheckInPendente(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeCheckInPendente(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Counterpart of SelectPainelEquipeCheckInPendente with the same filters; a caller showing
        /// both pending and completed check-ins makes two separate requests with the same
        /// arguments.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeCheckInRealizado(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // Only the business method name differs from the pending query; the argument order
                // is identical.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeCheckInRealizado(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Completed-visits query with the shared DataSet parameter list; Data is one DateTime, so
        /// the day covered depends on how the business layer reads it.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeVisitasRealizadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // On failure Data is not copied, so the caller finds no DataSet and must check
                // Sucesso before reading Data.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeVisitasRealizadas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Scheduled-visits query with the same filters as the other visit wrappers; nothing here
        /// combines or compares its result with theirs.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeVisitasAgendadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // Arguments are forwarded in declaration order to the Agendadas business method.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeVisitasAgendadas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Cancelled-visits query; same parameters, same handling of success, failure and
        /// exceptions as its neighbours.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeVisitasCanceladas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // The business result decides success; this wrapper adds no condition of its own,
                // such as an empty DataSet counting as failure.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeVisitasCanceladas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Justified-visits query with the shared DataSet parameter list and the shared team-panel
        /// error text.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeVisitasJustificadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // Forwarded unchanged to the Justificadas business method.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeVisitasJustificadas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Last of the nine DataSet team queries, calling the ForaRota variant with the same
        /// arguments as SelectPainelEquipeUsuariosEmRota.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeForaRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // Even when the business layer reports failure, no exception is raised here; the
                // failure is carried only in the copied Sucesso and Mensagem.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEquipeForaRota(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Despite its name it returns a PainelEquipeDTO list, not PainelEquipeTotaisDTO as
        /// SelectPainelEquipeTotais does; its parameters match SelectPainelEquipe exactly.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipeTotaisSelsara(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();
            try
            {

                Retorno<List<PainelEquipeDTO>> res = new PainelEquipeBusiness().SelectPainelEquipeTotaisSelsara(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Paged user list for one user and company on a date; it takes no hierarchy filters, only
        /// RowsInicio and RowsFinal, which go through unchecked. Its catch text names the user list
        /// rather than the team panel.
        /// </summary>
        public Retorno<List<PainelEquipeUsuariosDemandaDTO>> SelectPainelEquipeUsuarioDemanda(int idUsuario, int idEmpresa , DateTime Data, int RowsInicio, int RowsFinal)
        {
            Retorno<List<PainelEquipeUsuariosDemandaDTO>> retorno = new Retorno<List<PainelEquipeUsuariosDemandaDTO>>();
            try
            {

                // The company id follows the user id here, as in the other PainelEquipeBusiness
                // wrappers.
                Retorno<List<PainelEquipeUsuariosDemandaDTO>> res = new PainelEquipeBusiness().SelectPainelEquipeUsuarioDemanda(idUsuario, idEmpresa, Data, RowsInicio, RowsFinal);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar usuários demanda!";
            }

            return retorno;
        }
        /// <summary>
        /// The only wrapper whose date is a string; it is forwarded unparsed, so its format must be
        /// what PainelEquipeBusiness expects. A malformed or null value reaches the caller either
        /// as the business message or, if it throws, as the generic text below.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipeDetalhe(int idUsuario, int idEmpresa, string Data)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();
            try
            {

                Retorno<List<PainelEquipeDTO>> res = new PainelEquipeBusiness().SelectPainelEquipeDetalhe(idUsuario, idEmpresa, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Time-clock panel for a set of users and roles on one date. caminhoPerfil is passed
        /// before Data, whereas SelectPainel passes it last; each call follows its own business
        /// signature, so positions must not be copied from one to the other.
        /// </summary>
        public Retorno<List<QualeMex.Relatorios.PainelPontoDTO>> SelectPainelPonto(int IdUsuario, int IdEmpresa, int[] IdUsuarios, int[] IdCargo, DateTime Data)
        {
            Retorno<List<QualeMex.Relatorios.PainelPontoDTO>> retorno = new Retorno<List<QualeMex.Relatorios.PainelPontoDTO>>();
            try
            {
                // A null caminhoPerfil from a missing setting is forwarded as is.
                Retorno<List<QualeMex.Relatorios.PainelPontoDTO>> res = new RelatorioBusiness().SelectPainelPonto(IdUsuario, IdEmpresa, IdUsuarios, IdCargo, caminhoPerfil,Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Map view of the time-clock panel and the only method that uses both paths. caminhoPerfil
        /// and caminhoImagem are both strings, so swapping them would still compile but would hand
        /// the business layer each path in the other's place.
        /// </summary>
        public Retorno<List<QualeMex.Relatorios.PainelPontoMapaDTO>> SelectPainelPontoMapa(int IdUsuario, int IdEmpresa, int[] IdUsuarios, int[] IdCargo, DateTime Data)
        {
            Retorno<List<QualeMex.Relatorios.PainelPontoMapaDTO>> retorno = new Retorno<List<QualeMex.Relatorios.PainelPontoMapaDTO>>();
            try
            {
                Retorno<List<QualeMex.Relatorios.PainelPontoMapaDTO>> res = new RelatorioBusiness().SelectPainelPontoMapa(IdUsuario, IdEmpresa, IdUsuarios, IdCargo, caminhoPerfil, caminhoImagem,Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                // Shares its message with SelectPainelPonto, so the text alone does not show which
                // of the two failed.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Effectiveness panel over a DataInicio to DataTermino range instead of one date; the
        /// range is passed as given, so an end before the start is not rejected here.
        /// </summary>
        public Retorno<DataSet> SelectPainelEfetividade(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // The DataSet comes back only when res.Sucesso is true; otherwise Data stays
                // unset.
                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEfetividade(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Timeline for user idUsuario, with idUsuarioLogado first and idEmpresa between them. All
        /// three are ints, so this order must match the business call exactly or the wrong user or
        /// company is queried without any compile error.
        /// </summary>
        public Retorno<List<RetornoLinhaTempoUsuario>> SelectLinhaTempoUsuario(int idUsuarioLogado, int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoLinhaTempoUsuario>> retorno = new Retorno<List<RetornoLinhaTempoUsuario>>();
            try
            {

                Retorno<List<RetornoLinhaTempoUsuario>> res = new PainelEquipeBusiness().SelectLinhaTempoUsuario(idUsuarioLogado, idEmpresa, idUsuario, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // A caught exception gives this timeline-specific text rather than the team-panel
                // one.
                retorno.Mensagem = "Ocorreu um erro ao carregar linha Tempo Usuario!";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters and date range as SelectPainelEfetividade, forwarded to the Pedido variant
        /// of the business method; the two DataSets are fetched by separate requests.
        /// </summary>
        public Retorno<DataSet> SelectPainelEfetividadePedido(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                Retorno<DataSet> res = new PainelEquipeBusiness().SelectPainelEfetividadePedido(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Parallel to SelectLinhaTempoUsuario with the same arguments and error text, calling the
        /// Pedido variant of the business method.
        /// </summary>
        public Retorno<List<RetornoLinhaTempoUsuario>> SelectLinhaTempoUsuarioPedido(int idUsuarioLogado, int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoLinhaTempoUsuario>> retorno = new Retorno<List<RetornoLinhaTempoUsuario>>();
            try
            {

                // Argument order idUsuarioLogado, idEmpresa, idUsuario is kept as in the
                // non-Pedido timeline.
                Retorno<List<RetornoLinhaTempoUsuario>> res = new PainelEquipeBusiness().SelectLinhaTempoUsuarioPedido(idUsuarioLogado, idEmpresa, idUsuario, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar linha Tempo Usuario!";
            }

            return retorno;
        }

        /// <summary>
        /// Totals for the main schedule, returned as PainelEquipeTotaisDTO like
        /// SelectPainelEquipeTotais and taking the same single-date filters.
        /// </summary>
        public Retorno<List<PainelEquipeTotaisDTO>> SelectPainelEquipeCronogramaPrincipalTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeTotaisDTO>> retorno = new Retorno<List<PainelEquipeTotaisDTO>>();
            try
            {

                Retorno<List<PainelEquipeTotaisDTO>> res = new PainelEquipeBusiness().SelectPainelEquipeCronogramaPrincipalTotais(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Paged schedule rows as PainelEquipeCronogramaDTO; RegistroInicio and RegistroFim follow
        /// Data as in SelectPainelEquipeDemanda and are not validated here.
        /// </summary>
        public Retorno<List<PainelEquipeCronogramaDTO>> SelectPainelEquipeCronogramaPrincipalDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim)
        {
            Retorno<List<PainelEquipeCronogramaDTO>> retorno = new Retorno<List<PainelEquipeCronogramaDTO>>();
            try
            {

                // Paging state is not kept; each page is a fresh call with the same filters and
                // new bounds.
                Retorno<List<PainelEquipeCronogramaDTO>> res = new PainelEquipeBusiness().SelectPainelEquipeCronogramaPrincipalDemanda(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data, RegistroInicio, RegistroFim);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// First of six sales-hierarchy wrappers over PainelVendaBusiness; all return
        /// PainelVendaHierarquiaDTO lists and share one failure text. This one takes the full
        /// filter arrays and a date range.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaVendedor(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();
            try
            {

                // A new PainelVendaBusiness is created for this call alone, as with the other
                // business classes.
                Retorno<List<PainelVendaHierarquiaDTO>> res = new PainelVendaBusiness().SelectHierarquiaVendedor(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar hierarquia!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes one IdSuperior in place of the filter arrays, with the same date range; a zero or
        /// unknown id is forwarded unchecked and its result is left to the business layer.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelVendedorPorSupervisor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();
            try
            {

                Retorno<List<PainelVendaHierarquiaDTO>> res = new PainelVendaBusiness().SelectPainelVendedorPorSupervisor(idUsuario, idEmpresa, IdSuperior, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar hierarquia!";
            }

            return retorno;
        }

        /// <summary>
        /// Customer hierarchy with the same argument list and order as SelectHierarquiaVendedor.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaCliente(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();
            try
            {

                // Only the business method name differs from the seller hierarchy call.
                Retorno<List<PainelVendaHierarquiaDTO>> res = new PainelVendaBusiness().SelectHierarquiaCliente(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar hierarquia!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a single id in the IdSuperior position plus the date range, like
        /// SelectPainelVendedorPorSupervisor, and forwards it unchanged.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelClientePorVendedor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();
            try
            {

                Retorno<List<PainelVendaHierarquiaDTO>> res = new PainelVendaBusiness().SelectPainelClientePorVendedor(idUsuario, idEmpresa, IdSuperior, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar hierarquia!";
            }

            return retorno;
        }

        /// <summary>
        /// Product hierarchy with the full filter arrays and date range, the same shape as the
        /// seller and customer hierarchy wrappers.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaProduto(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();
            try
            {

                Retorno<List<PainelVendaHierarquiaDTO>> res = new PainelVendaBusiness().SelectHierarquiaProduto(idUsuario, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar hierarquia!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a single IdSuperior and the date range, like the other single-id hierarchy
        /// queries, and calls the subcategory product query.
        /// </summary>
        public Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelProdutoPorSubCategoria(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PainelVendaHierarquiaDTO>> retorno = new Retorno<List<PainelVendaHierarquiaDTO>>();
            try
            {

                Retorno<List<PainelVendaHierarquiaDTO>> res = new PainelVendaBusiness().SelectPainelProdutoPorSubCategoria(idUsuario, idEmpresa, IdSuperior, DataInicio, DataTermino);

                if (res.Sucesso)
                {
                    retorno.Data = res.Data;
                }
                else
                {
                    retorno.Sucesso = res.Sucesso;
                    retorno.Mensagem = res.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Same hierarchy text as the other five sales wrappers, so the failing query is
                // not identified by the message.
                retorno.Mensagem = "Ocorreu um erro ao carregar hierarquia!";
            }

            return retorno;
        }
    }
}
