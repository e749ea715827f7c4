/*
 * Handles the link between a lead and a product it is interested in: inserting it on a Context
 * supplied by the caller, checking whether the pair already exists, and removing it.
 * ProcessoLeadProdutoInteresse calls the insert inside its transaction and rolls back when the
 * returned Retorno reports failure. The insert does not run the duplicate check itself, so a
 * caller that wants to avoid repeated pairs must call ValidaDuplicidade first.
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
    public class LeadProdutoInteresseBusiness : BaseBusiness<LeadDTO>
    {
        private readonly LeadProdutoInteresseRepositorio _leadProdutoInteresseRepositorio;

        public LeadProdutoInteresseBusiness()
        {
            _leadProdutoInteresseRepositorio = new LeadProdutoInteresseRepositorio();
        }

        /// <summary>
        /// Only IdLead and IdProdutoLead are taken from the DTO. A null save result and any
        /// exception both give Sucesso false with the same message, which the calling process
        /// copies into its own Retorno.
        /// </summary>
        public Retorno<int> InsertLeadProdutoInteresse(Context context, InsertLeadProdutoInteresseDTO leadProdutoInteresse)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var leadProdutoInteresseEntidade = _leadProdutoInteresseRepositorio.Save(context, InsertEntidade(leadProdutoInteresse));

                if (leadProdutoInteresseEntidade != null)
                {
                    retorno.Data = leadProdutoInteresseEntidade.Id;                    
                    retorno.Mensagem = "Interesse incluído com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Lead";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Lead";
            }

            return retorno;
        }

        /// <summary>
        /// Returns true when the first table of the repository's DataSet has at least one row,
        /// meaning the lead already has this product. False means no such row was found.
        /// </summary>
        public bool ValidaDuplicidade(int IdLead, int IdProdutoLead)
        {
            bool retorno = false;

            var resultado = _leadProdutoInteresseRepositorio.SelectVerificaDuplicidadeLeadProdutoInteresse(IdLead, IdProdutoLead);

            if (resultado.Tables[0].Rows.Count > 0)
            {
                retorno = true;
            }

            return retorno;
        }

        /// <summary>
        /// Reports success whenever the repository call returns without throwing; it does not check
        /// here whether a row with that id existed.
        /// </summary>
        public Retorno RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse)
        {
            Retorno retorno = new Retorno();

            try
            {
                _leadProdutoInteresseRepositorio.RemoveLeadProdutoInteresse(IdLeadProdutoInteresse);
                retorno.Mensagem = "O interesse foi removido com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao remover o interesse!";
            }

            return retorno;
        }

        private LeadProdutoInteresse InsertEntidade(InsertLeadProdutoInteresseDTO leadProdutoInteresse)
        {
            var EntidadeBase = new LeadProdutoInteresse
            {
                IdLead = leadProdutoInteresse.IdLead,                
                IdProdutoLead = leadProdutoInteresse.IdProdutoLead
            };

            EntidadeBase.Ativo = true;
            EntidadeBase.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return EntidadeBase;
        }
    }
}
