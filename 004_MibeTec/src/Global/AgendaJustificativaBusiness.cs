/*
 * Manages justifications attached to agenda entries: recording them, approving or rejecting them,
 * and listing, exporting or reporting them for review. Every public method wraps its work in a
 * Retorno<T> with Sucesso, Mensagem and Data, and catches all exceptions so callers get a failure
 * message instead. Most catch blocks also record the error through ErroBusiness against the user
 * id passed in. Two private builders feed the repository's Save: InsertEntidade derives the status
 * from a cargo type, while InsertEntidadeAprovacao takes the status from the DTO and stamps the
 * approval time. The save and approval paths first store a JSON snapshot of the DTO through
 * JsonRetornoBusiness and keep its id on the record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using MibeTec.Avaliacoes;
using MibeTec.Base;
using MibeTec.Clientes;
using MibeTec.Erros;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Global;
using ZenraVel.Enums;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Global;

namespace MibeTec.Global
{
    /// <summary>
    /// Business layer over AgendaJustificativaRepositorio that converts between
    /// AgendaJustificativaDTO and the AgendaJustificativa entity.
    /// </summary>
    public class AgendaJustificativaBusiness : BaseBusiness<AgendaJustificativaDTO>
    {
        /// <summary>
        /// Created once per business instance and shared by every method, so all calls on one
        /// instance go through the same repository object.
        /// </summary>
        private readonly AgendaJustificativaRepositorio _agendaJustificativaRepositorio;

        public AgendaJustificativaBusiness()
        {
            _agendaJustificativaRepositorio = new AgendaJustificativaRepositorio();
        }

        /// <summary>
        /// Inserts a justification whose status comes from the cargo rule below and returns the new
        /// record id in Data. When the agenda's reference day is today, it also assembles a
        /// notification addressed to the owner's manager.
        /// </summary>
        public Retorno<int> InsertAgendaJustificativa(AgendaJustificativaDTO agendaJustificativa)
        {
            var retorno = new Retorno<int>();

            //Verifica usuario que visualiza a justificativa no app para enviar a notificacao ao gerente
            var dadosUsuarioVisuJustificativa = new Retorno<int>();
            var dadosUsuario = new Retorno<UsuarioDTO>();

            var context = new Context();
            var usuarioBusiness = new UsuarioBusiness();
            
            try
            {
                // Loads the justification owner. Its IdEmpresa decides whether the logged-in
                // user's cargo is checked, and it is also copied into the notification.
                dadosUsuario = (usuarioBusiness.SelectUsuario(agendaJustificativa.IdUsuario, ""));
                
                // For companies 3 and 42, the logged-in user's IdTipoCargo is looked up, so
                // IdUsuarioLogado must have a value there; any other company gets 300.
                // InsertEntidade maps 300 to Pendente and any other value to Aprovado. For
                // example, company 5 always yields a pending record, while company 3 is pending
                // only when the logged-in user's cargo is 300.
                int idTipoCargoUsuario = dadosUsuario.Data.IdEmpresa == 3 || dadosUsuario.Data.IdEmpresa == 42 ? usuarioBusiness.SelectUsuario((int)agendaJustificativa.IdUsuarioLogado, "").Data.IdTipoCargo : 300;

                // Save returning null is treated as a failed insert.
                var entidade = _agendaJustificativaRepositorio.Save(InsertEntidade(agendaJustificativa, idTipoCargoUsuario));

                if (entidade == null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                }
                else
                {
                    retorno.Data = entidade.Id;

                    string idEmpresa = dadosUsuario.Data.IdEmpresa.ToString();
                    // Reads the agenda's DataReferencia through a new Context. If no agenda
                    // matches, the default date is compared below.
                    var agendaData = new Context().Agendas.Where(w => w.Id == agendaJustificativa.IdAgenda).Select(s => s.DataReferencia).FirstOrDefault();

                    // Compares calendar days only, by formatting both values as short date
                    // strings. An agenda dated 08:00 today matches a current time of 17:30.
                    if (Convert.ToDateTime(agendaData, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat).ToShortDateString() == Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat).ToShortDateString())
                    {
                        // The record's id, owner, client and company, together with fixed body,
                        // functionality and area codes, are copied into the notification.
                        NotificacaoDTO notificacaoDTO = new NotificacaoDTO();

                        notificacaoDTO.GUID = Guid.NewGuid().ToString();
                        notificacaoDTO.IdRegistro = entidade.Id;
                        notificacaoDTO.IdUsuario = entidade.IdUsuario;
                        notificacaoDTO.IdEmpresa = Int32.Parse(idEmpresa);
                        notificacaoDTO.IdCliente = entidade.IdCliente;
                        notificacaoDTO.IdTipoCorpoNotificacao = 7007;
                        notificacaoDTO.IdTipoFuncionalidade = 902; // Aprovar Justificativa Atraso
                        notificacaoDTO.IdArea = 9; // Avaliacao

                        // The manager is IdSuperior of the owner's active hierarchy row. When
                        // there are several such rows, FirstOrDefault takes one of them.
                        int? idGerente = context.UsuarioHierarquias.Where(w => w.IdUsuario == entidade.IdUsuario && w.Ativo == true).Select(s => s.IdSuperior).FirstOrDefault();

                        // A new GUID is generated, and the recipient changes from the owner to
                        // that manager.
                        notificacaoDTO.GUID = Guid.NewGuid().ToString();
                        notificacaoDTO.IdUsuario = (int)idGerente; // Gerente
                    }
                }
            }
            catch (Exception ex)
            {
                // Here the exception is only turned into the failure message and is not recorded
                // through ErroBusiness.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }

            return retorno;
        }

        /// <summary>
        /// An Id of 0 inserts a new record whose status and approver fields come from the DTO. Any
        /// other Id hands the DTO to the repository to update the existing record, and the same
        /// success message is used whatever status the DTO carries.
        /// </summary>
        public Retorno<int> AprovarReprovarAgendaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO agendaJustificativa)
        {
            var retorno = new Retorno<int>();

            try
            {
                if (agendaJustificativa.Id == 0)
                {
                    var jsonRetornoBusiness = new JsonRetornoBusiness();
                    // The DTO is serialized before IdJsonRetorno is assigned, so the snapshot
                    // holds the incoming value of that field, not the new snapshot id.
                    var retornoJson = jsonRetornoBusiness.InsertJsonRetorno(new JavaScriptSerializer().Serialize(agendaJustificativa), null, (int)EnumTipoJsonRetorno.AgendaJustificativa);

                    agendaJustificativa.IdJsonRetorno = retornoJson.Data;

                    var entidade = _agendaJustificativaRepositorio.Save(InsertEntidadeAprovacao(agendaJustificativa));

                    if (entidade == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                    }
                    else
                    {
                        retorno.Data = entidade.Id;
                    }
                }
                else
                {
                    // On this path no JSON snapshot is stored and Data stays unset.
                    _agendaJustificativaRepositorio.AprovarReprovarAgendaJustificativa(agendaJustificativa);
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Aprovado com sucesso!";
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under IdUsuarioLogado. The IdEmpresa parameter is not read in
                // this method.
                var erroBusiness = new ErroBusiness();

                erroBusiness.IncluirErro(IdUsuarioLogado, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }

            return retorno;
        }

        /// <summary>
        /// Saves a justification tied to a user-client agenda link. It resolves the agenda, client
        /// and user from that link before snapshotting the DTO and inserting it through
        /// InsertEntidadeAprovacao.
        /// </summary>
        public Retorno<int> SalvarAgendaJustificativa(int IdUsuarioClienteAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO agendaJustificativa)
        {
            var retorno = new Retorno<int>();

            try
            {
                var contexto = new Context();

                // Include loads UsuarioCliente so that the client and user ids can be read from
                // it. At most the link with this id is expected, and the result is materialized
                // into a list.
                var consulta = contexto.UsuarioClienteAgendas.Include("UsuarioCliente").Where(w => w.Id == IdUsuarioClienteAgenda).Select(s => new { s.IdAgenda, s.UsuarioCliente.IdCliente, s.UsuarioCliente.IdUsuario }).ToList();

                // If no link matches, each FirstOrDefault yields 0, and the insert still proceeds
                // with zero ids.
                agendaJustificativa.IdAgenda = consulta.Select(s => s.IdAgenda).FirstOrDefault();
                agendaJustificativa.IdCliente = consulta.Select(s => s.IdCliente).FirstOrDefault();
                agendaJustificativa.IdUsuario = consulta.Select(s => s.IdUsuario).FirstOrDefault();

                // Serialized after the three ids are filled in, so the snapshot holds the resolved
                // values.
                var JsonRetorno = new JsonRetornoBusiness().InsertJsonRetorno(new JavaScriptSerializer().Serialize(agendaJustificativa), null, (int)EnumTipoJsonRetorno.AgendaJustificativa);

                agendaJustificativa.IdJsonRetorno = JsonRetorno.Data;

                var entidade = _agendaJustificativaRepositorio.Save(InsertEntidadeAprovacao(agendaJustificativa));

                if (entidade == null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                }
                else
                {
                    retorno.Data = entidade.Id;
                }
            }
            catch (Exception ex)
            {
                var erroBusiness = new ErroBusiness();

                erroBusiness.IncluirErro(IdUsuarioLogado, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }

            return retorno;
        }

        /// <summary>
        /// Passes the filter arrays and the date range through to the repository unchanged. On an
        /// exception Data stays unset and the error is logged under IdUsuario.
        /// </summary>
        public Retorno<List<AgendaJustificativaDTO>> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional,int[]IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<AgendaJustificativaDTO>>();

            try
            {
                retorno.Data = _agendaJustificativaRepositorio.SelectJustificativaAprovacao(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                var erroBusiness = new ErroBusiness();

                erroBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas!";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters as SelectJustificativaAprovacao, but it returns a DataSet for export
        /// instead of a DTO list.
        /// </summary>
        public Retorno<DataSet> SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional,int[]IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _agendaJustificativaRepositorio.SelectJustificativaAprovacaoExportacao(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional,IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                var erroBusiness = new ErroBusiness();

                erroBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas!";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters again, with the report query returning a DataSet. Failures produce the same
        /// message as the listing methods.
        /// </summary>
        public Retorno<DataSet> RelatorioAgendaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional,int[]IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _agendaJustificativaRepositorio.RelatorioAgendaJustificativa(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional,IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                var erroBusiness = new ErroBusiness();

                erroBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas!";
            }

            return retorno;
        }

        /// <summary>
        /// Only IdAgendaJustificativa reaches the repository, and IdUsuario is used only for error
        /// logging.
        /// </summary>
        public Retorno<AgendaJustificativaDTO> SelectJustificativaAprovacaoPorId(int IdEmpresa, int IdUsuario, int IdAgendaJustificativa)
        {
            var retorno = new Retorno<AgendaJustificativaDTO>();

            try
            {
                retorno.Data = _agendaJustificativaRepositorio.SelectJustificativaAprovacaoPorId(IdAgendaJustificativa);
            }
            catch (Exception ex)
            {
                var erroBusiness = new ErroBusiness();

                erroBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas!";
            }

            return retorno;
        }


        /// <summary>
        /// Builds a new, active entity for InsertAgendaJustificativa. The approval date is left
        /// null, and the status is derived from IdTipoCargo rather than taken from the DTO.
        /// </summary>
        private AgendaJustificativa InsertEntidade(AgendaJustificativaDTO AgendaJustificativa, int IdTipoCargo)
        {
            var AgendaJustificativaEntidade = new AgendaJustificativa
            {
                IdAgenda = AgendaJustificativa.IdAgenda,
                IdUsuario = AgendaJustificativa.IdUsuario,
                IdCliente = AgendaJustificativa.IdCliente,
                Justificativa = AgendaJustificativa.Justificativa,
                IdJsonRetorno = AgendaJustificativa.IdJsonRetorno,
                IdTipoAgendaJustificativa = AgendaJustificativa.IdTipoAgendaJustificativa,
                IdUsuarioAprovador = AgendaJustificativa.IdUsuarioAprovador,
                JustificativaAprovador = AgendaJustificativa.JustificativaAprovador,
                DataAprovador = null
            };

            // Cargo 300 gives Pendente and every other value gives Aprovado, so the caller's
            // default of 300 always means pending.
            AgendaJustificativaEntidade.IdStatus = IdTipoCargo == 300 ? (int)EnumTipoStatusAprovacao.Pendente : (int)EnumTipoStatusAprovacao.Aprovado;
            AgendaJustificativaEntidade.IdUsuarioLogado = AgendaJustificativa.IdUsuarioLogado;
            AgendaJustificativaEntidade.Ativo = true;
            // Converting a DateTime with the pt-br format info returns the same value, so
            // DataInclusao is the current local time.
            AgendaJustificativaEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return AgendaJustificativaEntidade;
        }

        /// <summary>
        /// Builds an entity for the approval and save paths. Unlike InsertEntidade, it keeps
        /// IdStatus from the DTO, stamps DataAprovador with the current time and does not set
        /// IdUsuarioLogado.
        /// </summary>
        private AgendaJustificativa InsertEntidadeAprovacao(AgendaJustificativaDTO AgendaJustificativa)
        {
            var agendaJustificativaEntidade = new AgendaJustificativa
            {
                IdAgenda = AgendaJustificativa.IdAgenda,
                IdUsuario = AgendaJustificativa.IdUsuario,
                IdCliente = AgendaJustificativa.IdCliente,
                Justificativa = AgendaJustificativa.Justificativa,
                IdJsonRetorno = AgendaJustificativa.IdJsonRetorno,
                IdTipoAgendaJustificativa = AgendaJustificativa.IdTipoAgendaJustificativa,
                IdUsuarioAprovador = AgendaJustificativa.IdUsuarioAprovador,
                JustificativaAprovador = AgendaJustificativa.JustificativaAprovador,
                DataAprovador = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdStatus = AgendaJustificativa.IdStatus,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return agendaJustificativaEntidade;
        }

        /// <summary>
        /// Approves a justification sent from the app by handing the DTO to the repository.
        /// </summary>
        public Retorno<int> AprovarJustificativa(AgendaJustificativaAprovarAppDTO agendaJustificativaAprovarApp)
        {
            var retorno = new Retorno<int>();

            try
            {
                // When Id is 0, nothing is called and the Retorno is returned as it was
                // constructed.
                if (agendaJustificativaAprovarApp.Id != 0)
                {
                    _agendaJustificativaRepositorio.AprovarJustificativa(agendaJustificativaAprovarApp);
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Aprovado com sucesso!";
                }
            }
            catch (Exception ex)
            {
                // As in InsertAgendaJustificativa, the exception is not recorded through
                // ErroBusiness.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
                                
            return retorno;
        }
    }
}
