/*
 * Saves a new alert, or edits an existing one, together with its links to directorates, regions,
 * branches and job roles as one database transaction. Processo and ProcessoAlter each open one
 * SydeRo.Context and transaction, then call five write steps in a fixed order, all sharing that
 * context and one Retorno. Each step copies a failure's message into the shared Retorno. The
 * calling method then rolls back and stops, and only when all five steps succeed is the
 * transaction committed. The first step stores the alert's Id in IdAlerta and every later step
 * reads it, so the alert row must be written first.
 */
using QualeMex.Alertas;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;

namespace MibeTec.Alertas
{
    public class ProcessoCadastroAlerta : Global.ProcessoGame
    {
        /// <summary>
        /// Set by InsertAlerta from the saved row's Id or by UpdateAlerta from the DTO's Id, then
        /// read by each relationship step; it stays 0 until one of those succeeds.
        /// </summary>
        public int IdAlerta { get; set; }
        /// <summary>
        /// The DTO given to the constructor, used unchanged by both Processo and ProcessoAlter.
        /// </summary>
        private AlertaCadastroDTO Alertas { get; set; }

        //Constructors
        public ProcessoCadastroAlerta(AlertaCadastroDTO Alerta)
        {
            this.Alertas = Alerta;
        }

        /// <summary>
        /// The getter always returns 0 and assignments are discarded; DataReferencia likewise
        /// always returns the current time.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public override void ValidarProcesso(Retorno retorno)
        {
            
        }

        public override void Processo(Retorno retorno)
        {
            // One context and one transaction cover all five writes, so a failure in, say, the
            // branch links also undoes the alert row and the directorate and regional links
            // already written.
            using (var context = new SydeRo.Context())
            {
                using (var dbContextTransaction = context.Database.BeginTransaction())
                {

                    //Alerta
                    InsertAlerta(context, Alertas, retorno);
                    // The checks read the shared Retorno, which steps only ever set to false, so a
                    // Retorno that arrives already failed is rolled back right after the first
                    // step.
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    //Se for diretoria, gravar na tabela de relacionamento
                    InsertAlertaDiretoria(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    //Se for regional, gravar na tabela de relacionamento
                    InsertAlertaRegional(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    //Se for Filial, gravar na tabela de relacionamento
                    InsertAlertaFilial(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    //Se for Cargo, gravar na tabela de relacionamento
                    InsertAlertaCargo(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    // Reached only when no step reported a failure; leaving the using blocks
                    // without committing disposes the transaction.
                    dbContextTransaction.Commit();

                }
            }
        }

        /// <summary>
        /// Runs the same sequence as Processo for an existing alert, but hands the shared Retorno
        /// back so the caller gets either the failure message or the success state it passed in.
        /// </summary>
        public Retorno ProcessoAlter(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                using (var dbContextTransaction = context.Database.BeginTransaction())
                {

                    //Alerta
                    UpdateAlerta(context, Alertas, retorno);
                    // UpdateAlerta must run first because it copies the DTO's Id into IdAlerta for
                    // the link steps.
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return retorno;
                    }

                    //Se for diretoria, gravar na tabela de relacionamento
                    UpdateAlertaDiretoria(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return retorno;
                    }

                    //Se for regional, gravar na tabela de relacionamento
                    UpdateAlertaRegional(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return retorno;
                    }

                    //Se for Filial, gravar na tabela de relacionamento
                    UpdateAlertaFilial(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return retorno;
                    }

                    //Se for Cargo, gravar na tabela de relacionamento
                    UpdateAlertaCargo(context, Alertas, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return retorno;
                    }

                    dbContextTransaction.Commit();

                }
            }

            return retorno;
        }

        //Gravar o alerta
        private void InsertAlerta(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            AlertaBusiness _alertaBusiness = new AlertaBusiness();
            // The duplicate check and save happen in AlertaBusiness on this context; on failure
            // its message, such as the duplicate warning, is copied and IdAlerta keeps its old
            // value.
            Retorno<int> request = _alertaBusiness.InsertAlertaCadastro(context, Alerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }

            // Data holds the Id of the entity returned by the repository's Save.
            this.IdAlerta = request.Data;
        }

        //Gravar alerta de diretorias
        private void InsertAlertaDiretoria(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            // The full DTO and IdAlerta go to the directorate business class, which writes on the
            // same context so its rows share the transaction.
            Retorno<int> request = new AlertaDiretoriaBusiness().InsertAlertaDiretoria(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }

        //Gravar alerta de regionais
        private void InsertAlertaRegional(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            Retorno<int> request = new AlertaRegionalBusiness().InsertAlertaRegional(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }

        //Gravar alerta de filiais
        private void InsertAlertaFilial(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            Retorno<int> request = new AlertaFilialBusiness().InsertAlertaFilial(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }

        //Gravar alerta de cargos
        private void InsertAlertaCargo(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            // Last step before commit; a failure here still rolls back the alert and every link
            // written before it.
            Retorno<int> request = new AlertaCargoBusiness().InsertAlertaCargo(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }



        //Alterar alerta
        private void UpdateAlerta(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            // AlterarAlerta updates the alert on the same context; unlike InsertAlerta, the Id
            // comes from the DTO, not from a save.
            AlertaBusiness _alertaBusiness = new AlertaBusiness();
            Retorno request = _alertaBusiness.AlterarAlerta(context, Alerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }

            // The DTO's Id becomes IdAlerta so the following link steps attach to the edited
            // alert.
            this.IdAlerta = Alerta.Id;
        }

        //Alterar alerta de diretorias
        private void UpdateAlertaDiretoria(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            // Editing links calls the same InsertAlertaDiretoria used on creation, with the edited
            // DTO and the existing alert's Id; the regional, branch and role steps below follow
            // the same pattern.
            Retorno<int> request = new AlertaDiretoriaBusiness().InsertAlertaDiretoria(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }

        //Alterar alerta de regionais
        private void UpdateAlertaRegional(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            Retorno<int> request = new AlertaRegionalBusiness().InsertAlertaRegional(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }

        //Alterar alerta de filiais
        private void UpdateAlertaFilial(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            Retorno<int> request = new AlertaFilialBusiness().InsertAlertaFilial(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }

        //Alterar alerta de cargos
        private void UpdateAlertaCargo(SydeRo.Context context, AlertaCadastroDTO Alerta, Retorno retorno)
        {
            // Final edit step; its failure rolls back the alert update and every link written
            // before it.
            Retorno<int> request = new AlertaCargoBusiness().InsertAlertaCargo(context, Alerta, this.IdAlerta);

            if (!request.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = request.Mensagem;
                return;
            }
        }
    }
}
