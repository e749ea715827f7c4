/*
 * Updates a news item and attaches any new media to it as one database transaction. Processo opens
 * a context and a transaction, then runs AlterarNoticia followed by InsertMidia. It rolls back and
 * returns at the first step that sets retorno.Sucesso to false, and commits otherwise. Ids travel
 * between steps through the IdNoticia and IdMidia properties, so AlterarNoticia must run first for
 * each media to be linked to the right news. The helpers only ever set Sucesso to false, so the
 * caller's Retorno has to start out successful for a commit to happen.
 */
using System;
using System.Linq;
using MibeTec.Base;
using WellaNix.Global;
using QualeMex.Global;
using ZenraVel.Retornos;
using MibeTec.Global;
using System.Data.Entity;
using MibeTec.Treinamento;

namespace MibeTec.Global
{
    public class ProcessoAlteracaoNoticia : ProcessoGame
    {
        public int IdNoticia { get; set; }
        public int IdMidia { get; set; }

        /// <summary>
        /// Set once by the constructor and read by Processo.
        /// </summary>
        NoticiaCadastroDTO Noticia { get; set; }

        /// <summary>
        /// Construtor ProcessoAlteracaoNoticia
        /// </summary>
        /// <param name="noticia"></param>
        public ProcessoAlteracaoNoticia(NoticiaCadastroDTO noticia) : base()
        {
            Noticia = noticia;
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
                    AlterarNoticia(context, Noticia, retorno);

                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    InsertMidia(context, Noticia, retorno);
                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    transacao.Commit();
                }
            }
        }

        private void AlterarNoticia(SydeRo.Context context, NoticiaCadastroDTO Noticia, Retorno retorno)
        {
            var retornoNoticia = new NoticiaBusiness().AlterarNoticia(context, Noticia);

            if (!retornoNoticia.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoNoticia.Mensagem;
                return;
            }

            IdNoticia = Noticia.Id;
        }

        private void InsertMidia(SydeRo.Context context, NoticiaCadastroDTO noticia, Retorno retorno)
        {
            // If ListaMidia is null, Any throws. The exception then leaves Processo before any
            // commit, and the transaction is disposed uncommitted.
            if (noticia.ListaMidia.Any())
            {
                foreach (var midia in noticia.ListaMidia)
                {
                    // Each media is first saved as a training record, and its new id is kept in
                    // IdMidia for InsertNoticiaMidia. With two media saved as ids 40 and 41, the
                    // news gets two links and IdMidia ends at 41.
                    var retornoMidia = new TreinamentoBusiness().InsertTreinamentoCadastro(context, midia);

                    if (!retornoMidia.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoMidia.Mensagem;
                        return;
                    }
                    IdMidia = retornoMidia.Data;
                    InsertNoticiaMidia(context, retorno);

                    if (!retorno.Sucesso)
                        return;
                }
            }
        }

        private void InsertNoticiaMidia(SydeRo.Context context, Retorno retorno)
        {
            var noticiaMidiaDTO = new NoticiaMidiaDTO();
            noticiaMidiaDTO.IdMidia = IdMidia;
            noticiaMidiaDTO.IdNoticia = IdNoticia;

            var retornoNoticiaMidiaBusiness = new NoticiaMidiaBusiness().InsertNoticiaMidia(context, noticiaMidiaDTO);

            if (!retornoNoticiaMidiaBusiness.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoNoticiaMidiaBusiness.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Both values are fixed: the indicator is always 0, setters are ignored, and
        /// DataReferencia reads the current time on each access.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
    }
}
