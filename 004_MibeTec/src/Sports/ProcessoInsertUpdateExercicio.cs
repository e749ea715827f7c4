/*
 * Saves an exercise and its new images as one unit of work. Processo opens a Context and a
 * transaction, then saves the exercise through ExercicioBusiness and each image through
 * ExercicioImagemBusiness, all on that context. It rolls back as soon as either step sets
 * retorno.Sucesso to false. The order matters: a newly inserted exercise's id is written back into
 * the DTO and then stamped on each image. For a new exercise, the save also links it to
 * Exercicio.IdAgendaSports within the same transaction.
 */
using System.Linq;
using MibeTec.Global;
using QualeMex.Sports;
using ZenraVel.Retornos;
using SydeRo;

namespace MibeTec.Sports
{
    public class ProcessoInsertUpdateExercicio : ProcessoGame
    {
        /// <summary>
        /// Id of the saved exercise after Processo, for new and edited records alike.
        /// </summary>
        public int IdExercicio { get; set; }

        /// <summary>
        /// Always 0; assignments are ignored.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        /// <summary>
        /// Always the current time; assignments are ignored.
        /// </summary>
        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

        private ExercicioDTO Exercicio { get; set; } = new ExercicioDTO();

        public ProcessoInsertUpdateExercicio(ExercicioDTO exercico)
        {
            this.Exercicio = exercico;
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
                    InsertUpdateExercicio(context, retorno);
                    // The steps only ever set Sucesso to false, so a failure in any step stops the
                    // chain here.
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    InsertExercicioImagem(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    // Reached only when neither step reported failure.
                    transaction.Commit();
                }
            }
        }

        private void InsertExercicioImagem(Context context, Retorno retorno)
        {
            try
            {
                // A null list makes Any throw, and the catch turns that into the fixed error
                // message.
                if (Exercicio.ListaExercicioImagemCadastro.Any())
                {
                    foreach (var exercicioImagem in Exercicio.ListaExercicioImagemCadastro)
                    {
                        // Exercicio.Id already holds the new id here, because
                        // InsertUpdateExercicio ran first.
                        exercicioImagem.IdExercicio = Exercicio.Id;
                        var exercicioImagemInsert = new ExercicioImagemBusiness().InsertUpdateExercicioImagem(context, exercicioImagem);
                        if (!exercicioImagemInsert.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = exercicioImagemInsert.Mensagem;
                            // The first failing image stops the loop; images saved before it are
                            // undone by the rollback in Processo.
                            return;
                        }

                    }
                }
            }
            catch (System.Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o exercício!";
            }
        }

        public Retorno<int> InsertUpdateExercicio(Context context, Retorno retorno)
        {
            var exercicioInsert = new ExercicioBusiness().InsertUpdateExercicio(context, Exercicio);
            if (!exercicioInsert.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = exercicioInsert.Mensagem;
                return exercicioInsert;
            }

            // The success message is copied now and is overwritten if the agenda link fails
            // afterwards.
            retorno.Mensagem = exercicioInsert.Mensagem;
            // Id 0 means the business call inserted a new row, so the id is taken from Data and
            // the agenda link is created. Edits skip the link.
            if (Exercicio.Id == 0)
            {
                Exercicio.Id = exercicioInsert.Data;
                this.IdExercicio = exercicioInsert.Data;
                var AgenExercicio = new AgendaExercicioSportsDTO();
                AgenExercicio.IdExercicio = IdExercicio;
                AgenExercicio.IdAgendaSports = Exercicio.IdAgendaSports;
                var ProcessoAgendaExercicioSports = new AgendaExercicioSportsBusiness().InsertUpdateAgendaExercicioSports(context, AgenExercicio);
                if (!ProcessoAgendaExercicioSports.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ProcessoAgendaExercicioSports.Mensagem;
                    return exercicioInsert;
                }
            }
            else
            {
                this.IdExercicio = Exercicio.Id;
            }

            return exercicioInsert;
        }

    }
}
