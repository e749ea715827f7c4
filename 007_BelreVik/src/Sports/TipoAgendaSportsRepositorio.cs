/*
 * Reads schedule types by company and client, or one by Id, and inverts a type's active flag. Each
 * entity-context use opens and disposes its own Context.
 */
using BelreVik.Base;
using WellaNix.Sports;
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using System.Data.Entity;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using System.Data.SqlClient;

namespace BelreVik.Sports
{
    public class TipoAgendaSportsRepositorio : BaseRepositorio<TipoAgendaSports>
    {
        public List<TipoAgendaSports> SelectTipoAgendaSportsPorEmpresa(int IdEmpresa, int? IdCliente)
        {
            using (var data = new Context())
            {
                // Under Entity Framework's default null handling, a null IdCliente matches only
                // rows whose IdCliente is null, not every row of the company.
                return data.TipoAgendaSports.Where(w => w.IdEmpresa == IdEmpresa && w.IdCliente == IdCliente && w.Ativo).OrderBy(o => o.Descricao).ToList();
            }
        }

        public TipoAgendaSportsDTO SelectTipoAgendaSportsPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // Null when the procedure returns no row for this Id.
            return Geral.ToList<TipoAgendaSportsDTO>(base.ExecuteDataTable("SelectTipoAgendaSportsPorId", ListaParametros)).FirstOrDefault();
        }

        public void AtivarDesativar(int Id)
        {
            using (var data = new Context())
            {
                // An unknown Id leaves entidade null, so the next line throws before anything is
                // saved.
                var entidade = data.TipoAgendaSports.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                data.SaveChanges();
            }
        }
    }
}
