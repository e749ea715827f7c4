/*
 * Lists, reads and toggles time slots through short-lived Contexts, and also offers one combo list
 * taken from a stored query through the inherited helpers.
 */
using SydeRo;
using WellaNix.Sports;
using System;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using ZenraVel.Funcoes;
using QualeMex.Sports;

namespace BelreVik.Sports
{
    public class HorarioRepositorio : BaseRepositorio<Horario>
    {
        public List<Horario> SelectHorario(string CampoBusca)
        {
            using (Context ctx = new Context())
            {
                // CampoBusca is ignored and every time slot is returned, active ones first, each
                // group in order of inclusion.
                return ctx.Horarios.OrderByDescending(o => o.Ativo).ThenBy(o => o.DataInclusao).ToList();
            }
        }

        public Horario SelectHorarioPorId(int Id)
        {
            using (Context ctx = new Context())
            {
                return ctx.Horarios.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Flips Ativo and stamps DataAtualizacao with local time; Id must exist, or the null from
        /// FirstOrDefault makes the next line throw.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                Horario Modalidade = ctx.Horarios.FirstOrDefault(f => f.Id == Id);
                Modalidade.Ativo = !Modalidade.Ativo;
                Modalidade.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Unlike the other methods, this one goes through ExecuteDataTable with an empty parameter
        /// list and maps rows to HorarioComboDTO, so no Ativo filter is applied in this code.
        /// </summary>
        public List<HorarioComboDTO> SelectComboHorario()
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            return Geral.ToList<HorarioComboDTO>(ExecuteDataTable("SelectComboHorario", ListaParametros));
        }
    }
}
