/*
 * Registers a news item and its media in a single database transaction. Processo opens a context
 * and a transaction, then inserts the news through NoticiaBusiness. For each medium in ListaMidia
 * it inserts the medium as a training record and links it to the news. The first failure copies
 * its message into the shared Retorno and rolls everything back. IdNoticia and IdMidia carry the
 * new keys from one step to the next, so the news must be inserted before any medium.
 */
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
using System.Linq;

namespace MibeTec.Global
{
    public class ProcessoCadastroNoticia : ProcessoGame
    {
        public int IdNoticia { get; set; }
        public int IdMidia { get; set; }
        NoticiaCadastroDTO Noticia { get; set; }
        /// <summary>
        /// IdIndicador is fixed at 0 and DataReferencia reads the current time on every access;
        /// both setters discard the value they are given.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoCadastroNoticia(NoticiaCadastroDTO noticia)
        {
            Noticia = noticia;
        }

        public override void ValidarProcesso(Retorno retorno) { }

        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                using (var transacao = context.Database.BeginTransaction())
                {
                    InsertNoticia(context, Noticia, retorno);
                    if (!retorno.Sucesso) { transacao.Rollback(); return; }

                    InsertMidia(context, Noticia, retorno);
                    if (!retorno.Sucesso) { transacao.Rollback(); return; }

                    transacao.Commit();
                }
            }
        }

        private void InsertNoticia(SydeRo.Context context, NoticiaCadastroDTO Noticia, Retorno retorno)
        {
            var retornoNoticia = new NoticiaBusiness().InsertNoticiaCadastro(context, Noticia);

            if (!retornoNoticia.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoNoticia.Mensagem;
                return;
            }

            IdNoticia = retornoNoticia.Data;
        }

        private void InsertMidia(SydeRo.Context context, NoticiaCadastroDTO noticia, Retorno retorno)
        {
            // With an empty ListaMidia only the news row is written, and the transaction still
            // commits.
            if (noticia.ListaMidia.Any())
            {
                foreach (TreinamentoCadastroDTO e in noticia.ListaMidia)
                {
                    var retornoMidia = new Treinamento.TreinamentoBusiness().InsertTreinamentoCadastro(context, e);
                    if (!retornoMidia.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoMidia.Mensagem;
                        return;
                    }
                    // IdMidia is overwritten for each medium, so after the loop it holds only the
                    // last medium's key.
                    IdMidia = retornoMidia.Data;

                    InsertNoticiaMidia(context, retorno);
                    // A failed link stops the loop; Processo then sees Sucesso false and rolls
                    // back the media already inserted.
                    if (!retorno.Sucesso) { break; }
                }
            }
        }

        private void InsertNoticiaMidia(SydeRo.Context context, Retorno retorno)
        {
            NoticiaMidiaDTO noticiaMidia = new NoticiaMidiaDTO();

            noticiaMidia.IdMidia = IdMidia;
            noticiaMidia.IdNoticia = IdNoticia;

            var retornoNoticiaMidia = new NoticiaMidiaBusiness().InsertNoticiaMidia(context, noticiaMidia);
            if (!retornoNoticiaMidia.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoNoticiaMidia.Mensagem;
                return;
            }
        }
    }
}
