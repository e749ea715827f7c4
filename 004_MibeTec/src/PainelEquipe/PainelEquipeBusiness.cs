/*
 * Serves team-panel queries by handing each request to one PainelEquipeRepositorio and wrapping
 * the result in a Retorno envelope. Every public method follows the same path: build an empty
 * Retorno, then assign the repository result to Data inside a try. On an exception it records a
 * user id, the stack trace and the message through a new ErroBusiness, then sets Sucesso to false
 * and a fixed Mensagem. Failures of the repository call, and of the mapping step in the two
 * methods that use Mapper.DynamicMap, are caught here, so callers have to read Sucesso. The only
 * shared state is the repository created by the constructor, and no method needs to be called
 * before another.
 */
using System;
using System.Collections.Generic;
using QualeMex.PainelEquipe;
using BelreVik.PainelEquipe;
using ZenraVel.Retornos;
using QualeMex.Base;
using System.Data;
using AutoMapper;
using MibeTec.Erros;

namespace MibeTec.PainelEquipe
{
    /// <summary>
    /// The generic argument is fixed to BaseDTO, yet the methods below return their own DTO lists
    /// or DataSets inside Retorno rather than BaseDTO.
    /// </summary>
    public class PainelEquipeBusiness : MibeTec.Base.BaseBusiness<BaseDTO>
    {
        #region Propriedades e Construtores

        /// <summary>
        /// One repository instance is shared by every method of this object. Being readonly and set
        /// only in the constructor, it cannot be replaced between calls.
        /// </summary>
        private readonly PainelEquipeRepositorio _painelEquipeRepositorio;

