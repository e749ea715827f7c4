/*
 * Saves a file record attached to a lead through LeadArquivoRepositorio and returns its new id.
 * InsertLeadArquivo stamps the DTO, maps it with InsertEntidade and calls Save without a caller
 * context. A null result or an exception becomes a failed Retorno.
 */
using MibeTec.Base;
using QualeMex.Leads;
using WellaNix.Leads;
using ZenraVel.Retornos;
using BelreVik.Leads;
using System;
using System.Drawing.Imaging;
using System.Globalization;

namespace MibeTec.Leads
{
    public class LeadArquivoBusiness : BaseBusiness<LeadArquivoDTO>
    {
        private readonly LeadArquivoRepositorio _leadArquivoRepositorio;

        public LeadArquivoBusiness()
        {
            _leadArquivoRepositorio = new LeadArquivoRepositorio();
        }

        /// <summary>
        /// Writes Ativo and DataInclusao onto the caller's DTO as a side effect. Unlike most
        /// inserts in this layer, it passes the exception's own message back to the caller instead
        /// of a fixed text.
        /// </summary>
        public Retorno<int> InsertLeadArquivo(LeadArquivoDTO LeadArquivo)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {

                LeadArquivo.Ativo = true;
                LeadArquivo.DataInclusao = System.DateTime.Now;
                var LeadArquivoSalvo = _leadArquivoRepositorio.Save(InsertEntidade(LeadArquivo));

                if (LeadArquivoSalvo != null)
                {
                    retorno.Data = LeadArquivoSalvo.Id;

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Arquivo salvo com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o arquivo";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Public, so callers can build the entity without saving it. The entity's Ativo and
        /// DataInclusao are set here whatever the DTO holds.
        /// </summary>
        public LeadArquivo InsertEntidade(LeadArquivoDTO LeadArquivo)
        {
            var EntidadeBase = new LeadArquivo
            {
                IdLead = LeadArquivo.IdLead,
                IdUsuario = LeadArquivo.IdUsuario,
                GUID = LeadArquivo.GUID,
                Arquivo = LeadArquivo.Arquivo,
                Observacao = LeadArquivo.Observacao
            };

            EntidadeBase.Ativo = true;
            EntidadeBase.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return EntidadeBase;
        }
    }
}
