/*
 * Inserts one e-mail recipient row for an editable form on a Context supplied by the caller, so
 * the insert belongs to that caller's unit of work. UpdateRespostaEditavel uses it after
 * deactivating the form's previous rows.
 */
using SydeRo;
using QualeMex.FormularioEditavel;
using WellaNix.Formularios;
using ZenraVel.Retornos;
using System;
using BelreVik.FormularioEditavels;
using MibeTec.Base;
using System.Globalization;

namespace MibeTec.FormularioEditavel
{
    public class FormularioEditavelEmailBusiness : BaseBusiness<FormularioEditavelEmailDTO>
    {
        private readonly FormularioEditavelEmailRepositorio _FormularioEditavelEmailRepositorio;

        public FormularioEditavelEmailBusiness()
        {
            _FormularioEditavelEmailRepositorio = new FormularioEditavelEmailRepositorio();
        }

        /// <summary>
        /// Returns the saved row's Id in Data. A null from Save gives "Erro ao Salvar email"; an
        /// exception is caught and its message returned with Sucesso false. Failures never throw to
        /// the caller, so callers must check Sucesso.
        /// </summary>
        public Retorno<int> InsertFormularioEditavelEmail(Context context, FormularioEditavelEmailDTO FormularioEditavelEmail)
        {
            var retorno = new Retorno<int>();

            try
            {
                var FEEmail = _FormularioEditavelEmailRepositorio.Save(context, InsertFormularioEditavelEmail(FormularioEditavelEmail));

                if (FEEmail != null)
                {
                    retorno.Data = FEEmail.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar email";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;

        }

        private FormularioEditavelEmail InsertFormularioEditavelEmail(FormularioEditavelEmailDTO FormularioEditavelEmail)
        {
            var result = new FormularioEditavelEmail()
            {
                IdFormularioEditavel = FormularioEditavelEmail.IdFormularioEditavel,
                Descricao = FormularioEditavelEmail.Descricao,
                Email = FormularioEditavelEmail.Email
            };

            // New rows start active, stamped with the current local time and with no update date.
            // This is what lets the deactivate-then-insert step in UpdateRespostaEditavel replace
            // a form's list.
            result.Ativo = true;
            result.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            result.DataAtualizacao = null;

            return result;
        }

    }
}
