/*
 * Registers a questionnaire inside one database transaction. Processo inserts it through
 * FormularioBusiness on a new Context, commits only when retorno.Sucesso is still true afterwards,
 * and rolls back otherwise. The new id is stored in IdQuestionario; unlike the form registration
 * process, this one leaves retorno.Data unchanged.
 */
using MibeTec.Global;
using QualeMex.Formularios;
using SydeRo;
using ZenraVel.Retornos;
using WellaNix.Formularios;
using BelreVik.Formularios;

namespace MibeTec.Formularios
{
    public class ProcessoCadastroQuestionarioBusiness : ProcessoGame
    {
        public int IdQuestionario { get; set; }
        private QuestionarioCadastroDTO Questionarios { get; set; }
        /// <summary>
        /// Assignments to either override are discarded. IdIndicador reads 0, and DataReferencia
        /// reads the current time.
        /// </summary>
        public override int IdIndicador { get => default; set { } }
        public override System.DateTime DataReferencia { get => System.DateTime.Now; set { } }
        public ProcessoCadastroQuestionarioBusiness(QuestionarioCadastroDTO Questionario)
        {
            this.Questionarios = Questionario;
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertQuestionario(context, Questionarios, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }


            }

        }

        private void InsertQuestionario(Context context, QuestionarioCadastroDTO Questionario, Retorno retorno)
        {
            // On failure the inner message is copied out and IdQuestionario keeps its previous
            // value.
            var Retorno = new FormularioBusiness().InsertQuestionarioCadastro(context, Questionario);

            if (!Retorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = Retorno.Mensagem;
                return;
            }

            IdQuestionario = Retorno.Data;
        }

    }
}
