/*
 * Manages filial records: a stored procedure returns the registration grid, filtered by company,
 * status and search text and wrapped in a DataSet, while lookup, the active-flag toggle and edits
 * go through Context. Each of those opens and disposes its own Context; the edit copies the DTO's
 * name, description, company, Sigla and code onto the loaded entity and passes it to the inherited
 * Save.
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
    public class FilialRepositorio : BaseRepositorio<Filial>
    {
        public DataSet SelectCadastroFilial(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            var table = ExecuteDataTable("SelectCadastroFilial", ListaParametros);
            // The result table becomes the only table of a DataSet named "table".
            var ds = new DataSet("table") { Tables = { table } };
            return ds;
        }

        public void AtivarDesativarFilial(int idFilial)
        {
            using (var contexto = new Context())
            {
                // A missing id leaves filial null, and the toggle line then throws
                // NullReferenceException.
                var filial = contexto.Filials.FirstOrDefault(f => f.Id == idFilial);
                filial.Ativo = !filial.Ativo;
                filial.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public Filial SelectFilial(int IdFilial)
        {
            using (var contexto = new Context())
            {
                // Inactive and unknown ids both yield null.
                return contexto.Filials.Where(w => w.Id == (IdFilial) && w.Ativo == true).ToList().FirstOrDefault();
            }
        }

        public void AlterarFilial(FilialCadastroDTO FilialDTO)
        {
            using (var contexto = new Context())
            {
                Filial Filial = contexto.Filials.FirstOrDefault(f => f.Id == FilialDTO.Id);
                Filial.Nome = FilialDTO.Nome;
                Filial.Descricao = FilialDTO.Descricao;
                Filial.IdEmpresa = FilialDTO.IdEmpresa;
                Filial.Sigla = FilialDTO.Sigla;
                Filial.Codigo = FilialDTO.Codigo;
                // The update stamp is the current local time.
                Filial.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                Save(Filial);
            }
        }
    }
}
