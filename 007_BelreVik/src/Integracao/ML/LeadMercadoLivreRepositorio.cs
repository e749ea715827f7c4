/*
 * Handles LeadMercadoLivre records in two ways. One checks for a duplicate lead through the Entity
 * Framework context passed in. The other hands a lead id to the database command
 * TriggerLeadMercadoLivre through the inherited ExecuteNonQuery.
 */
using System.Data.SqlClient;
using System;
using System.Linq;
using System.Data.Entity;
using BelreVik.Base;
using WellaNix.MercadoLivre;
using System.Collections.Generic;
using SydeRo;
using QualeMex.MercadoLivre;

namespace BelreVik.Integracao.ML
{

    public class LeadMercadoLivreRepositorio : BaseRepositorio<LeadMercadoLivre>
    {
        //verifica se o lead já existe
        public bool VerificaDuplicidadeLead(Context context, InsertLeadMercadoLivreDTO lead)
        {
            bool Existe = true;

            // Counts every row with the same codigo. A count of one or more, duplicates included,
            // yields true, and the initial value is always overwritten by one of the two branches.
            if (context.LeadMercadoLivre.Where(w => w.codigo == lead.codigo).Count() > 0)
            {
                Existe = true;
            }
            else
            {
                Existe = false;
            }
            return Existe;
        }


        //dispara a procedure que executa o programa de filtros
        public bool TriggerLeadMercadoLivre(int IdLead)
        {

            bool Executado = false;
            try
            {
                // ListaParametros is inherited state on the repository instance and is replaced
                // with a fresh list on each call.
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdLeadML", IdLead));
                ExecuteNonQuery("TriggerLeadMercadoLivre", ListaParametros);
                Executado = true;
            }
            catch (Exception)
            { 
               // Any exception from the call is swallowed, so false only says that something
               // failed, without the cause. True only means that no exception was thrown.
               Executado = false;
            }

            return Executado;
        }
    }
}
