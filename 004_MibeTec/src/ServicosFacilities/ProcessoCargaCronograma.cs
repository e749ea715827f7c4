using System;
using System.Collections.Generic;
using System.Linq;
using MibeTec.Global;
using QualeMex.ServicosFacilities;
using SydeRo;
using ZenraVel.Enums;
using ZenraVel.Retornos;

namespace MibeTec.ServicosFacilities
{
    /// <summary>
    /// Loads a spreadsheet of maintenance schedules inside one transaction. Each row names, by
    /// text, the user, the client, the schedule, the task (by its QR code), the form, the building
    /// and the room; the schedule and the task are created when missing, and the task is put in
    /// the user's agenda for the row's date and time range. The indicator is always 0 and the
    /// reference date is always now.
    /// </summary>
    public class ProcessoCargaCronograma : ProcessoGame
    {
        List<CargaCronogramaDTO> ListaCronograma { get; set; }

        public override Int32 IdIndicador
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override DateTime DataReferencia
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
            }
        }

        public ProcessoCargaCronograma(List<CargaCronogramaDTO> listaCronograma)
        {
            ListaCronograma = listaCronograma;
        }

        /// <summary>
        /// No validation step; Processo runs on any list.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
            return;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                // All rows share this transaction, so one failed row rolls back the whole sheet.
                using (var transaction = context.Database.BeginTransaction())
                {
                    SalvarCronograma(context, ListaCronograma, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    else
                        transaction.Commit();

                    return;
                }
            }
        }

        /// <summary>
        /// Stops at the first row whose user, client or form is unknown, or whose save fails.
        /// </summary>
        public void SalvarCronograma(Context context, List<CargaCronogramaDTO> listaCronograma, Retorno retorno)
        {
            int ordem = 0;

            foreach (var Cronograma in listaCronograma)
            {
                var usuario = context.Usuarios.FirstOrDefault(s => s.IdEmpresa == Cronograma.IdEmpresa && s.Codigo == Cronograma.Codigo_Usuario && s.Ativo);
                var cliente = context.Cliente.FirstOrDefault(s => s.IdEmpresa == Cronograma.IdEmpresa && s.Codigo == Cronograma.Codigo_Cliente && s.Ativo);
                var formulario = context.Formularios.FirstOrDefault(s => s.IdEmpresa == Cronograma.IdEmpresa && s.Nome == Cronograma.Formulario && s.Ativo);

                if (usuario == null || cliente == null || formulario == null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = usuario == null ? "Usuário não encontrado: " + Cronograma.Codigo_Usuario
                                     : cliente == null ? "Cliente não encontrado: " + Cronograma.Codigo_Cliente
                                     : "Formulário não encontrado: " + Cronograma.Formulario;
                    return;
                }

                // The schedule is matched by name within the client; a new one belongs to the
                // row's user.
                var cronograma = context.FacilitiesCronogramas.FirstOrDefault(s => s.IdEmpresa == Cronograma.IdEmpresa && s.IdCliente == cliente.Id && s.Nome == Cronograma.Nome_Cronograma && s.Ativo);
                int idCronograma;

                if (cronograma != null)
                    idCronograma = cronograma.Id;
                else
                {
                    var insertCronograma = new FacilitiesCronogramaBusiness().InsertUpdateFacilitiesCronograma(context, new FacilitiesCronogramaDTO()
                    {
                        Nome = Cronograma.Nome_Cronograma,
                        IdCliente = cliente.Id,
                        IdUsuario = usuario.Id,
                        IdEmpresa = Cronograma.IdEmpresa
                    });

                    if (!insertCronograma.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertCronograma.Mensagem;
                        return;
                    }

                    idCronograma = insertCronograma.Data;
                }

                // Building and room are optional; an unknown name leaves the task without a room.
                var predio = context.LocalizacaoFacilities.FirstOrDefault(s => s.IdEmpresa == Cronograma.IdEmpresa && s.Descricao == Cronograma.Predio && s.Ativo);
                var ambiente = predio == null ? null : context.AmbienteLocalizacaoFacilities.FirstOrDefault(s => s.IdLocalizacaoFacilities == predio.Id && s.Descricao == Cronograma.Ambiente && s.Ativo);

                // The task is matched by its QR code within the schedule.
                var tarefa = context.FacilitiesCronogramaTarefass.FirstOrDefault(s => s.IdFacilitiesCronograma == idCronograma && s.QRCode == Cronograma.QRCode_Tarefa && s.Ativo);

                if (tarefa == null)
                {
                    var insertTarefa = new FacilitiesCronogramaTarefasBusiness().InsertUpdateFacilitiesCronogramaTarefas(context, new FacilitiesCronogramaTarefasDTO()
                    {
                        IdFacilitiesCronograma = idCronograma,
                        QRCode = Cronograma.QRCode_Tarefa,
                        Descricao = Cronograma.Descricao_Tarefa,
                        Tipo = Cronograma.Tipo_Tarefa,
                        Metragem = Cronograma.Metragem,
                        TempoMedio = Cronograma.TempoMedio,
                        Horario = Cronograma.Inicio,
                        HorarioInicio = Cronograma.Inicio,
                        HorarioTermino = Cronograma.Termino,
                        IdFormulario = formulario.Id,
                        IdAmbienteLocalizacaoFacilities = ambiente != null ? ambiente.Id : 0
                    });

                    if (!insertTarefa.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertTarefa.Mensagem;
                        return;
                    }

                    // The task itself is read back by schedule and QR code.
                    tarefa = context.FacilitiesCronogramaTarefass.FirstOrDefault(s => s.IdFacilitiesCronograma == idCronograma && s.QRCode == Cronograma.QRCode_Tarefa && s.Ativo);
                }

                bool desvio = !string.IsNullOrEmpty(Cronograma.Desvio) && (Cronograma.Desvio.Trim().StartsWith("S", StringComparison.OrdinalIgnoreCase) || Cronograma.Desvio.Trim() == "1" || Cronograma.Desvio.Trim().Equals("true", StringComparison.OrdinalIgnoreCase));

                var agenda = new AgendaBusiness().FacilitiesCronogramaTarefasAgenda(context, usuario.Id, tarefa.Id, Cronograma.Data, formulario.IdTipoFuncionalidade ?? (int)EnumTipoFuncionalidade.Limpeza, ++ordem, (int)EnumTipoAgendaRoteiro.AgendaDiaria, Cronograma.Inicio, Cronograma.Termino, desvio);

                if (agenda != null && !agenda.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = agenda.Mensagem;
                    return;
                }
            }
        }
    }
}
