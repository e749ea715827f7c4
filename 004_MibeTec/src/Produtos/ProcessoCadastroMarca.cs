/*
 * Wraps a brand insert in a ProcessoGame step using one Context and transaction, committing when
 * MarcaBusiness.InsertMarcaCadastro reports success and rolling back otherwise. Failure reaches
 * the caller only through the Retorno it passes in.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
namespace MibeTec.Produtos
{
    public class ProcessoCadastroMarca : ProcessoGame
    {
        public int IdMarca { get; set; }

        private MarcaCadastroDTO Marca { get; set; }

        /// <summary>
        /// Constant 0, with a setter that does nothing.
        /// </summary>
        public override int IdIndicador
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// Yields the current local time each time it is read; assignments have no effect.
        /// </summary>
        public override DateTime DataReferencia
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
            }
        }

        public ProcessoCadastroMarca(MarcaCadastroDTO marca)
        {
            Marca = marca;
        }

        /// <summary>
        /// Intentionally empty in effect: nothing is validated before Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// The Context passed to InsertMarca is the one that owns the transaction, so the brand row
        /// commits or rolls back with it.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var tran = context.Database.BeginTransaction())
                {
                    InsertMarca(context, Marca,retorno);

                    // Decided from the caller's retorno, which InsertMarca only ever sets to
                    // failure.
                    if (!retorno.Sucesso)
                    {
                        tran.Rollback();
                        return;
                    }
                    tran.Commit();

                }
            }
        }

        /// <summary>
        /// The outcome is judged solely by the Sucesso flag of the Retorno&lt;int&gt; from
        /// InsertMarcaCadastro, whose message is copied on failure.
        /// </summary>
        private void InsertMarca(Context context, MarcaCadastroDTO Marca, Retorno retorno)
        {
            var _MarcaBusiness = new MarcaBusiness();

            Retorno<int> var = _MarcaBusiness.InsertMarcaCadastro(context, Marca);

            if (var.Sucesso == false)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = var.Mensagem;
                return;
            }

        }
    }
}
