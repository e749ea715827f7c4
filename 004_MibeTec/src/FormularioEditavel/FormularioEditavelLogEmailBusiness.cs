/*
 * Records one e-mail log row for an editable form by saving it on a Context the caller passes in.
 * The row holds the form id, the address and the user. The public method maps the DTO through the
 * private overload and reports either the saved Id or the failure in a Retorno<int>.
 */
using SydeRo;
using QualeMex.FormularioEditavel;
using WellaNix.Formularios;
using ZenraVel.Retornos;
using BelreVik.FormularioEditavels;
using System;
using MibeTec.Base;
using System.Globalization;

namespace MibeTec.FormularioEditavel
{
    public class FormularioEditavelLogEmailBusiness : BaseBusiness<FormularioEditavelLogEmailDTO>
    {
        private readonly FormularioEditavelLogEmailRepositorio _FormularioEditavelLogEmailRepositorio;

        public FormularioEditavelLogEmailBusiness()
        {
            _FormularioEditavelLogEmailRepositorio = new FormularioEditavelLogEmailRepositorio();
        }

        /// <summary>
        /// Exceptions are caught and their message returned. A null from Save is reported with the
        /// same "Erro ao Salvar email" text the recipient insert uses, so callers can tell failure
        /// only from Sucesso.
        /// </summary>
        public Retorno<int> InsertFormularioEditavelLogEmail(Context context, FormularioEditavelLogEmailDTO FormularioEditavelLogEmail)
        {
            var retorno = new Retorno<int>();

            try
            {
                var FEEmail = _FormularioEditavelLogEmailRepositorio.Save(context, InsertFormularioEditavelLogEmail(FormularioEditavelLogEmail));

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

        private FormularioEditavelLogEmail InsertFormularioEditavelLogEmail(FormularioEditavelLogEmailDTO FormularioEditavelLogEmail)
        {
            var result = new FormularioEditavelLogEmail()
            {
                IdFormularioEditavel = FormularioEditavelLogEmail.IdFormularioEditavel,
                Email = FormularioEditavelLogEmail.Email,
                IdUsuario = FormularioEditavelLogEmail.IdUsuario
            };

            // Log rows start active, stamped with the current local time, with DataAtualizacao
            // null.
            result.Ativo = true;
            result.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            result.DataAtualizacao = null;

            return result;
        }

    }
}
