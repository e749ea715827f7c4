/*
 * Reads and updates Familia rows for one company. Listings pass named parameters to the inherited
 * ExecuteDataTable, and the toggle, single read and edit each work inside a Context they open and
 * dispose themselves.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Produtos;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace BelreVik.Produtos
{
    public class FamiliaRepositorio : BaseRepositorio<Familia>
    {
        public List<FamiliaDTO> SelectComboFamilia(int idEmpresa)
        {
            // Replaces the shared parameter list so nothing from a previous call on this instance
            // is sent.
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            var lista = this.ExecuteDataTable("SelectFamiliaCombo", this.ListaParametros);

            return lista.ToList<FamiliaDTO>();
        }
        public DataSet SelectCadastroFamilia(int IdEmpresa, bool Status, string CampoBusca)
        {
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@Status", Status));
            this.ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            var lista = this.ExecuteDataTable("SelectCadastroFamilia", this.ListaParametros);
            // The table is wrapped in a DataSet named "table"; Tables.Add throws if the table is
            // already owned by another DataSet.
            DataSet ds = new DataSet("table");
            ds.Tables.Add(lista);
            return ds;
        }
        public void AtivarDesativarFamilia(int idFamilia)
        {
            using (var contexto = new Context())
            {
                var obj = contexto.Familias.FirstOrDefault(f => f.Id == idFamilia);

                // Toggles rather than sets, so calling it twice leaves Ativo as it was.
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = DateTime.Now;

                contexto.SaveChanges();
            }
        }
        public Familia SelectFamilia(int IdFamilia)
        {
            using (var contexto = new Context())
            {
                // Inactive or unknown ids give null, since only rows with Ativo true are matched.
                return contexto.Familias.Where(w => w.Id == IdFamilia && w.Ativo == true).ToList().FirstOrDefault();
            }
        }
        public void AlterarFamilia(FamiliaCadastroDTO FamiliaDTO)
        {
            using (var contexto = new Context())
            {

                // Only Nome and IdEmpresa are copied from the DTO; every other column keeps its
                // stored value.
                var familia = contexto.Familias.FirstOrDefault(f => f.Id == FamiliaDTO.Id);
                familia.Nome = FamiliaDTO.Nome;
                familia.IdEmpresa = FamiliaDTO.IdEmpresa;
                familia.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                this.Save(familia);
            }
        }
    }
}
