/*
 * Deactivates one media item and its link to a news item together in a single database
 * transaction. Processo first deactivates the media through TreinamentoBusiness, then the
 * news-media link through NoticiaMidiaBusiness, both on the same context. The first step that sets
 * retorno.Sucesso to false triggers a rollback and return. Only when both steps pass is the
 * transaction committed.
 */
using System;
using MibeTec.Base;
using WellaNix.Global;
using QualeMex.Global;
using ZenraVel.Retornos;
using MibeTec.Global;
using System.Data.Entity;
using MibeTec.Treinamento;

namespace MibeTec.Global
{
    public class ProcessoDesativarNoticiaMidia : ProcessoGame
    {
        public int IdNoticia { get; set; }
        public int IdMidia { get; set; }

        public ProcessoDesativarNoticiaMidia(int idNoticia, int idMidia) : base() 
        {
            IdNoticia = idNoticia;
            IdMidia = idMidia;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (SydeRo.Context context = new SydeRo.Context())
            {
                using (DbContextTransaction transacao = context.Database.BeginTransaction())
                {
                    DesativarMidia(context, IdMidia, retorno);

                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    DesativarNoticiaMidia(context, IdNoticia, IdMidia, retorno);
                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    transacao.Commit();
                }
            }
        }

        private void DesativarMidia(SydeRo.Context context, int idMidia, Retorno retorno)
        {
            // Failures come back through this step's Retorno, and its message is copied to the
            // process result so the caller sees the underlying reason.
            var retornoMidia = new TreinamentoBusiness().DesativarTreinamento(context, idMidia);

            if (!retornoMidia.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoMidia.Mensagem;
                return;
            }
        }

        private void DesativarNoticiaMidia(SydeRo.Context context, int idNoticia, int idMidia, Retorno retorno)
        {
            var retornoNoticiaMidiaBusiness = new NoticiaMidiaBusiness().DesativarNoticiaMidia(context, idNoticia, idMidia);

            if (!retornoNoticiaMidiaBusiness.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoNoticiaMidiaBusiness.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Neither property stores anything: IdIndicador is always 0 and DataReferencia is the
        /// current time whenever it is read.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
    }
}
