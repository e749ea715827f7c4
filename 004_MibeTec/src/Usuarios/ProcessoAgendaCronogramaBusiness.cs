/*
 * Adds one schedule entry for a user from a facilities task, subject to a monthly cutoff rule.
 * Processo looks up the user's company and checks whether an active rule of type 2262 exists for
 * it. If one does, the entry is refused once the day of the month has reached the rule's Maximo.
 * Otherwise SalvarAgendaUsuario hands the constructor values to AgendaBusiness in the same context
 * and transaction. Processo commits on success and rolls back on failure.
 */
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Linq;
using MibeTec.Global;
using WellaNix.Global;
using QualeMex.Usuarios;

namespace MibeTec.Usuarios
{
    public class ProcessoAgendaCronogramaBusiness : ProcessoGame
    {
        public int IdUsuarioCliente { get; set; }
        public int IdAgenda { get; set; }
        public DateTime Data { get; set; }
        public int IdUsuario { get; set; }
        public int IdFacilitiesCronogramaTarefas { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        public int Ordem { get; set; }
        public bool InclusaoByApp { get; set; }
        public int IdTipoAgendaRoteiro { get; set; }
        public string HorarioInicio { get; set; }
        public string HorarioTermino { get; set; }
        public bool Desvio { get; set; }

        /// <summary>
        /// No indicator or validation applies here. IdIndicador is always 0, DataReferencia is
        /// always now, and setting either has no effect.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoAgendaCronogramaBusiness(int idUsuario, int idFacilitiesCronogramaTarefas, DateTime dataReferencia, int idTipoFuncionalidade, int ordem, bool inclusaoByApp, int idTipoAgendaRoteiro, string horarioInicio, string horarioTermino, bool desvio)
        {
            IdUsuario = idUsuario;
            IdFacilitiesCronogramaTarefas = idFacilitiesCronogramaTarefas;
            IdTipoFuncionalidade = idTipoFuncionalidade;
            Data = dataReferencia;
            Ordem = ordem;
            InclusaoByApp = inclusaoByApp;
            IdTipoAgendaRoteiro = idTipoAgendaRoteiro;
            HorarioInicio = horarioInicio;
            HorarioTermino = horarioTermino;
            Desvio = desvio;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var trans = context.Database.BeginTransaction())
                {
                    var usuarioBusiness = new UsuarioBusiness();
                    var retUsuario = new Retorno<UsuarioCadastroDTO>();
                    retUsuario = usuarioBusiness.SelectUsuario(IdUsuario);
                    // If the user lookup fails, IdEmpresa stays 0 and the rule search below runs
                    // against company 0.
                    var IdEmpresa = 0;

                    if (retUsuario.Sucesso)
                    {
                        IdEmpresa = retUsuario.Data.IdEmpresa;
                    }

                    WellaNix.Global.Regra Regra = context.Regra.FirstOrDefault(w => w.IdTipoRegra == 2262 && w.IdEmpresa == IdEmpresa && w.Ativo == true);
                    if (Regra != null)
                    {
                        // Maximo is compared with the day of the month. With Maximo 10, the 9th is
                        // accepted and the 10th onward is refused. No rows have been written at
                        // this point, so returning here leaves nothing behind.
                        if (Regra.Maximo <= DateTime.Now.Day)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Só é permitido incluir agenda até o dia: " + Regra.Maximo + " do mês atual!";
                            return;
                        }
                    }

                    SalvarAgendaUsuario(context, IdUsuario, IdFacilitiesCronogramaTarefas, Data, IdTipoFuncionalidade, Ordem, IdTipoAgendaRoteiro, HorarioInicio, HorarioTermino, Desvio, retorno);
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }


                    trans.Commit();
                }
            }
        }

        public Retorno<int> SalvarAgendaUsuario(Context context, int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime dataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, string HorarioInicio, string HorarioTermino, bool Desvio, Retorno retorno)
        {
            // A null result from AgendaBusiness counts as success. Only a non-null failure is
            // copied into retorno, and that is how Processo learns to roll back. The typed result
            // is also returned to the caller.
            var ret = new AgendaBusiness().FacilitiesCronogramaTarefasAgenda(context, IdUsuario, IdFacilitiesCronogramaTarefas, dataReferencia, IdTipoFuncionalidade, Ordem, idTipoAgendaRoteiro, HorarioInicio, HorarioTermino, Desvio);
            if (ret != null && !ret.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ret.Mensagem;
            }
            return ret;
        }

    }
}
