/*
 * Runs schedule registration as a ProcessoGame step. Processo opens a context and a transaction,
 * inserts or updates the schedule through FacilitiesCronogramaBusiness, and commits only if the
 * shared Retorno still reports success; otherwise it rolls back. The resulting schedule id is
 * written both to the Retorno's Data and to IdFacilitiesCronograma for later reads. IdIndicador is
 * always 0 and DataReferencia is always the current time, and their setters discard values.
 */
using MibeTec.Global;
using QualeMex.ServicosFacilities;
using ZenraVel.Retornos;
using System;

namespace MibeTec.ServicosFacilities
{
    public class ProcessoCadastroFacilitiesCronograma : ProcessoGame
    {
        public int IdFacilitiesCronograma { get; set; }

        FacilitiesCronogramaDTO FacilitiesCronogramas { get; set; }

        public override int IdIndicador { get { return 0; } set { } }

        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public ProcessoCadastroFacilitiesCronograma(FacilitiesCronogramaDTO facilitiesCronograma)
        {
            FacilitiesCronogramas = facilitiesCronograma;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                using (var scope = context.Database.BeginTransaction())
                {
                    InsertFacilitiesCronograma(context, FacilitiesCronogramas, retorno);

                    // InsertFacilitiesCronograma only ever sets Sucesso to false, so a commit
                    // needs the Retorno to arrive with Sucesso already true.
                    if (!retorno.Sucesso)
                    {
                        scope.Rollback();
                        return;
                    }

                    scope.Commit();
                }
            }
        }

        public Retorno<int> InsertFacilitiesCronograma(SydeRo.Context context, FacilitiesCronogramaDTO FacilitiesCronograma, Retorno retorno)
        {
            // Passing this context puts the business save inside the transaction opened in
            // Processo.
            var cronograma = new FacilitiesCronogramaBusiness().InsertUpdateFacilitiesCronograma(context, FacilitiesCronograma);

            if (!cronograma.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = cronograma.Mensagem;
                return cronograma;
            }
            // Set only on success, after the id is known. On failure IdFacilitiesCronograma keeps
            // its previous value.
            retorno.Data = cronograma.Data;
            IdFacilitiesCronograma = cronograma.Data;
            return cronograma;
        }

        void InsertFacilitiesCronogramaTarefas(SydeRo.Context context, FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas, Retorno retorno)
        {
            var contrograma = new FacilitiesCronogramaTarefasBusiness().InsertUpdateFacilitiesCronogramaTarefas(context, FacilitiesCronogramaTarefas);

            if (!contrograma.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = contrograma.Mensagem;
                return;
            }
        }
    }
}
