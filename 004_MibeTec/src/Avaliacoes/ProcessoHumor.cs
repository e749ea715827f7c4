/*
 * Stores one mood (humor) entry once per GUID. Processo skips the insert and reports success when
 * the GUID is already stored. Otherwise it inserts the entry inside a transaction through
 * InsertHumor, which keeps the new key in IdHumor.
 */
using MibeTec.Global;
using QualeMex.Global;
using SydeRo;
using WellaNix.Base;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Data.Entity;

namespace MibeTec.Avaliacoes
{
    public class ProcessoHumor : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdHumor { get; set; }

        private HumorDTO Humor { get; set; }
        
        public override int IdIndicador { get { return 0; } set { } }

        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public ProcessoHumor(HumorDTO humor)
        {
            Humor = humor;
            // Only the executor is copied into the inherited fields; unlike the evaluation and
            // attendance processes, adherence is not set here.
            IdExecutor = humor.IdUsuario;
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                // Duplicate GUID: nothing is written, GUIDExistente marks the duplicate and the
                // result is still a success.
                if (new GuidRepositorio().ExisteHumor(Humor.GUID))
                {
                    GuidRepositorio guidRepositorio = new GuidRepositorio();

                    GUIDExistente = true;
                    retorno.Sucesso = true;

                    return;
                }
                else
                {
                    using (DbContextTransaction transaction = context.Database.BeginTransaction())
                    {
                        InsertHumor(context, Humor, retorno);

                        // InsertHumor only ever sets Sucesso to false, so this check catches its
                        // failure and discards the insert.
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }

                        transaction.Commit();
                    }
                }
            }
        }

        private void InsertHumor(Context context, HumorDTO Humor, Retorno retorno)
        {
            Retorno<int> retornoHumor = new HumorBusiness().InsertHumor(context, Humor);

            if (!retornoHumor.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoHumor.Mensagem;
                return;
            }

            // IdHumor stays 0 on the duplicate path and keeps its old value after a failed insert.
            IdHumor = retornoHumor.Data;
        }
    }
}
