/*
 * Manages the responsible users assigned to a lead: adding one on a Context supplied by the
 * caller, and changing the status of an existing assignment. Both methods catch every exception
 * and return a failed Retorno. Only the status change also logs the exception through ErroBusiness
 * under the given user.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Leads;
using WellaNix.Leads;
using ZenraVel.Retornos;
using BelreVik.Leads;
using System;
using System.Globalization;

namespace MibeTec.Leads
{
    public class ResponsavelLeadBusiness : BaseBusiness<ResponsavelLeadDTO>
    {
        private readonly ResponsavelLeadRepositorio _responsavelLeadRepositorio;

        public ResponsavelLeadBusiness()
        {
            _responsavelLeadRepositorio = new ResponsavelLeadRepositorio();
        }

        /// <summary>
        /// IdUsuario is used only to attribute the error log entry; the repository call receives
        /// just the assignment id. The success text reports the responsible user as removed.
        /// </summary>
        public Retorno UpdateStatusResponsavelLead(int Id, int IdUsuario)
        {
            Retorno retorno = new Retorno();

            try
            {
                _responsavelLeadRepositorio.UpdateStatusResponsavelLead(Id);
                retorno.Mensagem = "Responsável removido com sucesso!";
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao remover o responsável";
            }

            return retorno;
        }

        /// <summary>
        /// Runs on the caller's context so the insert can share its transaction. Returns the new id
        /// in Data. A null save result or any exception gives Sucesso false with the same message
        /// and no logging.
        /// </summary>
        public Retorno<int> InsertResponsavelLead(Context context, ResponsavelLeadDTO responsavelLead)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var ResponsavelLeadEntidade = _responsavelLeadRepositorio.Save(context, InsertEntidade(responsavelLead));

                if (ResponsavelLeadEntidade != null)
                {
                    retorno.Data = ResponsavelLeadEntidade.Id;
                    retorno.Mensagem = "Responsável incluído com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar responsável";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar responsável";
            }

            return retorno;
        }

        /// <summary>
        /// Ordem is copied unchanged from the DTO; nothing here keeps it unique or in range for the
        /// lead.
        /// </summary>
        private ResponsavelLead InsertEntidade(ResponsavelLeadDTO responsavelLead)
        {
            var EntidadeBase = new ResponsavelLead
            {
                IdLead = responsavelLead.IdLead,
                IdResponsavel = responsavelLead.IdResponsavel,
                Ordem = responsavelLead.Ordem
            };

            EntidadeBase.Ativo = true;
            EntidadeBase.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return EntidadeBase;
        }
    }
}
