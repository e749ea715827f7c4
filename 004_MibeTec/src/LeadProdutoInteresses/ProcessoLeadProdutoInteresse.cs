/*
 * Inserts one product-interest record for a lead inside a single database transaction and exposes
 * the new record's id. The constructor stores the DTO and takes the executor from its IdUsuario.
 * Processo then opens a context and a transaction and hands both to InsertLeadProdutoInteresse.
 * That method calls LeadProdutoInteresseBusiness and copies its failure or success into the shared
 * Retorno, and the transaction is committed only when that Retorno still reports success.
 */
using MibeTec.Global;
using QualeMex.Leads;
using ZenraVel.Retornos;
using MibeTec.Leads;
using SydeRo;
using System.Data.Entity;

namespace MibeTec.LeadProdutoInteresses
{
    public class ProcessoLeadProdutoInteresse : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdLeadProdutoInteresse { get; set; }

        private InsertLeadProdutoInteresseDTO LeadProdutoInteresse { get; set; }

        /// <summary>
        /// Always reads as 0 and ignores assignments, so this process carries no indicator.
        /// </summary>
        public override int IdIndicador
        {
            get { return 0; }
            set {  }
        }

        /// <summary>
        /// Evaluated on every read, so two reads return different current local times.
        /// </summary>
        public override System.DateTime DataReferencia
        {
            get { return System.DateTime.Now; }
            set { }
        }

        public override void ValidarProcesso(Retorno retorno)
        {
            
        }

        public ProcessoLeadProdutoInteresse(InsertLeadProdutoInteresseDTO leadProdutoInteresse)
        {
            this.LeadProdutoInteresse = leadProdutoInteresse;
            this.IdExecutor = leadProdutoInteresse.IdUsuario;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var trans = context.Database.BeginTransaction())
                {
                    InsertLeadProdutoInteresse(context, this.LeadProdutoInteresse, retorno);

                    // The business call catches its own exceptions and reports them through
                    // Sucesso, so this flag is the only signal for undoing the insert.
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    trans.Commit();
                }
            }
        }

        private void InsertLeadProdutoInteresse(Context context, InsertLeadProdutoInteresseDTO LeadProdutoInteresse, Retorno retorno)
        {
            var resultado = new LeadProdutoInteresseBusiness().InsertLeadProdutoInteresse(context, LeadProdutoInteresse);

            if (!resultado.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = resultado.Mensagem;
                return;
            }

            retorno.Mensagem = "Interesse incluído com sucesso!";
            // Set just before Processo commits, so read it only after Processo has returned
            // without error.
            this.IdLeadProdutoInteresse = resultado.Data;
        }
    }
}
