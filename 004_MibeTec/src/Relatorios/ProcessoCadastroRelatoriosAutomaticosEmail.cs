/*
 * Saves an automatic e-mail report registration and its day-of-week rows in one database
 * transaction, either as a new record (Processo) or as a change to an existing one
 * (ProcessoAlter). The DTO given to the constructor is shared by every step. The property
 * IdRelatoriosAutomaticosEmail carries the record id from the first step to the second, so the
 * main-record step must run first. Each helper reports failure only by setting Sucesso to false
 * and copying the business message onto the caller's Retorno. The caller rolls back as soon as it
 * sees that.
 */
using System;
using MibeTec.Global;
using SydeRo;
using QualeMex.Relatorios;
using ZenraVel.Retornos;

namespace MibeTec.Relatorios
{
    public class ProcessoCadastroRelatoriosAutomaticosEmail : ProcessoGame
    {
        /// <summary>
        /// Id of the main record from the last run: the new key after an insert, or the DTO's Id
        /// after an update. It keeps its earlier value until a main-record step succeeds.
        /// </summary>
        public int IdRelatoriosAutomaticosEmail { get; set; }

        private RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmails { get; set; }
        

        /// <summary>
        /// Fixed at zero, and the empty setter discards any value assigned to it.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        /// <summary>
        /// Reads the current local time on every get, so two reads can differ, and the empty setter
        /// discards assignments.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public ProcessoCadastroRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail)
        {
            RelatoriosAutomaticosEmails = RelatoriosAutomaticosEmail;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        /// <summary>
        /// Insert path: nothing is written unless both steps succeed, because either failure rolls
        /// back the open transaction before returning.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var trans = context.Database.BeginTransaction())
                {
                    InsertRelatoriosAutomaticosEmail(context, RelatoriosAutomaticosEmails, retorno);

                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    // Runs only after the main insert succeeded, since it needs the new id stored
                    // in IdRelatoriosAutomaticosEmail.
                    InsertRelatoriosAutomaticosEmailDiaSemana(context, RelatoriosAutomaticosEmails, retorno);

                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    trans.Commit();
                }
            }
        }

        //======ALTERAR CADASTRO=====

        public Retorno ProcessoAlter(Retorno retorno)
        {
            // Update path with the same all-or-nothing transaction as Processo. It returns the
            // same Retorno it was given, so the caller can read Sucesso and Mensagem from it
            // directly.
            using (var context = new Context())
            {
                using (var trans = context.Database.BeginTransaction())
                {
                    
                    UpdateRelatoriosAutomaticosEmail(context, RelatoriosAutomaticosEmails, retorno);

                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return retorno;
                    }

                    // Uses the id copied from the DTO by the update step. On failure the
                    // main-record update is rolled back as well.
                    UpdateRelatoriosAutomaticosEmailDiaSemana(context, RelatoriosAutomaticosEmails, retorno);

                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return retorno;
                    }

                    trans.Commit();
                }
            }

            return retorno;
        }
        //InsertRelatoriosAutomaticosEmail
        private void InsertRelatoriosAutomaticosEmail(Context context, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail, Retorno retorno)
        {
            // The business call gets the caller's context, which holds the open transaction, and
            // returns the new key in Data on success.
            var retornoVeiculoEmpresa = new RelatoriosAutomaticosEmailBusiness().InsertRelatoriosAutomaticosEmailCadastro(context, RelatoriosAutomaticosEmail);

            if (!retornoVeiculoEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoVeiculoEmpresa.Mensagem;
                return;
            }

            // Set only on success, so a failed insert leaves the previous value in place.
            IdRelatoriosAutomaticosEmail = retornoVeiculoEmpresa.Data;
        }

        private void InsertRelatoriosAutomaticosEmailDiaSemana(Context context, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail, Retorno retorno)
        {
            // Links the day-of-week rows to the main record through IdRelatoriosAutomaticosEmail,
            // which InsertRelatoriosAutomaticosEmail must already have set.
            var retornoVeiculoEmpresa = new RelatoriosAutomaticosEmailDiaSemanaBusiness().InsertRelatoriosAutomaticosEmailDiaSemana(context, RelatoriosAutomaticosEmail, IdRelatoriosAutomaticosEmail);

            if (!retornoVeiculoEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoVeiculoEmpresa.Mensagem;
                return;
            }
        }

        //======AlterarCadastro======
        private void UpdateRelatoriosAutomaticosEmail(Context context, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail, Retorno retorno)
        {
            var retornoVeiculoEmpresa = new RelatoriosAutomaticosEmailBusiness().AlterarRelatoriosAutomaticosEmail(context, RelatoriosAutomaticosEmail);

            if (!retornoVeiculoEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoVeiculoEmpresa.Mensagem;
                return;
            }

            // An update keeps the existing key, so the id comes from the DTO rather than from the
            // business result.
            IdRelatoriosAutomaticosEmail = RelatoriosAutomaticosEmail.Id;
        }

        private void UpdateRelatoriosAutomaticosEmailDiaSemana(Context context, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail, Retorno retorno)
        {
            // Calls the same business insert as the create path, keyed by the id taken from the
            // DTO in UpdateRelatoriosAutomaticosEmail.
            var retornoVeiculoEmpresa = new RelatoriosAutomaticosEmailDiaSemanaBusiness().InsertRelatoriosAutomaticosEmailDiaSemana(context, RelatoriosAutomaticosEmail, IdRelatoriosAutomaticosEmail);

            if (!retornoVeiculoEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoVeiculoEmpresa.Mensagem;
                return;
            }
        }
    }
}
