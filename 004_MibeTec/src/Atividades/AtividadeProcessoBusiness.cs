/*
 * Imports one process, sent with a client GUID, together with its activities, questionnaires and
 * questionnaire items, and closes the time-control records of each new activity. Processo checks
 * the GUID first. A known process reuses its stored Id and is continued only while its status
 * still allows it; a new one is inserted first. All inserts share one Context and one transaction,
 * which is rolled back at the first failed step, and the callee's message is copied into retorno.
 * Generated Ids are kept in instance properties that later steps read, so the insert order
 * matters, and after commit the process is finalized if its status says so.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Atividades;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Linq;

namespace MibeTec.Atividades
{
    public class AtividadeProcessoBusiness : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }

        public int IdProcesso { get; set; }

        public int IdProcessoAtividade { get; set; }

        /// <summary>
        /// IdIndicador always reads 0 and ignores writes; DataReferencia returns the current time
        /// on every read and also ignores writes.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        public int IdAvaliacaoItem { get; set; }

        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

        ProcessoDTO Processos { get; set; }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// The DTO is only stored here and is not read until Processo or InsertAtividadeImagem
        /// runs; Aderencia starts at 100.
        /// </summary>
        public AtividadeProcessoBusiness(ProcessoDTO processo)
        {
            Processos = processo;
            Aderencia = 100;
        }


        public Retorno InsertAtividadeImagem(AtividadeImagemDTO atividadeImagem)
        {
            var retorno = new Retorno();

            using (var context = new Context())
            {
                // An image whose GUID already exists for this activity GUID counts as success with
                // no new insert, so a resent image is not stored twice.
                if (new GuidRepositorio().ExisteAtividadeImagem(atividadeImagem.GUID, atividadeImagem.GUIDAtividade))
                {
                    retorno.Sucesso = true;
                    return retorno;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    // The image business saves through its own repository call without being given
                    // this context. On failure its message is copied and the transaction is rolled
                    // back.
                    var result = new AtividadeImagemBusiness().InsertAtividadeImagem(atividadeImagem);
                    if (!result.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = result.Mensagem;
                        transaction.Rollback();
                    }
                }
            }

            return retorno;
        }



        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                bool ProcessoExistente = new GuidRepositorio().ExisteProcesso(Processos.GUID);

                if (ProcessoExistente)
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    // IdProcesso must be set before InsertProcessoAtividade runs, because new
                    // activities are linked to it.
                    int idProcesso = new GuidRepositorio().RetornaIdProcesso(Processos.GUID);
                    int idStatusProcesso = new GuidRepositorio().RetornaIdStatusProcesso(Processos.GUID);
                    this.IdProcesso = idProcesso;

                    // If the stored status fails this check, the call ends with Sucesso already
                    // true and nothing written. Otherwise the new activities are added to the
                    // existing process.
                    if (!new GuidRepositorio().ValidaProcessoStatusAndamento(Processos.GUID, idStatusProcesso))
                    {
                        return;
                    }

                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    if (!ProcessoExistente)
                    {
                        // InsertProcesso stores the generated Id in IdProcesso, which
                        // InsertProcessoAtividade then uses as the parent key.
                        InsertProcesso(context, Processos, retorno);

                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }

                        InsertProcessoAtividade(context, Processos, retorno);

                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }
                    }
                    else if (ProcessoExistente)
                    {
                        InsertProcessoAtividade(context, Processos, retorno);

                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }
                    }

                    // Reached only when every step succeeded, since each failure path above rolls
                    // back and returns before this line.
                    transaction.Commit();

                }

                // Runs after the commit and outside the transaction, using IdProcesso from either
                // branch. Its outcome is not reflected in Sucesso.
                if (new GuidRepositorio().StatusProcessoFinalizado(IdProcesso, Processos.IdEmpresa))
                {
                    FinalizarProcesso(IdProcesso);
                    retorno.Mensagem = "Processo finalizado!";

                }

            }
        }

        private void InsertProcesso(Context context, ProcessoDTO processo, Retorno retorno)
        {
            // The shared context is passed in so the new process belongs to Processo's
            // transaction; on success its Id becomes IdProcesso.
            Retorno<int> retornoProcesso = new ProcessoBusiness().InsertProcesso(context, processo);

            if (!retornoProcesso.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoProcesso.Mensagem;
                return;
            }

            retorno.Mensagem = "Processo incluído com sucesso!";
            this.IdProcesso = retornoProcesso.Data;
        }

        /// <summary>
        /// An activity whose GUID already exists is skipped, and the activities listed after it
        /// are still inserted.
        /// </summary>
        private void InsertProcessoAtividade(Context context, ProcessoDTO processo, Retorno retorno)
        {
            foreach (var processoAtividade in processo.ListaProcessoAtividade)
            {
                if (new GuidRepositorio().ExisteProcessoAtividade(processoAtividade.GUID))
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Atividade concluída com sucesso!";
                    // For a skipped activity the stored Id still replaces IdProcessoAtividade, so
                    // the property holds the Id of the last activity handled, new or not.
                    int idProcessoAtividade = new GuidRepositorio().RetornaIdProcessoAtividade(processoAtividade.GUID);
                    this.IdProcessoAtividade = idProcessoAtividade;
                    continue;
                }

                var insertProcessoAtividade = new ProcessoAtividadeBusiness().InsertProcessoAtividade(context, processoAtividade, IdProcesso);

                if (!insertProcessoAtividade.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = insertProcessoAtividade.Mensagem;
                    return;
                }

                retorno.Mensagem = "Atividade concluída com sucesso!";
                // IdProcessoAtividade must be set before the questionnaires are inserted, because
                // they read it as their parent key.
                this.IdProcessoAtividade = insertProcessoAtividade.Data;

                InsertProcessoAtividadeQuestionario(context, processoAtividade, retorno);

                if (!retorno.Sucesso)
                    return;

                // Time records are closed in the same context, so a rollback also discards them.
                FinalizarControleUsuario(context, IdProcesso, processoAtividade.IdAtividade);
            }
        }


        /// <summary>
        /// Any() requires ListaProcessoAtividadeQuestionario to be non-null; an empty list inserts
        /// nothing and leaves retorno as it was.
        /// </summary>
        private void InsertProcessoAtividadeQuestionario(Context context, ProcessoAtividadeDTO processoAtividade, Retorno retorno)
        {
            if (processoAtividade.ListaProcessoAtividadeQuestionario.Any())
                foreach (var processoAtividadeQuestionario in processoAtividade.ListaProcessoAtividadeQuestionario)
                {
                    // The check uses the process GUID, not the questionnaire's. Once it is true,
                    // the remaining questionnaires of this activity are skipped and the method
                    // returns with success.
                    if (new GuidRepositorio().ExisteAvaliacaoClienteQuestionario(Processos.GUID))
                    {
                        retorno.Sucesso = true;
                        return;
                    }

                    var insert = new ProcessoAtividadeQuestionarioBusiness().InsertProcessoAtividadeQuestionario(context, processoAtividadeQuestionario, IdProcesso, IdProcessoAtividade);

                    if (!insert.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insert.Mensagem;
                        return;
                    }

                    // Items are inserted only when the list exists, and each is linked to the Id
                    // just returned for its questionnaire.
                    if (processoAtividadeQuestionario.ListaProcessoAtividadeQuestionarioItem != null)
                    {
                        InsertProcessoAtividadeQuestionarioItem(context, processoAtividadeQuestionario, retorno, insert.Data);

                        if (!retorno.Sucesso)
                            return;
                    }
                }
        }

        private void InsertProcessoAtividadeQuestionarioItem(Context context, ProcessoAtividadeQuestionarioDTO processoAtividadeQuestionario, Retorno retorno, int idProcessoAtividadeQuestionario)
        {
            if (processoAtividadeQuestionario.ListaProcessoAtividadeQuestionarioItem.Any())
                foreach (var processoAtividadeQuestionarioItem in processoAtividadeQuestionario.ListaProcessoAtividadeQuestionarioItem)
                {
                    var insertItem = new ProcessoAtividadeQuestionarioItemBusiness().InsertParocessoAtividadeQuestionarioItem(context, processoAtividadeQuestionarioItem, idProcessoAtividadeQuestionario);

                    if (!insertItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertItem.Mensagem;
                        return;
                    }
                }
        }

        private void FinalizarProcesso(int idProcesso)
        {
            new ProcessoBusiness().FinalizarProcesso(idProcesso);
        }


        /// <summary>
        /// This overload opens its own Context, so records written through it are outside any
        /// transaction held by Processo.
        /// </summary>
        private void FinalizarControleUsuario(int idProcesso, int idAtividade)
        {
            using (var context = new Context())
            {
                FinalizarControleUsuario(context, idProcesso, idAtividade);
            }
        }

        private void FinalizarControleUsuario(Context context, int idProcesso, int idAtividade)
        {

                // Loads every time record of the process and activity, whatever its status, and
                // writes one new Finalizado record for each.
                var controleHoraUsuarioAtividades = context.ControleHoraUsuarioAtividades.Where(w => w.IdProcesso == idProcesso && w.IdAtividade == idAtividade).ToList();

                // One DTO instance is reused for all records; each pass overwrites its fields and
                // gives it a fresh GUID before saving.
                QualeMex.Atividades.ControleHoraUsuarioAtividadeDTO controleHoraUsuarioAtividade = new ControleHoraUsuarioAtividadeDTO();
                foreach (var item in controleHoraUsuarioAtividades)
                {
                    controleHoraUsuarioAtividade.IdProcesso = item.IdProcesso;
                    controleHoraUsuarioAtividade.IdAtividade = item.IdAtividade;
                    controleHoraUsuarioAtividade.IdUsuario = item.IdUsuario;
                    controleHoraUsuarioAtividade.DataReferencia = item.DataReferencia;
                    controleHoraUsuarioAtividade.GUID = Guid.NewGuid().ToString();
                    controleHoraUsuarioAtividade.IdJsonRetorno = item.IdJsonRetorno;
                    controleHoraUsuarioAtividade.IdTipoStatusHorasUsuario = (int)EnumTipoStatusHorasUsuario.Finalizado;

                    new AtividadeBusiness().InsertControleHoraUsuarioAtividade(context, controleHoraUsuarioAtividade);
                }

        }

    }
}
