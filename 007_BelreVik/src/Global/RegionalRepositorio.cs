/*
 * Manages regional records: a stored procedure feeds the registration grid, while lookups, the
 * active toggle and edits use Context. Most methods open their own Context, but AlterarRegional
 * works in the one the caller passes, copying the DTO fields, including IdCanal, onto the loaded
 * entity before the inherited Save. SelectDiretoriaRegional reads the diretoria currently linked
 * to a regional.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class RegionalRepositorio : BaseRepositorio<Regional>
    {
        public DataSet SelectCadastroRegional(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            var table = ExecuteDataTable("SelectCadastroRegional", ListaParametros);
            // Wraps the result table in a DataSet named "table".
            var ds = new DataSet("table") { Tables = { table } };
            return ds;
        }

        public void AtivarDesativarRegional(int idRegional)
        {
            using (var contexto = new Context())
            {
                var regional = contexto.Regionals.FirstOrDefault(f => f.Id == idRegional);
                regional.Ativo = !regional.Ativo;
                regional.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public Regional SelectRegional(int IdRegional)
        {
            using (var contexto = new Context())
            {
                // Returns null for an unknown id or an inactive regional.
                return contexto.Regionals.Where(w => w.Id == (IdRegional) && w.Ativo == true).ToList().FirstOrDefault();
            }
        }

        public int SelectDiretoriaRegional(int IdRegional)
        {
            using (var contexto = new Context())
            {
                // The regional must have an active diretoria link; without one, FirstOrDefault
                // gives null and reading IdDiretoria throws NullReferenceException. With several
                // active links, the first one returned wins.
                return contexto.DiretoriaRegionals.Where(w => w.IdRegional == (IdRegional) && w.Ativo == true).FirstOrDefault().IdDiretoria;
            }
        }

        public void AlterarRegional(Context contexto, RegionalCadastroDTO RegionalDTO)
        {
            // A missing id makes Regional null, and the first assignment throws.
            Regional Regional = contexto.Regionals.FirstOrDefault(f => f.Id == RegionalDTO.Id);
            Regional.Nome = RegionalDTO.Nome;
            Regional.Descricao = RegionalDTO.Descricao;
            Regional.IdEmpresa = RegionalDTO.IdEmpresa;
            Regional.IdCanal = RegionalDTO.IdCanal;
            Regional.Codigo = RegionalDTO.Codigo;
            Regional.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Save(Regional);
        }

    }
}
