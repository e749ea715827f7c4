/*
 * Manages channel records for a company over two data paths. The registration listing runs a
 * stored procedure through the inherited ExecuteDataTable helper. Every other method opens its own
 * Context and disposes it when the call ends. The toggle commits with SaveChanges on that context,
 * while the edit hands the loaded entity to the inherited Save.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class CanalRepositorio : BaseRepositorio<Canal>
    {
        public DataSet SelectCadastroCanal(int IdEmpresa, bool Status, string CampoBusca)
        {
            #region Seleciona os Canais.

            // ListaParametros is inherited state that is replaced at the start of each query, so
            // parameters from an earlier call never reach this procedure.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            var Canais = ExecuteDataTable("SelectCadastroCanal", ListaParametros);
            #endregion

            #region monta o DataSet

            // Wraps the single result table in a DataSet named table for callers that expect a
            // DataSet rather than a DataTable.
            DataSet ds = new DataSet("table")
            {
                Tables = { Canais }
            };

            #endregion
            return ds;
        }

        public void AtivarDesativarCanal(int idCanal)
        {
            using (Context contexto = new Context())
            {
                var canal = contexto.Canals.Where(f => f.Id == idCanal).FirstOrDefault();
                // Flips the flag rather than setting it, so calling twice restores the original
                // state.
                canal.Ativo = !canal.Ativo;
                canal.DataAtualizacao = System.DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public Canal SelectCanal(int IdCanal)
        {
            using (Context context = new Context())
            {
                // Only active channels are returned, so an inactive or unknown id yields null.
                return context.Canals.Where(w => w.Id == IdCanal && w.Ativo == true).ToList().FirstOrDefault();
            }
        }

        public void AlterarCanal(CanalCadastroDTO CanalDTO)
        {
            using (Context contexto = new Context())
            {
                var canal = contexto.Canals.Where(f => f.Id == CanalDTO.Id).FirstOrDefault();

                canal.Nome = CanalDTO.Nome;
                canal.Descricao = CanalDTO.Descricao;
                canal.IdEmpresa = CanalDTO.IdEmpresa;
                canal.Codigo = CanalDTO.Codigo;
                canal.DataAtualizacao = Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                base.Save(canal);
            }
        }
    }
}
