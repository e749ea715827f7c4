/*
 * Adds one agenda entry for a user and client inside a single database transaction, after checking
 * a company rule that limits the day of the month up to which entries may be added. Processo looks
 * up the user's company and applies that rule. It then calls SalvarAgendaUsuario and passes the id
 * it returns to SalvarAgendaTipo, rolling back if either step fails and committing only after both
 * succeed. Failures are reported through Sucesso and Mensagem on the Retorno the caller passes in.
 * When the entry did not come from the app, a notification DTO is then filled from the same
 * values.
 */
using Newtonsoft.Json;
using MibeTec.Global;
using QualeMex.Global;
using QualeMex.Integracao.GoogleAgenda;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Usuarios;
using System;
using System.Linq;

namespace MibeTec.Usuarios
{
    /// <summary>
    /// Carries every input of the process in properties; the constructor sets them and Processo
    /// reads them.
    /// </summary>
    public class ProcessoAgendaUsuarioBusiness : MibeTec.Global.ProcessoGame
    {
        #region Propriedades
        public int IdUsuarioCliente { get; set; }

        public int IdAgenda { get; set; }

        public DateTime Data { get; set; }

        public int IdUsuario { get; set; }

        public int IdCliente { get; set; }

        public int IdTipoFuncionalidade { get; set; }

        public int Ordem { get; set; }

        public bool InclusaoByApp { get; set; }

        public int IdTipoAgendaRoteiro { get; set; }

        public int? IdTipoLocalizacaoAgenda { get; set; }

        /// <summary>
        /// Fixed at 0; assignments are ignored.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        /// <summary>
        /// Returns the clock time on every read and ignores assignments, so it never holds the
        /// constructor's date, which is stored in Data instead.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
        #endregion

        #region Construtor
        public ProcessoAgendaUsuarioBusiness(int idUsuario, int idCliente, DateTime dataReferencia, int idTipoFuncionalidade, int ordem, bool inclusaoByApp, int idTipoAgendaRoteiro, int? idTipoLocalizacaoAgenda)
        {
            IdUsuario = idUsuario;
            IdCliente = idCliente;
            IdTipoFuncionalidade = idTipoFuncionalidade;
            Data = dataReferencia;
            Ordem = ordem;
            InclusaoByApp = inclusaoByApp;
            IdTipoAgendaRoteiro = idTipoAgendaRoteiro;
            IdTipoLocalizacaoAgenda = idTipoLocalizacaoAgenda;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Performs no checks; the day-of-month rule is enforced inside Processo.
        /// </summary>
        public override void ValidarProcesso(ZenraVel.Retornos.Retorno retorno) { }

        public override void Processo(ZenraVel.Retornos.Retorno retorno)
        {
            // Both inserts share this context and transaction, so they commit or roll back as one
            // unit; leaving the using blocks without Commit disposes the transaction uncommitted.
            using (var contexto = new SydeRo.Context())
            {
                using (var tran = contexto.Database.BeginTransaction())
                {
                    var usuario = new ZenraVel.Retornos.Retorno<UsuarioCadastroDTO>();

                    usuario = new UsuarioBusiness().SelectUsuario(IdUsuario);

                    // Stays 0 when the user lookup fails, so the rule below is then searched for
                    // company 0.
                    int IdEmpresa = 0;

                    if (usuario.Sucesso)
                    {
                        IdEmpresa = usuario.Data.IdEmpresa;
                    }

                    // Only the first active rule of this type for the company is used; with none
                    // found there is no day limit.
                    var regra = contexto.Regra.FirstOrDefault(w => w.IdTipoRegra == (int)ZenraVel.Enums.EnumTipoRegra.QuantidadeDiasPermitidosAlterarAgenda && w.IdEmpresa == IdEmpresa && w.Ativo == true);

                    if (regra != null)
                    {
                        // Maximo is compared with today's day of month: with Maximo 10, an entry
                        // made on the 9th passes but one made on the 10th or later is refused, so
                        // the limit day itself is excluded.
                        if (regra.Maximo <= DateTime.Now.Day)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Só é permitido incluir agenda até o dia: " + regra.Maximo + " do mês atual!";
                            // Returns before any insert, so the transaction is never committed.
                            return;
                        }
                    }

                    // Writes the agenda row; on failure this call has already copied the error
                    // into retorno, which the next check reads.
                    var agenda = SalvarAgendaUsuario(contexto, IdUsuario, IdCliente, Data, IdTipoFuncionalidade, Ordem, IdTipoAgendaRoteiro, retorno);

                    if (!retorno.Sucesso)
                    {
                        tran.Rollback();
                        return;
                    }

                    // The int returned by the first insert is passed as the agenda id. This call
                    // leaves retorno untouched, so its message is copied over by hand below.
                    var agendaTipo = SalvarAgendaTipo(contexto, agenda.Data, IdTipoLocalizacaoAgenda, retorno);
                    if (!agendaTipo.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = agendaTipo.Mensagem;
                        tran.Rollback();
                        return;
                    }

                    // The commit comes before the notification step, so nothing after this point
                    // undoes the inserted rows.
                    tran.Commit();

                    // Notification fields are filled only for entries not made through the app;
                    // the date uses the current culture's short date pattern.
                    if (!InclusaoByApp)
                    {
                        var enviaNotificacao = new NotificacaoDTO();
                        enviaNotificacao.GUID = Guid.NewGuid().ToString();
                        enviaNotificacao.IdUsuario = IdUsuario;
                        enviaNotificacao.IdEmpresa = IdEmpresa;
                        enviaNotificacao.IdCliente = IdCliente;
                        enviaNotificacao.IdTipoCorpoNotificacao = (int)ZenraVel.Enums.EnumTipoCorpoNotificacao.InclusaoAgenda;
                        enviaNotificacao.IdTipoFuncionalidade = (int)ZenraVel.Enums.EnumTipoFuncionalidade.Agenda;
                        enviaNotificacao.DataReferencia = Data.ToShortDateString();
                        enviaNotificacao.IdArea = (int)ZenraVel.Enums.EnumArea.Administrativo;

                    }
                }
            }
        }

