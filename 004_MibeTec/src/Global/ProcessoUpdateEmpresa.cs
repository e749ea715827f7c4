/*
 * Updates an existing company and its designer record together inside one transaction on a shared
 * Context. Processo runs UpdateEmpresa first and UpdateDesignerEmpresa second, and it rolls back
 * and stops as soon as either sets Sucesso false on the shared Retorno. When the incoming
 * DesignerEmpresa has a logo, every existing designer record of the company is deactivated before
 * the update, within the same transaction.
 */
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using MibeTec.Global;

namespace MibeTec.Global
{
    public class ProcessoUpdateEmpresa : ProcessoGame
    {
        public EmpresaDTO Empresa { get; set; }
        public DesignerEmpresaDTO DesignerEmpresa { get; set; }

        /// <summary>
        /// Same fixed IdIndicador and DataReferencia as the registration process; assigned values
        /// are ignored.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

      
        public ProcessoUpdateEmpresa(EmpresaDTO empresa, DesignerEmpresaDTO designerEmpresa)
        {
            Empresa = empresa;
            DesignerEmpresa = designerEmpresa;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    // As in the registration process, the checks assume retorno starts with
                    // Sucesso true.
                    UpdateEmpresa(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    UpdateDesignerEmpresa(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    transaction.Commit();

                    return;
                }
            }
        }

        #region <Empresa>

        private void UpdateEmpresa(Context context, Retorno retorno)
        {
            var empresaBusiness = new EmpresaBusiness();
            var retornoUpdateEmpresa = empresaBusiness.UpdateEmpresa(context, Empresa);

            if (!retornoUpdateEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoUpdateEmpresa.Mensagem;

                return;
            }
        }

        #endregion

        #region <DesignerEmpresa>

        private void UpdateDesignerEmpresa(Context context, Retorno retorno)
        {
            //Verifica se o logo está preenchido para cadastrar.
            if (!string.IsNullOrEmpty(DesignerEmpresa.Logo))
            {
                // A null or empty Logo skips the deactivation and goes straight to the update.
                // Example: Logo "" leaves the existing rows as they are before
                // UpdateDesignerEmpresa runs.
                DesativarTodosPorEmpresa(context, retorno);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }

            var designerEmpresaBusiness = new DesignerEmpresaBusiness();
            // Runs after the deactivation so both share the transaction; a failure here also
            // undoes the deactivation through the rollback in Processo.
            var retornoDesignerEmpresa = designerEmpresaBusiness.UpdateDesignerEmpresa(context, DesignerEmpresa);

            if (!retornoDesignerEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoDesignerEmpresa.Mensagem;

                return;
            }
        }

        private void DesativarTodosPorEmpresa(Context context, Retorno retorno)
        {
            var designerEmpresaBusiness = new DesignerEmpresaBusiness();
            // Uses DesignerEmpresa.IdEmpresa rather than Empresa, so that DTO must carry the
            // company id. The business call logs its own errors and returns failure instead of
            // throwing.
            var retornoDesignerEmpresa = designerEmpresaBusiness.DesativarTodosPorEmpresa(context, DesignerEmpresa.IdEmpresa);

            if (!retornoDesignerEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoDesignerEmpresa.Mensagem;

                return;
            }
        }

        #endregion
    }
}