        public PainelEquipeBusiness()
        {
            // The repository is created eagerly, so building the business object also builds the
            // repository, and a failure there surfaces from this constructor, outside every
            // method's try block.
            _painelEquipeRepositorio = new PainelEquipeRepositorio();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// This app variant takes company first, then user. Data arrives as a string and is
        /// forwarded without parsing, so its format is whatever the repository expects and nothing
        /// is validated here.
        /// </summary>
        public Retorno<List<PainelEquipeAppDTO>> SelectPainelEquipeApp(int idEmpresa, int idUsuario, string Data)
        {
            Retorno<List<PainelEquipeAppDTO>> retorno = new Retorno<List<PainelEquipeAppDTO>>();

            try
            {
                // The company-then-user order must match the repository signature. Both are int,
                // so swapping them would still compile and query a different scope.
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeApp((int)idEmpresa, (int)idUsuario, Data);
            }
            catch (Exception ex)
            {
                // A fresh ErroBusiness is built for each failure, and the error is recorded
                // against idUsuario, the same id the query ran for.
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                // Data is not assigned on this path, so callers must treat Sucesso false with this
                // message as the result and not read Data as valid rows.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            // This is the only exit, reached on both success and failure, so a caller always gets
            // a Retorno back from the repository step.
            return retorno;
        }

        /// <summary>
        /// In this paged app query RegistroInicio and RegistroFim are forwarded untouched, with no
        /// check that start is at most end. For example, pages 1 to 20 and 21 to 40 are two
        /// separate repository calls, each with its own error handling.
        /// </summary>
        public Retorno<List<PainelEquipeAppDTO>> SelectPainelEquipePrincipalAppDemanda(int idEmpresa, int idUsuario, string Data, int RegistroInicio, int RegistroFim, int IdFilial, int FlagCheckin)
        {
            Retorno<List<PainelEquipeAppDTO>> retorno = new Retorno<List<PainelEquipeAppDTO>>();

            try
            {
                // IdFilial and FlagCheckin pass through as plain ints after the paging bounds, in
                // the order the repository declares them.
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipePrincipalAppDemanda((int)idEmpresa, (int)idUsuario, Data, RegistroInicio, RegistroFim, IdFilial, FlagCheckin);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This search variant passes CampoBusca as given, so null or empty text reaches the
        /// repository and its handling decides the rows. It takes no paging bounds.
        /// </summary>
        public Retorno<List<PainelEquipeAppDTO>> SelectPainelEquipePrincipalAppDemandaBusca(int idEmpresa, int idUsuario, string Data, string CampoBusca, int IdFilial)
        {
            Retorno<List<PainelEquipeAppDTO>> retorno = new Retorno<List<PainelEquipeAppDTO>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipePrincipalAppDemandaBusca((int)idEmpresa, (int)idUsuario, Data, CampoBusca, IdFilial);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// The order flips here to user, then company, unlike the App methods above. The row window
        /// RowsInicio and RowsFinal is forwarded as given, and Data is a DateTime rather than a
        /// string.
        /// </summary>
        public Retorno<List<PainelEquipeUsuariosDemandaDTO>> SelectPainelEquipeUsuarioDemanda(int idUsuario, int idEmpresa, DateTime Data, int RowsInicio, int RowsFinal)
        {
            Retorno<List<PainelEquipeUsuariosDemandaDTO>> retorno = new Retorno<List<PainelEquipeUsuariosDemandaDTO>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeUsuarioDemanda((int)idUsuario, (int)idEmpresa, Data, RowsInicio, RowsFinal);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                // This message differs from the other methods, so a failed user-demand load can be
                // told apart from a failed panel load by its text.
                retorno.Mensagem = "Ocorreu um erro ao carregar o usuários demandas!";
            }

            return retorno;
        }

        /// <summary>
        /// The arrays for directorate, regional, branch, related user and position are passed to
        /// the repository unchanged. Null or empty arrays are not normalised here, so their meaning
        /// is set by the repository.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipe(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipe((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This takes the same filters as SelectPainelEquipe plus the RegistroInicio and
        /// RegistroFim window, placed after Data in both this signature and the repository call.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipeDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeDemanda((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data, RegistroInicio, RegistroFim);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This returns PainelEquipeTotaisDTO rather than PainelEquipeDTO. Its filters, and their
        /// order, are the same as SelectPainelEquipe.
        /// </summary>
        public Retorno<List<PainelEquipeTotaisDTO>> SelectPainelEquipeTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeTotaisDTO>> retorno = new Retorno<List<PainelEquipeTotaisDTO>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeTotais((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This is the first of the wrappers that return the repository's DataSet as is. They add
        /// IdTipoCargo between company and the filter arrays, and the tables and columns inside are
        /// defined by the repository, not checked here.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeUsuarios(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Unlike the list methods, these DataSet wrappers pass user and company straight
                // through without the int casts, in user-then-company order.
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeUsuarios(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                // The error is logged with the capitalised IdUsuario parameter, the same value
                // passed to the query.
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// The signature and handling are identical to SelectPainelEquipeUsuarios and only the
        /// repository method differs. A change to the shared parameter list has to be repeated in
        /// each of these DataSet wrappers and in the repository.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeUsuariosEmRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeUsuariosEmRota(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This follows the same shape as the other DataSet wrappers and returns its own DataSet,
        /// so it succeeds or fails independently of the others.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeUsuariosAfastados(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeUsuariosAfastados(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Pending and completed check-ins come from two separate repository calls. A caller
        /// needing both makes two round trips, and each carries its own Sucesso.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeCheckInPendente(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeCheckInPendente(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This is the completed check-in counterpart of the pending method above, with the same
        /// nine parameters in the same order.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeCheckInRealizado(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeCheckInRealizado(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Four visit wrappers (completed, scheduled, cancelled, justified) share this signature.
        /// Each returns its own DataSet, so one failing leaves the others unaffected.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeVisitasRealizadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeVisitasRealizadas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        public Retorno<DataSet> SelectPainelEquipeVisitasAgendadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeVisitasAgendadas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// For cancelled visits the filters, IdTipoCargo and single Data are forwarded exactly as
        /// in the other visit wrappers.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeVisitasCanceladas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeVisitasCanceladas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        public Retorno<DataSet> SelectPainelEquipeVisitasJustificadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeVisitasJustificadas(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This is the last DataSet wrapper taking IdTipoCargo, and it uses the same generic panel
        /// error message as the visit lists.
        /// </summary>
        public Retorno<DataSet> SelectPainelEquipeForaRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeForaRota(IdUsuario, IdEmpresa, IdTipoCargo, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Unlike the plain totals method, this returns PainelEquipeDTO and sends the repository
        /// list through Mapper.DynamicMap before assigning it.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipeTotaisSelsara(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();

            try
            {
                List<PainelEquipeDTO> painelEquipeList = _painelEquipeRepositorio.SelectPainelEquipeTotaisSelsara((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);

                // This static AutoMapper call maps to the same list type it receives. Because it
                // sits inside the try, a mapping exception is logged and reported like a query
                // failure, and Data stays unassigned.
                retorno.Data = Mapper.DynamicMap<List<PainelEquipeDTO>>(painelEquipeList);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// Data is a string here, as in the App methods, and is forwarded unparsed before the same
        /// DynamicMap step as the Selsara totals.
        /// </summary>
        public Retorno<List<PainelEquipeDTO>> SelectPainelEquipeDetalhe(int idUsuario, int idEmpresa, string Data)
        {
            Retorno<List<PainelEquipeDTO>> retorno = new Retorno<List<PainelEquipeDTO>>();

            try
            {
                // Only user, company and the raw string Data are forwarded, so the caller cannot
                // narrow this detail by directorate, regional, branch or position.
                List<PainelEquipeDTO> painelEquipeList = _painelEquipeRepositorio.SelectPainelEquipeDetalhe((int)idUsuario, (int)idEmpresa, Data);

                // The repository list reaches Data only through this mapping step, as in
                // SelectPainelEquipeTotaisSelsara.
                retorno.Data = Mapper.DynamicMap<List<PainelEquipeDTO>>(painelEquipeList);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This effectiveness query takes a date range instead of a single date. DataInicio and
        /// DataTermino are forwarded in that order with no check that start precedes end, so a
        /// reversed range reaches the repository as given.
        /// </summary>
        public Retorno<DataSet> SelectPainelEfetividade(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEfetividade((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// There are two user ids here: idUsuario selects whose timeline is read, while
        /// idUsuarioLogado is used only for error logging and never reaches the repository.
        /// </summary>
        public Retorno<List<QualeMex.PainelEfetividade.RetornoLinhaTempoUsuario>> SelectLinhaTempoUsuario(int idUsuarioLogado, int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<QualeMex.PainelEfetividade.RetornoLinhaTempoUsuario>> retorno = new Retorno<List<QualeMex.PainelEfetividade.RetornoLinhaTempoUsuario>>();

            try
            {
                // The repository gets target user then company, while this method lists company
                // before the target user. Both are int, so keep each order in mind when editing.
                retorno.Data = _painelEquipeRepositorio.SelectLinhaTempoUsuario(idUsuario, idEmpresa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                // The logged-in id is used here, so a failure is recorded against the caller
                // rather than the user whose timeline was requested.
                businessErro.IncluirErro(idUsuarioLogado, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This order variant of SelectPainelEfetividade takes the same filters and date range and
        /// returns a DataSet.
        /// </summary>
        public Retorno<DataSet> SelectPainelEfetividadePedido(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEfetividadePedido((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This order counterpart of SelectLinhaTempoUsuario keeps the same split: idUsuarioLogado
        /// for logging only, idUsuario for the query.
        /// </summary>
        public Retorno<List<QualeMex.PainelEfetividade.RetornoLinhaTempoUsuario>> SelectLinhaTempoUsuarioPedido(int idUsuarioLogado, int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<QualeMex.PainelEfetividade.RetornoLinhaTempoUsuario>> retorno = new Retorno<List<QualeMex.PainelEfetividade.RetornoLinhaTempoUsuario>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectLinhaTempoUsuarioPedido(idUsuario, idEmpresa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                // As in SelectLinhaTempoUsuario, the error belongs to the caller's id, not the
                // target user's.
                businessErro.IncluirErro(idUsuarioLogado, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// These schedule totals use the same filters as SelectPainelEquipeTotais and the same
        /// PainelEquipeTotaisDTO result type.
        /// </summary>
        public Retorno<List<PainelEquipeTotaisDTO>> SelectPainelEquipeCronogramaPrincipalTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            Retorno<List<PainelEquipeTotaisDTO>> retorno = new Retorno<List<PainelEquipeTotaisDTO>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeCronogramaPrincipalTotais((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        /// <summary>
        /// This paged schedule list returns PainelEquipeCronogramaDTO. RegistroInicio and
        /// RegistroFim follow Data, as in SelectPainelEquipeDemanda, and are not checked here.
        /// </summary>
        public Retorno<List<PainelEquipeCronogramaDTO>> SelectPainelEquipeCronogramaPrincipalDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim)
        {
            Retorno<List<PainelEquipeCronogramaDTO>> retorno = new Retorno<List<PainelEquipeCronogramaDTO>>();

            try
            {
                retorno.Data = _painelEquipeRepositorio.SelectPainelEquipeCronogramaPrincipalDemanda((int)idUsuario, (int)idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, Data, RegistroInicio, RegistroFim);
            }
            catch (Exception ex)
            {
                var businessErro = new ErroBusiness();
                businessErro.IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                // This schedule method uses the generic panel message, so its failure cannot be
                // told apart from other panel loads by text alone.
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel da sua equipe!";
            }

            return retorno;
        }

        #endregion

    }
}
