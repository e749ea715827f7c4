/*
 * Handles a lead's product-interest rows: one method sends a lead id and a product id to a stored
 * procedure and returns its table inside a DataSet, and the other loads a row through Context and
 * flips its active flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WellaNix.Leads;
using BelreVik.Base;
using System.Linq;
using SydeRo;
using System.Data.SqlClient;

namespace BelreVik.Leads
{
    
    public class LeadProdutoInteresseRepositorio : BaseRepositorio<LeadProdutoInteresse>
    {
        public DataSet SelectVerificaDuplicidadeLeadProdutoInteresse(int IdLead, int IdProdutoLead)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdLead", IdLead));
            ListaParametros.Add(new SqlParameter("@IdProdutoLead", (int)IdProdutoLead));
            DataTable retorno = ExecuteDataTable("SelectVerificaDuplicidadeLeadProdutoInteresse", ListaParametros);
            return new DataSet ("table") { Tables = { retorno } };
        }

        public void RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse)
        {
            using (var _context = new Context())
            {
                var lead = _context.LeadProdutoInteresse.FirstOrDefault(f => f.Id == IdLeadProdutoInteresse);

                // This toggles rather than sets, so two calls with the same id restore the
                // original Ativo value, and each call stamps DataAtualizacao.
                lead.Ativo = !lead.Ativo;
                lead.DataAtualizacao = DateTime.Now;

                _context.SaveChanges();
            }
        }
    }
}