        /// <summary>
        /// Delegates to AgendaBusiness.InsertClienteUsuario on the caller's context and returns its
        /// result unchanged; on failure it also marks the shared retorno as failed with the same
        /// message.
        /// </summary>
        public ZenraVel.Retornos.Retorno<int> SalvarAgendaUsuario(SydeRo.Context context, int IdUsuario, int IdCliente, DateTime dataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, ZenraVel.Retornos.Retorno retorno)
        {
            var resultado = new AgendaBusiness().InsertClienteUsuario(context, IdUsuario, IdCliente, dataReferencia, IdTipoFuncionalidade, Ordem, idTipoAgendaRoteiro);
            if (!resultado.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = resultado.Mensagem;
            }
            return resultado;
        }

        /// <summary>
        /// Unlike SalvarAgendaUsuario, leaves retorno untouched, so the caller must inspect the
        /// returned result.
        /// </summary>
        public ZenraVel.Retornos.Retorno<int> SalvarAgendaTipo(SydeRo.Context context, int IdAgenda, int? idTipoLocalizacaoAgenda, ZenraVel.Retornos.Retorno retorno)
        {
            return new AgendaTipoBusiness().InsertUpdateAgendaTipo(context, IdAgenda, idTipoLocalizacaoAgenda);
        }

        /// <summary>
        /// Uses neither the context nor the transaction of this class; it forwards the id to
        /// AgendaBusiness.
        /// </summary>
        public ZenraVel.Retornos.Retorno<GoogleAgendaDTO> SelectAgendaIntegracaoGoogle(int idUsuarioClienteAgenda)
        {
            return new AgendaBusiness().SelectAgendaIntegracaoGoogle(idUsuarioClienteAgenda);
        }
        #endregion
    }
}
