/*
 * Lists the exercise entries of one schedule through a stored procedure. It also inverts an
 * entry's Ativo flag, stamping DataAtualizacao with local time.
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
    public class AgendaExercicioSportsRepositorio : BaseRepositorio<AgendaExercicioSports>
    {        

        public List<AgendaExercicioSportsDTO> SelectAgendaExercicioSports(int IdAgendaSports)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAgendaSports", IdAgendaSports));
            return Geral.ToList<AgendaExercicioSportsDTO>(base.ExecuteDataTable("SelectAgendaExercicioSports", ListaParametros));
        }

        public void AtivarDesativar(int Id)
        {
            using (var data = new Context())
            {
                // An unknown Id leaves entidade null, so the following line throws before
                // SaveChanges runs.
                var entidade = data.AgendaExercicioSports.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                data.SaveChanges();
            }
        }
    }
}
