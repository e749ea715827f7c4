/*
 * Runs the registration of a form as a ProcessoGame step. Processo opens a Context and a database
 * transaction, inserts the form through FormularioBusiness, and then links it to each selected
 * cargo id. The first failing insert copies its message into the shared Retorno and the
 * transaction is rolled back; otherwise it is committed. On success both IdFormulario and
 * retorno.Data hold the new form id.
 */
using MibeTec.Global;
using QualeMex.Formularios;
using SydeRo;
using ZenraVel.Retornos;
using WellaNix.Formularios;
using System.Linq;
using BelreVik.Formularios;

namespace MibeTec.Formularios
{
    public class ProcessoCadastroFormularioBusiness : ProcessoGame
    {
        public int IdFormulario { get; set; }
        public int IdQuestionario { get; set; }
        private FormularioCadastroDTO Formularios { get; set; }
        private QuestionarioCadastroDTO Questionarios { get; set; }
        /// <summary>
        /// Both overrides discard assignments. IdIndicador always reads 0, and DataReferencia reads
        /// the current time on each access.
        /// </summary>
        public override int IdIndicador { get => default; set { } }
        public override System.DateTime DataReferencia { get => System.DateTime.Now; set { } }
        public ProcessoCadastroFormularioBusiness(FormularioCadastroDTO Formulario)
        {
            this.Formularios = Formulario;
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
                    // Commit happens only if retorno.Sucesso is still true at this point, since
                    // the insert helpers set it only to false, never to true. An exception thrown
                    // inside leaves the using blocks without reaching Commit.
                    InsertFormulario(context, Formularios, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }

            }

        }

        private void InsertFormulario(Context context, FormularioCadastroDTO Formulario, Retorno retorno)
        {
            var Retorno = new FormularioBusiness().InsertFormularioCadastro(context, Formulario);

            if (!Retorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = Retorno.Mensagem;
                return;
            }

            IdFormulario = Retorno.Data;
            retorno.Data = Retorno.Data;
            // Cargo links are created only after the form exists, using its new id.
            InsertFormularioCargo(context, Formulario, retorno, IdFormulario);

            if (!retorno.Sucesso)
            {
                return;
            }
        }

        private void InsertFormularioCargo(Context context, FormularioCadastroDTO formulario, Retorno retorno, int idFormulario)
        {
            // Inserts one link per entry in IdCargo and stops at the first failure. An empty list
            // adds no links and the form is still committed.
            foreach (var idCargo in formulario.IdCargo.ToList())
            {
                var Retorno = new FormularioBusiness().InsertFormularioCargo(context, idFormulario, idCargo);

                if (!Retorno.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = Retorno.Mensagem;
                    return;
                }
            }
        }
    }
}
