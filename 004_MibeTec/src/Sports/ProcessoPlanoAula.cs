/*
 * Saves a lesson plan inside a transaction. Processo opens a Context and a transaction and passes
 * the context to PlanoAulaBusiness through InsertPlanoAula. It commits only if that call did not
 * set retorno.Sucesso to false.
 */
using MibeTec.Global;
using QualeMex.Sports;
using ZenraVel.Retornos;
using SydeRo;

namespace MibeTec.Sports
{
    public class ProcessoPlanoAula : ProcessoGame
    {
        public int IdPlanoAula { get; set; }
        public PlanoAulaDTO PlanoAula { get; set; }
        /// <summary>
        /// IdIndicador is always 0 and DataReferencia is always the current time; assignments are
        /// ignored.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

        public ProcessoPlanoAula(PlanoAulaDTO planoAula)
        {
            this.PlanoAula = planoAula;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertPlanoAula(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        // A rejected duplicate or a failed save rolls back the transaction.
                        transaction.Rollback();
                        return;
                    }
                    transaction.Commit();
                }
            }
        }

        private void InsertPlanoAula(Context context, Retorno retorno)
        {
            var planoAulaInsert = new PlanoAulaBusiness().InsertUpdatePlanoAula(context, PlanoAula);
            if (!planoAulaInsert.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = planoAulaInsert.Mensagem;
                return;
            }
            // The business call fills Data with the new id only on insert; on update it does not
            // assign Data.
            this.IdPlanoAula = planoAulaInsert.Data;
        }

        private void InsertPlanoAulaExercicioImagem(Context context, Retorno retorno, ExercicioDTO exercicio, int IdExercicio)
        {
            foreach (var exercicioImagem in  exercicio.ListaExercicioImagem)
            {
                exercicioImagem.IdExercicio =  IdExercicio;
                var exercicioImagemInsert = new ExercicioImagemBusiness().InsertUpdateExercicioImagem(context, exercicioImagem);
                if (!exercicioImagemInsert.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = exercicioImagemInsert.Mensagem;
                    return;
                }

            }

        }

    }
}
