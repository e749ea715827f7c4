/*
 * Applies an update sent from the web to a stored evaluation as one database transaction. The
 * constructor keeps the incoming AvaliacaoWebDTO and copies its executor, assessed person and
 * evaluation type to the base ProcessoGame. Processo opens a single Context and transaction and
 * runs five steps in a fixed order: client entries, client questionnaires, status row, status
 * email contacts and questionnaire status notes. Each step writes into the shared Retorno. The
 * first step that sets Sucesso to false rolls back everything saved so far, so Commit is reached
 * only when all five succeed.
 */
using AutoMapper;
using MibeTec.Global;
using SydeRo;
using QualeMex.Avaliacoes;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using MibeTec.Avaliacoes;
using WellaNix.Avaliacoes;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Net.Mail;
using MibeTec.PesquisaOnline;
using QualeMex.Global;

namespace MibeTec.Avaliacoes
{
    public class ProcessoAvaliacaoWebAtualizar : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdAvaliacao { get; set; }
        public int IdAvaliacaoCliente { get; set; }
        public int IdAvaliacaoItem { get; set; }
        private AvaliacaoDTO Avaliacao { get; set; }
        private AvaliacaoWebDTO AvaliacaoWeb { get; set; }
        /// <summary>
        /// This process has no indicator: the getter returns 0 and assignments are ignored.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        /// <summary>
        /// The reference date is recomputed as the current local time on every read and cannot be
        /// set.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        /// <summary>
        /// No validation is done for this process; the Retorno is left as it was.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno){}

        public ProcessoAvaliacaoWebAtualizar(AvaliacaoWebDTO avaliacao)
        {
            AvaliacaoWeb = avaliacao;
            IdExecutor = avaliacao.IdExecutor;
            IdAvaliado = avaliacao.IdAvaliado;
            IdTipoAvaliacao = avaliacao.IdTipoAvaliacao;
            // Adherence is fixed at 100 for every web update.
            Aderencia = 100;
        }

        public override void Processo(Retorno retorno)
        {
            // Copies the web DTO field by field into a plain AvaliacaoDTO. The client,
            // questionnaire and location lists are shared by reference rather than copied.
            Avaliacao = new AvaliacaoDTO();
            Avaliacao.Id = AvaliacaoWeb.Id;
            Avaliacao.IdDiretoria = AvaliacaoWeb.IdDiretoria;
            Avaliacao.IdRegional = AvaliacaoWeb.IdRegional;
            Avaliacao.IdFilial = AvaliacaoWeb.IdFilial;
            Avaliacao.IdDiretor = AvaliacaoWeb.IdDiretor;
            Avaliacao.IdGerenteRegional = AvaliacaoWeb.IdGerenteRegional;
            Avaliacao.IdGerenteFilial = AvaliacaoWeb.IdGerenteFilial;
            Avaliacao.IdSupervisor = AvaliacaoWeb.IdSupervisor;
            Avaliacao.IdPromotor = AvaliacaoWeb.IdPromotor;
            Avaliacao.IdExecutor = AvaliacaoWeb.IdExecutor;
            Avaliacao.IdCargoExecutor = AvaliacaoWeb.IdCargoExecutor;
            Avaliacao.IdAvaliado = AvaliacaoWeb.IdAvaliado;
            Avaliacao.IdCargoAvaliado = AvaliacaoWeb.IdCargoAvaliado;
            Avaliacao.IdTipoAvaliacao = AvaliacaoWeb.IdTipoAvaliacao;
            Avaliacao.IdTipoSubFuncionalidade = AvaliacaoWeb.IdTipoSubFuncionalidade;
            Avaliacao.IdEmpresa = AvaliacaoWeb.IdEmpresa;
            Avaliacao.Observacao = AvaliacaoWeb.Observacao;
            Avaliacao.Nota = AvaliacaoWeb.Nota;
            Avaliacao.GUID = AvaliacaoWeb.GUID;
            Avaliacao.IdJsonRetorno = AvaliacaoWeb.IdJsonRetorno;
            Avaliacao.VersaoApp = AvaliacaoWeb.VersaoApp;
            Avaliacao.DataEnvio = AvaliacaoWeb.DataEnvio;
            Avaliacao.DataRealizacao = AvaliacaoWeb.DataRealizacao;
            Avaliacao.ListaAvaliacaoCliente = AvaliacaoWeb.ListaAvaliacaoCliente;
            Avaliacao.ListaAvaliacaoQuestionario = AvaliacaoWeb.ListaAvaliacaoQuestionario;
            Avaliacao.ListaAvaliacaoLocalizacao = AvaliacaoWeb.ListaAvaliacaoLocalizacao;

            using (Context context = new Context())
            {
                // Every sub-business receives this same Context, so their SaveChanges calls run
                // inside this transaction and Rollback undoes them.
                using (var transacao = context.Database.BeginTransaction())
                {
                    // Each step checks the shared Retorno afterwards. A Retorno that already reads
                    // false on entry makes the first check roll back, even if that step succeeded.
                    UpdateAvaliacaoCliente(context, AvaliacaoWeb, retorno);

                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    InsertAvaliacaoClienteQuestionario(context, AvaliacaoWeb, retorno);

                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    // The status row is updated only after the client data steps. A missing status
                    // row sets no error flag.
                    UpdateAvaliacaoStatus(context, AvaliacaoWeb, retorno);

                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    // The email contacts are replaced wholesale, so an empty
                    // ListaAvaliacaoStatusEmail removes every stored contact for the evaluation.
                    InsertUpdateAvaliacaoStatusEmail(context, AvaliacaoWeb, retorno);

                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    InsertUpdateAvaliacaoStatusQuestionario(context, AvaliacaoWeb, retorno);

                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    transacao.Commit();
                }
            }
        }

