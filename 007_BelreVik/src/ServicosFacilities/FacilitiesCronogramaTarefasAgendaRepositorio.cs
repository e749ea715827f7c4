/*
 * Updates single agenda rows and justification rows of the facilities task schedule, opening one
 * short-lived Context per call. Each method loads the row whose Id matches with FirstOrDefault,
 * changes its fields, stamps DataAtualizacao with the local time, and calls SaveChanges before the
 * using block disposes the context. Removal is soft: DesativarTarefaAgenda and
 * ExcluirAgendaFacilitiesCronogramaTarefasJustificativa only set Ativo to false, so those rows
 * stay in storage.
 */
using SydeRo;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using BelreVik.Base;
using System;
using System.Linq;

namespace BelreVik.ServicosFacilities
{
	public class FacilitiesCronogramaTarefasAgendaRepositorio : BaseRepositorio<FacilitiesCronogramaTarefasAgenda>
	{
        public void DesativarTarefaAgenda(int IdFacilitiesCronogramaTarefaAgenda)
        {
            using (Context contexto = new Context())
            {
                // Callers must pass an existing Id, because FirstOrDefault yields null when
                // nothing matches and the next assignment then throws before anything is saved.
                FacilitiesCronogramaTarefasAgenda entidade = contexto.FacilitiesCronogramaTarefasAgenda.FirstOrDefault(f => f.Id == IdFacilitiesCronogramaTarefaAgenda);
                entidade.Ativo = false;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }
        public void EditarTarefaAgendaCronograma(int idFacilitiesCronogramaTarefas, string HorarioInicio, string HorarioTermino)
        {
            using (Context contexto = new Context())
            {
                FacilitiesCronogramaTarefasAgenda entidade = contexto.FacilitiesCronogramaTarefasAgenda.FirstOrDefault(f => f.Id == idFacilitiesCronogramaTarefas);
                // The start and end times are stored exactly as the strings given, with no parsing
                // and no check that the end comes after the start.
                entidade.HorarioInicio = HorarioInicio;
                entidade.HorarioTermino = HorarioTermino;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public void EditarAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa, string justificativa, int idTipoJustificativa)
        {
            using (Context contexto = new Context())
            {
                AgendaFacilitiesCronogramaTarefasJustificativa entidade = contexto.AgendaFacilitiesCronogramaTarefasJustificativa.FirstOrDefault(f => f.Id == idFacilitiesCronogramaTarefasJustificativa);
                entidade.DataAtualizacao = DateTime.Now;
                entidade.Justificativa = justificativa;
                // The type id is written to IdTipoAgendaJustificativa, and the new justification
                // text replaces the old one outright.
                entidade.IdTipoAgendaJustificativa = idTipoJustificativa;
                contexto.SaveChanges();
            }
        }

        public void ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa)
        {
            using (Context contexto = new Context())
            {
                AgendaFacilitiesCronogramaTarefasJustificativa entidade = contexto.AgendaFacilitiesCronogramaTarefasJustificativa.FirstOrDefault(f => f.Id == idFacilitiesCronogramaTarefasJustificativa);
                entidade.DataAtualizacao = DateTime.Now;
                entidade.Ativo = false;
                contexto.SaveChanges();
            }
        }

    }
    
}
