/*
 * Imports one user request for a process, identified by its GUID. A GUID that already exists ends
 * the call with success and GUIDExistente set, without writing anything. Otherwise the request is
 * inserted through ProcessoBusiness on a shared Context inside a transaction. That transaction is
 * rolled back if the insert fails and committed otherwise.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Atividades;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;

namespace MibeTec.Atividades
{
    public class ProcessarSolicitaUsuarioBusiness : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }

        public int IdSolicitaUsuarioProcesso { get; set; }

        /// <summary>
        /// IdIndicador always reads 0 and DataReferencia the current time; both ignore writes.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

        SolicitaUsuarioProcessoDTO SolicitaUsuarioProcesso { get; set; }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public ProcessarSolicitaUsuarioBusiness(SolicitaUsuarioProcessoDTO solicitaUsuarioProcesso)
        {
            SolicitaUsuarioProcesso = solicitaUsuarioProcesso;
            // Aderencia starts at 100 for every request.
            Aderencia = 100;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                if (new GuidRepositorio().ExisteSolicitaUsuarioProcesso(SolicitaUsuarioProcesso.GUID))
                {
                    new GuidRepositorio();
                    GUIDExistente = true;
                    retorno.Sucesso = true;

                    return;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    // The context is passed in so the insert belongs to this transaction; its
                    // generated Id is kept in IdSolicitaUsuarioProcesso.
                    InsertSolicitaUsuarioProcesso(context, SolicitaUsuarioProcesso, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();

                }
            }
        }

        private void InsertSolicitaUsuarioProcesso(Context context, SolicitaUsuarioProcessoDTO solicitaUsuarioProcesso, Retorno retorno)
        {
            Retorno<int> retornoSolicitaUsuarioProcesso = new ProcessoBusiness().InsertSolicitaUsuarioProcesso(context, solicitaUsuarioProcesso);

            // On failure the callee's message is copied and IdSolicitaUsuarioProcesso keeps its
            // previous value.
            if (!retornoSolicitaUsuarioProcesso.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoSolicitaUsuarioProcesso.Mensagem;
                return;
            }

            this.IdSolicitaUsuarioProcesso = retornoSolicitaUsuarioProcesso.Data;
        }

    }
}
