/*
 * Handles automatic e-mail report records. Listings, including the type combo and the robot
 * listing, go through ExecuteDataTable with a fresh ListaParametros each time. The toggle and
 * single read open their own Context, while the edit works on a Context supplied by the caller.
 */
using SydeRo;
using QualeMex.Global;
using QualeMex.Relatorios;
using WellaNix.Relatorios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace BelreVik.Relatorios
{
    public class RelatoriosAutomaticosEmailRepositorio : BaseRepositorio<RelatoriosAutomaticosEmail>
    {
        public void AtivarDesativarRelatoriosAutomaticosEmail(int idRelatoriosAutomaticosEmail)
        {
            using (var contexto = new Context())
            {
                var obj = contexto.RelatoriosAutomaticosEmails.FirstOrDefault(f => f.Id == idRelatoriosAutomaticosEmail);

                // Toggles rather than sets, so a second call restores the original Ativo value.
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = DateTime.Now;

                contexto.SaveChanges();
            }
        }
        public DataSet SelectCadastroRelatoriosAutomaticosEmail(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            var lista = ExecuteDataTable("SelectCadastroRelatoriosAutomaticosEmail", ListaParametros);
            // Wraps the result in a DataSet named "table"; adding a table already owned by another
            // DataSet throws.
            DataSet ds = new DataSet("table");
            ds.Tables.Add(lista);
            return ds;
        }
        public RelatoriosAutomaticosEmail SelectRelatoriosAutomaticosEmail(int IdRelatoriosAutomaticosEmail)
        {
            using (var contexto = new Context())
            {
                // Has no Ativo filter, so inactive records are returned too; an unknown id gives
                // null.
                return contexto.RelatoriosAutomaticosEmails.Where(w => w.Id == IdRelatoriosAutomaticosEmail).FirstOrDefault();
            }
        }
        public List<ValorDTO> SelectComboTipoRelatoriosAutomaticos()
        {
            // No parameters are sent, but the list is still replaced so none from an earlier call
            // remain.
            this.ListaParametros = new List<SqlParameter>();

            var lista = ExecuteDataTable("SelectTipoRelatoriosAutomaticosEmail", this.ListaParametros);

            return lista.ToList<ValorDTO>();
        }
        /// <summary>
        /// Copies only the type, frequency and Para fields from the DTO; all other columns keep
        /// their stored values. Edits on the caller's context, so it joins the caller's
        /// transaction.
        /// </summary>
        public void AlterarRelatoriosAutomaticosEmail(Context contexto, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmailDTO)
        {
            var obj = contexto.RelatoriosAutomaticosEmails.FirstOrDefault(f => f.Id == RelatoriosAutomaticosEmailDTO.Id);

            obj.IdTipoRelatoriosAutomaticosEmail = RelatoriosAutomaticosEmailDTO.IdTipoRelatoriosAutomaticosEmail;
            obj.IdTipoFrequencia = RelatoriosAutomaticosEmailDTO.IdTipoFrequencia;
            obj.Para = RelatoriosAutomaticosEmailDTO.Para;
            obj.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            this.Save(contexto, obj);
        }
        public List<RelatoriosAutomaticosEmailRoboDTO> SelectRelatoriosAutomaticosEmailRobo()
        {
            // Also sends an empty parameter list; each returned row becomes a
            // RelatoriosAutomaticosEmailRoboDTO.
            this.ListaParametros = new List<SqlParameter>();

            return (ExecuteDataTable("SelectRelatoriosAutomaticosEmailRobo", this.ListaParametros)).ToList<RelatoriosAutomaticosEmailRoboDTO>();
        }
    }
}
