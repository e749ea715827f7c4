/*
 * Saves a roll call and all of its student marks under one database transaction. Processo first
 * normalizes IdTurma. InsertChamada then obtains the roll-call id, new or existing by GUID, into
 * IdChamada. InsertChamadaAluno stamps that id on each mark before upserting it, and any failure
 * rolls the transaction back.
 */
using AutoMapper;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Sports
{
    public class ProcessoChamada : Global.ProcessoGame
    {
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
        public int IdJsonRetorno { get; set; }
        public int IdChamada { get; set; }
        ChamadaDTO Chamada { get; set; }

        public override void ValidarProcesso(Retorno retorno)
        {
        }
        public ProcessoChamada(ChamadaDTO chamada)
        {
            Chamada = chamada;
        }
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    // A class id of 0 is stored as null, so a roll call without a class is saved
                    // with no class link.
                    if (Chamada.IdTurma == 0)
                        Chamada.IdTurma = null;

                    InsertChamada(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    InsertChamadaAluno(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    transaction.Commit();
                }
            }
        }
        private void InsertChamada(Context context, Retorno retorno)
        {
            var retornochamada = new ChamadaBusiness().InsertUpdateChamada(context, Chamada);
            if (!retornochamada.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornochamada.Mensagem;
                return;
            }
            retorno.Mensagem = retornochamada.Mensagem;
            IdChamada = retornochamada.Data;
        }
        private void InsertChamadaAluno(Context context, Retorno retorno)
        {
            // Marks are processed in list order and the loop stops at the first failure, after
            // which Processo rolls back the transaction; an empty list leaves retorno as
            // InsertChamada set it.
            foreach (var ChamadaAluno in Chamada.ListaChamadaAluno)
            {
                // Each mark needs the header id from InsertChamada, which is why the header step
                // runs first.
                ChamadaAluno.IdChamada = IdChamada;
                var retornoAlunoDocumento = new ChamadaAlunoBusiness().InsertUpdateChamadaAluno(context, ChamadaAluno);
                if (!retornoAlunoDocumento.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAlunoDocumento.Mensagem;
                    return;
                }
                retorno.Mensagem = retornoAlunoDocumento.Mensagem;
            }
        }
    }
}
