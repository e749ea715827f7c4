/*
 * Inserts a Filial and links it to a Regional inside one database transaction. Processo opens a
 * Context and a transaction, then calls the private three-argument InsertFilial, which inserts the
 * Filial, keeps its new id in IdFilial, inserts the Regional-Filial link through
 * InsertRegionalFilial and then calls DesativarRegionalFilialAtivas for that pair. Each step
 * reports failure by setting Sucesso and Mensagem on the shared Retorno; Processo rolls back when
 * it sees Sucesso false and otherwise commits.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Filials
{
    public class ProcessoCadastroFilial : ProcessoGame
    {
        /// <summary>
        /// Holds the id returned by InsertFilialCadastro; it stays 0 until an insert succeeds and
        /// is then passed to the deactivation call.
        /// </summary>
        public int IdFilial { get; set; }
        private FilialCadastroDTO Filial { get; set; }

        /// <summary>
        /// Always 0; the empty setter discards any assignment.
        /// </summary>
        public override int IdIndicador
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Returns the current local time on each read, so two reads can differ; assignments are
        /// discarded.
        /// </summary>
        public override DateTime DataReferencia
        {
            get { return DateTime.Now; }
            set { }
        }

        /// <summary>
        /// Contrustor 
        /// </summary>
        /// <param name="filial"></param>
        public ProcessoCadastroFilial(FilialCadastroDTO filial) : base()
        {
            this.Filial = filial;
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
                    /* Cadastra Filial e Regional */
                    InsertFilial(context, Filial, retorno);
                    // A failure from either the Filial insert or the link insert reaches this
                    // point, so the transaction is rolled back and neither row is committed.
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

        /// <summary>
        /// Runs the same steps as the private InsertFilial, but also returns the Retorno&lt;int&gt;
        /// from InsertFilialCadastro, whose Data is the new Filial id. It opens no transaction of
        /// its own and works inside whatever the given context already has.
        /// </summary>
        public Retorno<int> InsertFilial(Context context, FilialCadastroDTO Filial, Retorno retorno, bool data)
        {
            var retFilial = new FilialBusiness().InsertFilialCadastro(context, Filial);
            if (!retFilial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retFilial.Mensagem;
                return retFilial;
            }

            // Stored before the link insert so that DesativarRegionalFilialAtivas below receives
            // the new id.
            IdFilial = retFilial.Data;
            InsertRegionalFilial(context, Filial, retorno, retFilial.Data);
            if (!retorno.Sucesso)
            {
                return retFilial;
            }

            // Reached only after the link insert succeeded; its result is not inspected, so this
            // step cannot make Processo roll back.
            new RegionalFilialBusiness().DesativarRegionalFilialAtivas(context, Filial.IdRegional, IdFilial);

            return retFilial;
        }

        private void InsertFilial(Context context, FilialCadastroDTO Filial, Retorno retorno)
        {
            var retFilial = new FilialBusiness().InsertFilialCadastro(context, Filial);
            if (!retFilial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retFilial.Mensagem;
                return;
            }

            IdFilial = retFilial.Data;
            InsertRegionalFilial(context, Filial, retorno, retFilial.Data);
            if (!retorno.Sucesso)
            {
                return;
            }

            new RegionalFilialBusiness().DesativarRegionalFilialAtivas(context, Filial.IdRegional, IdFilial);
        }

        /// <summary>
        /// Builds the link from the Filial's IdRegional and the newly generated idFilial and
        /// inserts it; on failure it copies the business message into retorno so that the caller
        /// stops.
        /// </summary>
        private void InsertRegionalFilial(Context context, FilialCadastroDTO Filial, Retorno retorno, int idFilial)
        {
            var RegionalFilialDTO = new RegionalFilialDTO();
            RegionalFilialDTO.IdRegional = Filial.IdRegional;
            RegionalFilialDTO.IdFilial = idFilial;

            var retFilial = new RegionalFilialBusiness().InsertRegionalFilialCadastro(context, RegionalFilialDTO);
            if (!retFilial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retFilial.Mensagem;
                return;
            }
        }

    }
}
