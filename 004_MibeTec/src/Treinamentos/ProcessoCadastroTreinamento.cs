/*
 * Registers a training record inside its own transaction and, after a successful commit, calls the
 * user lookup for the training's company and user. Processo runs InsertTreinamento with the
 * transaction's context. That step copies any failure from the business call into the shared
 * Retorno, which triggers a rollback; otherwise it keeps the new id in IdTreinamento.
 */
using MibeTec.Global;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
using SydeRo;
using WellaNix.Treinamento;
using QualeMex.Usuarios;
using MibeTec.Usuarios;
using MibeTec.Treinamento;

namespace MibeTec.Treinamentos
{
    public class ProcessoCadastroTreinamento : ProcessoGame
    {
        /// <summary>
        /// Set only after a successful insert, and left unchanged when the insert fails.
        /// </summary>
        public int IdTreinamento { get; set; }
        private TreinamentoCadastroDTO Treinamentos { get; set; }
        /// <summary>
        /// Fixed to 0 and to the current time; assignments are not kept.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { value = 0; } }

        public override DateTime DataReferencia { get { return DateTime.Now; } set { value = DateTime.Now; } }

        public ProcessoCadastroTreinamento(TreinamentoCadastroDTO Treinamento)
        {
            Treinamentos = Treinamento;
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
                    // Receives the transaction's context, so the insert is undone by the rollback
                    // below.
                    InsertTreinamento(context, Treinamentos, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                    
                    // Runs only after the commit, so its outcome cannot undo the stored training;
                    // its return value is not read.
                    new UsuarioBusiness().SelectUsuarioPorEmpresa(Treinamentos.IdEmpresa, Treinamentos.IdUsuario);
                }
            }
         }

        private void InsertTreinamento(Context context, TreinamentoCadastroDTO Treinamento, Retorno retorno)
        {
            // Any failure message from the business call is copied into the shared Retorno
            // unchanged.
            var treinamentoRetorno = new TreinamentoBusiness().InsertTreinamentoCadastro(context, Treinamento);
                if (!treinamentoRetorno.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = treinamentoRetorno.Mensagem;
                    return;
                }
            IdTreinamento = treinamentoRetorno.Data;
        }
    }
}
