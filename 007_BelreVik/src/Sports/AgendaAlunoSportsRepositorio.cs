/*
 * Reads a schedule's student entries through stored procedures and flips an entry's active flag
 * through the entity context. AtivarDesativar loads one entity, inverts Ativo, stamps the local
 * time and saves.
 */
using BelreVik.Base;
using WellaNix.Sports;
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using ZenraVel.Funcoes;
using QualeMex.Sports;
using System.Data.SqlClient;

namespace BelreVik.Sports
{
    public class AgendaAlunoSportsRepositorio : BaseRepositorio<AgendaAlunoSports>
    {

        public List<AgendaAlunoSportsDTO> SelectAgendaAlunoSports(int IdAgendaSports)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAgendaSports", IdAgendaSports));
            return Geral.ToList<AgendaAlunoSportsDTO>(base.ExecuteDataTable("SelectAgendaAlunoSports", ListaParametros));
        }

        public AgendaAlunoSportsDTO SelectAgendaAlunoSportsPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // FirstOrDefault gives null when no row matches and the first row when the procedure
            // returns several.
            return Geral.ToList<AgendaAlunoSportsDTO>(base.ExecuteDataTable("SelectAgendaAlunoSportsPorId", ListaParametros)).FirstOrDefault();
        }

        public void AtivarDesativar(int Id)
        {
            using (var data = new Context())
            {
                // An unknown Id leaves entidade null, so the next line throws
                // NullReferenceException and nothing is saved.
                var entidade = data.AgendaAlunoSports.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                data.SaveChanges();
            }
        }
    }
}
