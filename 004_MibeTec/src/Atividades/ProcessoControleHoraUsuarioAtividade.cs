using MibeTec.Global;
using SydeRo;
using QualeMex.Atividades;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;

namespace MibeTec.Atividades
{
    /// <summary>
    /// Stores one staff time record of an activity per GUID; a repeated GUID is reported as
    /// success without another insert. A record that answers another user's request withdraws
    /// that request in the same run.
    /// </summary>
    public class ProcessoControleHoraUsuarioAtividade : ProcessoGame
    {
        public int IdControleHoraUsuarioAtividade { get; set; }

        public override int IdIndicador { get { return 0; } set { } }

        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

        ControleHoraUsuarioAtividadeDTO ControleHoraUsuarioAtividade { get; set; }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public ProcessoControleHoraUsuarioAtividade(ControleHoraUsuarioAtividadeDTO controleHoraUsuarioAtividade)
        {
            ControleHoraUsuarioAtividade = controleHoraUsuarioAtividade;
            Aderencia = 100;
        }

        /// <summary>
        /// Retorno.Data holds the id of the stored record; it stays null for a repeated GUID.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            if (new GuidRepositorio().ExisteControleHoraUsuarioAtividade(ControleHoraUsuarioAtividade.GUID))
            {
                GUIDExistente = true;
                retorno.Sucesso = true;

                return;
            }

            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    Retorno<int> retornoControleHora = new AtividadeBusiness().InsertControleHoraUsuarioAtividade(context, ControleHoraUsuarioAtividade);

                    if (!retornoControleHora.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoControleHora.Mensagem;
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();

                    this.IdControleHoraUsuarioAtividade = retornoControleHora.Data;
                    retorno.Data = retornoControleHora.Data;
                }
            }

            // The request is withdrawn only when the record names the request it answers.
            if (ControleHoraUsuarioAtividade.IdUsuarioSolicitou > 0 && ControleHoraUsuarioAtividade.IdProcessoSolicitacao > 0)
                new AtividadeBusiness().DesativarSolicitacaoUsuarioProcesso(ControleHoraUsuarioAtividade, retorno);
        }
    }
}
