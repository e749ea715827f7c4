/*
 * Sends a notification for a user of a company through NotificacaoBusiness, optionally flagged as
 * a new lead. Unlike the news processes, it opens no context or transaction. Processo only
 * delegates to SendNotificacao and reports through the Retorno passed in.
 */
using System;
using ZenraVel.Retornos;
using ZenraVel;
using WellaNix.Global;
using QualeMex.Base;

namespace MibeTec.Global
{
    public class ProcessoNotificacao : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public bool NovoLead { get; set; }

        public ProcessoNotificacao(int idUsuario, int idEmpresa, bool novoLead)
        {
            IdUsuario = idUsuario;
            IdEmpresa = idEmpresa;
            NovoLead = novoLead;
        }

        public override void Processo(Retorno retorno)
        {
            SendNotificacao(retorno);

            if (!retorno.Sucesso) { return; }
        }

        private void SendNotificacao(Retorno retorno)
        {
            // Only company 29 triggers a send. For every other company the Retorno is left exactly
            // as the caller passed it.
            if (IdEmpresa == 29)
            {
                var retornoEnvioNotificacao = new NotificacaoBusiness().SendNotificacao(IdUsuario, IdEmpresa, NovoLead);

                if (!retornoEnvioNotificacao.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoEnvioNotificacao.Mensagem;
                    return;
                }
                else
                {
                    // On success, the notification's own result, message and data replace whatever
                    // the caller's Retorno held.
                    retorno.Sucesso = retornoEnvioNotificacao.Sucesso;
                    retorno.Mensagem = retornoEnvioNotificacao.Mensagem;
                    retorno.Data = retornoEnvioNotificacao.Data;
                }
            }
        }

        /// <summary>
        /// IdIndicador is fixed at 0 and DataReferencia is always the current time, and assignments
        /// to either are ignored.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        /// <summary>
        /// Método para validar a persistência das atividades do processo
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }
    }
}
