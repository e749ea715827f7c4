using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Diretorias
{
    /// <summary>
    /// Registers a directorate inside a transaction; unlike branch and region, it has no parent
    /// link to create.
    /// </summary>
    public class ProcessoCadastroDiretoria :  ProcessoGame
    {
        /// <summary>
        /// Never set by this class, so it stays 0.
        /// </summary>
        public int IdDiretoria { get; set; }
        private DiretoriaCadastroDTO Diretoria { get; set; }

        public override int IdIndicador
        {
            get { return 0; }
            set { }
        }

        public override DateTime DataReferencia
        {
            get { return DateTime.Now; }
            set { }
        }

        /// <summary>
        /// Contrustor 
        /// </summary>
        /// <param name="diretoria"></param>
        public ProcessoCadastroDiretoria(DiretoriaCadastroDTO diretoria) : base()
        {
            this.Diretoria = diretoria;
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
                    /* Cadastra a Diretoria */
                    InsertDiretoria(context, Diretoria, retorno);
                    // Rollback depends on InsertDiretoria setting Sucesso false, because errors
                    // from the insert do not throw.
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

        private void InsertDiretoria(Context context, DiretoriaCadastroDTO Diretoria, Retorno retorno)
        {
            // Uses the shared context, so the insert commits or rolls back along with the
            // transaction in Processo.
            var retDiretoria = new DiretoriaBusiness().InsertDiretoriaCadastro(context, Diretoria);
            if (!retDiretoria.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retDiretoria.Mensagem;
                return;
            }

        }

    }
}
