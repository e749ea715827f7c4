/*
 * Saves an editable form, its questionnaires and each questionnaire's answers inside one database
 * transaction, and commits only if no insert reports failure. Processo opens the context and the
 * transaction. InsertFormularioEditavel inserts the form and keeps its new id in
 * IdFormularioEditavel. InsertQuestionarioEditavel stamps that id on each questionnaire before
 * inserting it, then hands the questionnaire's new id to InsertRespostaEditavel. Failures travel
 * back through the shared Retorno: a failing insert sets Sucesso to false and copies its message,
 * each level returns early, and Processo rolls back.
 */
using MibeTec.Global;
using QualeMex.FormularioEditavel;
using ZenraVel.Retornos;
using System.Linq;

namespace MibeTec.FormularioEditavel
{
    public class ProcessoFormularioEditavel: ProcessoGame
    {
        public int IdFormularioEditavel { get; set; }
        public int IdQuestionarioEditavel { get; set; }
        /// <summary>
        /// The DTO passed to the constructor is the only input Processo reads.
        /// </summary>
        private FormularioEditavelDTO FormularioEditaveis { get; set; }

        /// <summary>
        /// Setters ignore assignments, so IdIndicador always reads 0 and DataReferencia reads the
        /// current time on each access.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override System.DateTime DataReferencia { get => System.DateTime.Now; set { } }

        public ProcessoFormularioEditavel(FormularioEditavelDTO FormularioEditavel)
        {
            FormularioEditaveis = FormularioEditavel;
        }

        /// <summary>
        /// No checks are made here, so Processo gets the DTO as given.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {

            using (var context = new SydeRo.Context())
            {
                // One transaction covers the form, questionnaire and answer inserts, so a failure
                // in any of them rolls back the rows already saved.
                using (var contextTransaction = context.Database.BeginTransaction())
                {
                    InsertFormularioEditavel(context, FormularioEditaveis, retorno);

                    if (!retorno.Sucesso)
                    {
                        contextTransaction.Rollback();
                        // Returning before Commit leaves nothing from this call in the database.
                        return;
                    }
                    contextTransaction.Commit();
                }
            }
        }

        private void InsertFormularioEditavel(SydeRo.Context context, FormularioEditavelDTO FormularioEditavel, Retorno retorno)
        {
            var retornoInsertFormularioEditavel = new FormularioEditavelBusiness().InsertFormularioEditavel(context, FormularioEditavel);

            if(!retornoInsertFormularioEditavel.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertFormularioEditavel.Mensagem;
                return;
            }

            // Stored on the instance because InsertQuestionarioEditavel reads it instead of taking
            // it as a parameter.
            IdFormularioEditavel = retornoInsertFormularioEditavel.Data;

            // If Data is 0 or negative, no questionnaires are inserted and retorno is left
            // untouched, so Processo commits the form alone.
            if (IdFormularioEditavel > 0)
            {
                InsertQuestionarioEditavel(context, FormularioEditavel, retorno);

                if (!retorno.Sucesso)
                    return;
            }
        }

        private void InsertQuestionarioEditavel(SydeRo.Context context, FormularioEditavelDTO FormularioEditavel, Retorno retorno)
        {
            foreach (var item in FormularioEditavel.ListaQuestionarioEditavel)
            {
                // Overwrites the form id on the caller's DTO so the entity built from it points at
                // the form just inserted.
                item.IdFormularioEditavel = IdFormularioEditavel;
                var retornoQuestionarioEditavel = new QuestionarioEditavelBusiness().InsertQuestionarioEditavel(context, item);

                if (!retornoQuestionarioEditavel.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoQuestionarioEditavel.Mensagem;
                    return;
                }

                // A null answer list skips answers. An empty list is passed on, but nothing is
                // inserted for it.
                if (item.ListaRespostaEditavel != null)
                {
                    // The questionnaire id comes from the insert result, because the DTO itself is
                    // never given its new id.
                    InsertRespostaEditavel(context, item, retorno, retornoQuestionarioEditavel.Data);

                    if (!retorno.Sucesso)
                        return;
                }
            }
        }

        private void InsertRespostaEditavel(SydeRo.Context context, QuestionarioEditavelDTO questionarioEditavel, Retorno retorno, int idQuestionarioEditavel)
        {
            // An empty list inserts nothing and leaves retorno as it was.
            if (questionarioEditavel.ListaRespostaEditavel.Any())
            {
                foreach (var resposta in questionarioEditavel.ListaRespostaEditavel)
                {
                    var retornoRespostaEditavel = new RespostaEditavelBusiness().InsertRespostaEditavel(context, resposta, idQuestionarioEditavel);

                    if (!retornoRespostaEditavel.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoRespostaEditavel.Mensagem;
                        // Stops at the first failed answer, and InsertQuestionarioEditavel then
                        // sees Sucesso false and stops too.
                        return;
                    }
                }
            }
        }
    }
}
