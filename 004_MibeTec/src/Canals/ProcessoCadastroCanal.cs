using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Canals
{
    /// <summary>
    /// Registers one sales channel inside its own transaction; the process has no indicator, so
    /// IdIndicador is fixed at 0.
    /// </summary>
    public class ProcessoCadastroCanal : ProcessoGame
    {
        /// <summary>
        /// Never assigned by this class, so it keeps its default of 0 after Processo runs.
        /// </summary>
        public int IdCanal { get; set; }
        private CanalCadastroDTO Canal { get; set; }

        /// <summary>
        /// Always 0 here, and the setter ignores any value written to it.
        /// </summary>
        public override int IdIndicador
        {
            get { return 0; }
            set { }
        }

        public override DateTime DataReferencia
        {
            // Read fresh on each access, so two reads can differ.
            get { return DateTime.Now; }
            set { }
        }

        /// <summary>
        /// Contrustor 
        /// </summary>
        /// <param name="canal"></param>
        public ProcessoCadastroCanal(CanalCadastroDTO canal) : base()
        {
            this.Canal = canal;
        }

        /// <summary>
        /// Efetua a validação do processo de jogo
        /// </summary>
        /// <param name="retorno"></param>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        /// <summary>
        /// Executa o processo de jogo
        /// </summary>
        /// <param name="retorno"></param>
        public override void Processo(Retorno retorno)
        {
            /* Incializa o contexto de ação */
            using (var context = new Context())
            {
                /* Inicia a transação principal do processo de jogo */
                using (var transaction = context.Database.BeginTransaction())
                {
                    /* Cadastra o canal */
                    InsertCanal(context, Canal, retorno);
                    // Rollback is driven by the retorno flag, not by an exception, so InsertCanal
                    // must set Sucesso false for any failure.
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    /* Comita a transação e finaliza o processo */
                    transaction.Commit();
                }
            }
        }

        private void InsertCanal(Context context, CanalCadastroDTO Canal, Retorno retorno)
        {
            // Runs on the caller's context, so the insert joins the open transaction and stays
            // uncommitted until Processo commits.
            var retCanal = new CanalBusiness().InsertCanalCadastro(context, Canal);
            if (!retCanal.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retCanal.Mensagem;
                return;
            }
        }
    }
}
