/*
 * Saves one course-module-stage progress record, then its questionnaire answers and their items,
 * all inside one database transaction. Processo opens a Context and a transaction and runs the
 * progress insert. Only when the shared Retorno still reports success does it move on to the
 * questionnaires, and any failure rolls back and returns. The progress step keeps the resulting id
 * in IdProgressoEtapaModuloCurso, which the questionnaire step stamps on every questionnaire, and
 * each questionnaire's new id is in turn stamped on its items. Errors travel back only through the
 * Retorno passed in, so each step returns early once it has written Sucesso and Mensagem.
 */
using MibeTec.Global;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
using System.Linq;
using SydeRo;
using WellaNix.Usuarios;
using QualeMex.Global;
using MibeTec.Usuarios;
using WellaNix.Treinamento;
using QualeMex.Treinamento;

namespace MibeTec.Treinamento
{
    /// <summary>
    /// ValidarProcesso performs no checks, so all of the work and all of the failures come from
    /// Processo.
    /// </summary>
    public class ProcessoProgressoEtapaModuloCurso : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        /// <summary>
        /// Filled by InsertProgressoEtapaModuloCurso with the id of the saved or already existing
        /// progress row; the questionnaire step reads it, so that step must run second.
        /// </summary>
        public int IdProgressoEtapaModuloCurso { get; set; }
        /// <summary>
        /// The DTO given to the constructor; its questionnaires and their item lists are changed in
        /// place when parent ids are assigned to them.
        /// </summary>
        private ProgressoEtapaModuloCursoDTO ProgressoEtapaModuloCurso { get; set; }
        /// <summary>
        /// The getter always returns 0; the setter assigns only its own parameter, so nothing given
        /// to it is kept.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { value = 0; } }

        /// <summary>
        /// Each read gives the current clock time, and assignments are not kept.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { value = DateTime.Now; } }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        /// <summary>
        /// Only stores the DTO; nothing is written until Processo runs.
        /// </summary>
        public ProcessoProgressoEtapaModuloCurso(ProgressoEtapaModuloCursoDTO progressoEtapaModuloCurso)
        {
            ProgressoEtapaModuloCurso = progressoEtapaModuloCurso;
        }
    
        public override void Processo(Retorno retorno)
        {      
            using (var context = new Context())
            {
                // Both inserts receive this context, so they commit or roll back together.
                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertProgressoEtapaModuloCurso(context, retorno);

                    // Stops before the questionnaire step, so no child rows are attempted without
                    // a parent id.
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    
                    // A failure on any questionnaire or item also discards the parent row saved
                    // above.
                    InsertProgressoEtapaModuloCursoQuestionario(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    // Reached only when both steps left Sucesso true.
                    transaction.Commit();
                }
            }
         }

        private void InsertProgressoEtapaModuloCurso(Context context, Retorno retorno)
        {
            // The business call either updates the row with the same GUID or inserts a new one,
            // and returns its id in Data in both cases.
            var progressoEtapaModuloCursosRetorno = new ProgressoEtapaModuloCursoBusiness().InsertProgressoEtapaModuloCurso(context, ProgressoEtapaModuloCurso);
            if (!progressoEtapaModuloCursosRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = progressoEtapaModuloCursosRetorno.Mensagem;
                return;
            }
            // Example: a saved row with Id 57 puts 57 here for the questionnaire and item inserts.
            IdProgressoEtapaModuloCurso = progressoEtapaModuloCursosRetorno.Data;
        }

        private void InsertProgressoEtapaModuloCursoQuestionario(Context context, Retorno retorno)
        {
            // The check gets only the id and no context. When questionnaires already exist for
            // this progress id, none are inserted, so resending the same GUID does not add a
            // second set.
            var existe = new ProgressoEtapaModuloCursoQuestionarioBusiness().ExisteProgressoEtapaModuloCursoQuestionario(IdProgressoEtapaModuloCurso).Data;
            // A null list means no questionnaires; an empty list simply loops zero times.
            if (existe == false && ProgressoEtapaModuloCurso.ListaProgressoEtapaModuloCursoQuestionario != null)
            {
                foreach (var Questionario in ProgressoEtapaModuloCurso.ListaProgressoEtapaModuloCursoQuestionario)
                {
                    // Stamps the parent id, e.g. 57, onto each questionnaire before it is mapped
                    // to an entity.
                    Questionario.IdProgressoEtapaModuloCurso = IdProgressoEtapaModuloCurso;
                    var progressoEtapaModuloCursosQuestionarioRetorno = new ProgressoEtapaModuloCursoQuestionarioBusiness().InsertProgressoEtapaModuloCursoQuestionario(context, Questionario);
                    if (!progressoEtapaModuloCursosQuestionarioRetorno.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = progressoEtapaModuloCursosQuestionarioRetorno.Mensagem;
                        return;
                    }

                    // Passes the id of the questionnaire just saved so that its items point at it.
                    InsertProgressoEtapaModuloCursoQuestionarioItem(context, Questionario, retorno, progressoEtapaModuloCursosQuestionarioRetorno.Data);

                    // An item failure ends the loop; the remaining questionnaires are skipped and
                    // Processo rolls back.
                    if (!retorno.Sucesso)
                    {
                        return;
                    }
                }
            }

        }

        private void InsertProgressoEtapaModuloCursoQuestionarioItem(Context context, ProgressoEtapaModuloCursoQuestionarioDTO progressoEtapaModuloCursoQuestionario, Retorno retorno, int IdProgressoEtapaModuloCursoQuestionario)
        {
            // Null or empty item lists are skipped without touching retorno.
            if (progressoEtapaModuloCursoQuestionario.ListaProgressoEtapaModuloCursoQuestionarioItem != null && progressoEtapaModuloCursoQuestionario.ListaProgressoEtapaModuloCursoQuestionarioItem.Any())
            {
                foreach (var item in progressoEtapaModuloCursoQuestionario.ListaProgressoEtapaModuloCursoQuestionarioItem)
                {
                    // Example: a questionnaire saved with Id 12 gives every one of its items
                    // IdProgressoEtapaModuloCursoQuestionario 12.
                    item.IdProgressoEtapaModuloCursoQuestionario = IdProgressoEtapaModuloCursoQuestionario;
                    var progressoEtapaModuloCursosQuestionarioItemRetorno = new ProgressoEtapaModuloCursoQuestionarioItemBusiness().InsertProgressoEtapaModuloCursoQuestionarioItem(context, item);
                    // The first failing item sets the message and stops; items already added
                    // through this context are discarded by the rollback in Processo.
                    if (!progressoEtapaModuloCursosQuestionarioItemRetorno.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = progressoEtapaModuloCursosQuestionarioItemRetorno.Mensagem;
                        return;
                    }
                }
            }
        }
    }
}