        private void UpdateAvaliacaoCliente(Context context, AvaliacaoWebDTO avaliacaoWeb, Retorno retorno)
        {
            // Client entries are updated one by one. The first failure copies its message into the
            // shared Retorno and stops, leaving later entries unprocessed.
            foreach (var ac in avaliacaoWeb.ListaAvaliacaoCliente)
            {
                var _retorno = new AvaliacaoClienteBusiness().UpdateAvaliacaoCliente(context, ac, IdAvaliacao);
                if (!_retorno.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = _retorno.Mensagem;
                    return;
                }
            }
        }

        private void SendEmail(Context context, AvaliacaoWebDTO avaliacaoWeb)
        {
            // User ids in this list are never chosen as executor or approver, so those users get
            // no email.
            var blackList = new List<int> { 19933, 22195 };
            // Nothing is sent unless the online survey lookup for this evaluation succeeds.
            var retPesquisaAvaliacao = new PesquisaOnlineBusiness().SelectAvaliacaoPesquisaOnline(avaliacaoWeb.Id);

            if (retPesquisaAvaliacao.Sucesso)
            {
                // Collects the ids of active contacts linked to the evaluation, then the email
                // addresses of those contacts that are themselves active.
                var contatos = context.AvaliacaoStatusEmail.Where(f => f.IdAvaliacao == avaliacaoWeb.Id && f.Ativo).Select(s => s.IdContato).ToList();
                var emailsContatos = context.ContatoIS.Where(f => contatos.Contains(f.Id) && f.Ativo).Select(s => s.Email).ToList();
                var execultor = context.Usuarios.FirstOrDefault(f => f.Id == avaliacaoWeb.IdExecutor && !blackList.Contains(f.Id));
                // Needs avaliacaoWeb.AvaliacaoStatus to be set, since the approver is found by its
                // IdAvaliador.
                var aprovador = context.Usuarios.FirstOrDefault(f => f.Id == avaliacaoWeb.AvaliacaoStatus.IdAvaliador && !blackList.Contains(f.Id));
                var aprovadorEmail = new List<string>();
                var comAvaliacao = new List<string>();

                string idCentroCusto = null;

                if (execultor != null && !string.IsNullOrWhiteSpace(execultor.Login))
                {
                    try
                    {
                        // A login becomes a recipient only if MailAddress can parse it; a
                        // FormatException just skips that user.
                        MailAddress m = new MailAddress(execultor.Login);
                        aprovadorEmail.Add(execultor.Login);
                    }
                    catch (FormatException)
                    {

                    }
                }

                if (aprovador != null && !string.IsNullOrWhiteSpace(aprovador.Login))
                {
                    try
                    {
                        MailAddress m = new MailAddress(aprovador.Login);
                        // The approver is added only if the login is not already listed, so an
                        // executor who is also the approver appears once.
                        if (!aprovadorEmail.Contains(aprovador.Login))
                            aprovadorEmail.Add(aprovador.Login);
                    }
                    catch (FormatException)
                    {

                    }
                }

                new EmailBusiness().SendEmailPesquisaOnline(retPesquisaAvaliacao.Data, comAvaliacao, aprovadorEmail, idCentroCusto);
            }
        }

        private void UpdateAvaliacaoStatus(Context context, AvaliacaoWebDTO avaliacaoWeb, Retorno retorno)
        {
            // The evaluation id is copied onto the status DTO because AvaliacaoStatusBusiness
            // finds the row to edit by IdAvaliacao.
            avaliacaoWeb.AvaliacaoStatus.IdAvaliacao = avaliacaoWeb.Id;
            var _retorno = new AvaliacaoStatusBusiness().UpdateAvaliacaoStatus(context, avaliacaoWeb.AvaliacaoStatus);
            if (!_retorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = _retorno.Mensagem;
                return;
            }
        }

        private void InsertUpdateAvaliacaoStatusEmail(Context context, AvaliacaoWebDTO avaliacaoWeb, Retorno retorno)
        {
            var _retorno = new AvaliacaoStatusEmailBusiness().InsertUpdateAvaliacaoStatusEmail(context, avaliacaoWeb.ListaAvaliacaoStatusEmail, avaliacaoWeb.Id);
            if (!_retorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = _retorno.Mensagem;
                return;
            }
        }

        private void InsertUpdateAvaliacaoStatusQuestionario(Context context, AvaliacaoWebDTO avaliacaoWeb, Retorno retorno)
        {
            // Questionnaire notes are inserted or updated per questionnaire; stored ones are never
            // deleted here.
            var _retorno = new AvaliacaoStatusQuestionarioBusiness().InsertUpdateAvaliacaoStatusQuestionario(context, avaliacaoWeb.ListaAvaliacaoStatusQuestionario, avaliacaoWeb.Id);
            if (!_retorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = _retorno.Mensagem;
                return;
            }
        }

        private void InsertAvaliacaoClienteQuestionario(Context context, AvaliacaoWebDTO avaliacaoWeb, Retorno retorno)
        {
            // With no client entries, this step does nothing and leaves the Retorno as it was.
            // Otherwise, each client's questionnaires are updated under the evaluation's Id,
            // stopping at the first failure.
            if (avaliacaoWeb.ListaAvaliacaoCliente.Any())
            {
                foreach (var ac in avaliacaoWeb.ListaAvaliacaoCliente)
                {
                    var _retorno = new AvaliacaoClienteQuestionarioBusiness().UpdateAvaliacaoClienteQuestionario(context, ac, avaliacaoWeb.Id);
                    if (!_retorno.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = _retorno.Mensagem;
                        return;
                    }
                }
            }
        }

        private void InsertAvaliacaoClienteQuestionarioItem(Context context, AvaliacaoClienteQuestionarioDTO avaliacaoClienteQuestionario, Retorno retorno, int idAvaliacaoClienteQuestionario)
        {
            // Inserts each item under the given parent questionnaire id, stopping at the first
            // failure and copying its message into the shared Retorno.
            if (avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem.Any())
            {
                foreach (var acqi in avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem)
                {
                    var _retorno = new AvaliacaoClienteQuestionarioItemBusiness().InsertAvaliacaoQuestionarioItem(context, acqi, idAvaliacaoClienteQuestionario);
                    if (!_retorno.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = _retorno.Mensagem;
                        return;
                    }
                }
            }
        }

    }

}
