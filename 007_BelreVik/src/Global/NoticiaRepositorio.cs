/*
 * Reads and edits news items. Reads call stored procedures through the inherited ExecuteDataTable
 * and map the rows with ToList. The detailed reads handle several rows per news id, each with an
 * optional media: they collapse those rows into one item per id and rebuild its media list from
 * the same rows. The activation toggle opens its own Context, while AlterarNoticia looks the item
 * up in a context the caller supplies and hands it to the inherited Save.
 */
using SydeRo;
using QualeMex.Global;
using QualeMex.Treinamento;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace BelreVik.Global
{
    public class NoticiaRepositorio : BaseRepositorio<Noticia>
    {
        public List<NoticiaDTO> SelectNoticiaWeb(int IdEmpresa, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null CampoBusca is sent as an empty string, so the procedure always receives a
            // non-null search value.
            ListaParametros.Add(new SqlParameter("@CampoBusca", (CampoBusca == null ? "" : CampoBusca)));

            return ExecuteDataTable("SelectNoticiaWeb", ListaParametros).ToList<NoticiaDTO>();
        }

        /// <summary>
        /// Builds the news feed for one user. CaminhoArquivo is passed to the procedure unchanged,
        /// together with the company and user ids.
        /// </summary>
        public List<NoticiaDTO> SelectNoticia(int IdEmpresa, int IdUsuario, string CaminhoArquivo)
        {
            List<NoticiaDTO> noticias = new List<NoticiaDTO>();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", CaminhoArquivo));

            var retorno = ExecuteDataTable("SelectNoticia", ListaParametros).ToList<RetornoNoticiaDTO>();

            // Each news item's fields repeat on every one of its rows, so GroupBy on Id keeps the
            // first row of each item, in order of first appearance. For example, rows (Id 5, media
            // 10), (Id 5, media 11) and (Id 6, no media) yield two items, 5 then 6.
            noticias = retorno.Select(s => new NoticiaDTO
            {
                Id = s.Id,
                Titulo = s.Titulo,
                Descricao = s.Descricao,
                NomeArquivo = s.NomeArquivo1,
                IdTipoArquivo = s.IdTipoArquivo1,
                ThumbVideo = s.ThumbVideo,
                Usuario = s.Usuario,
                DataReferencia = s.DataReferencia,
                TempoPublicacao = s.TempoPublicacao,
                Visualizado = s.Visualizado,
                Curtido = s.Curtido,
                QtdeCurtida = s.QtdeCurtida,
                QtdeVisualizacao = s.QtdeVisualizacao
            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

            foreach (var noticia in noticias)
            {
                // Media are attached only when at least one row for this news item has an IdMidia.
                // In that case every row for the id becomes a MidiaDTO. In the example above, item
                // 5 gets media 10 and 11, and item 6 gets an empty list rather than null.
                if (retorno.Where(w => w.Id == noticia.Id && w.IdMidia.HasValue).Count() > 0)
                {
                    noticia.ListaMidia = retorno.Where(w => w.Id == noticia.Id).Select(s => new MidiaDTO
                    {
                        Id = s.IdMidia.Value,
                        NomeArquivo = s.NomeArquivo2,
                        IdTipoArquivo = s.IdTipoArquivo2.Value
                    }).ToList();
                }
                else
                {
                    noticia.ListaMidia = new List<MidiaDTO>();
                }
            }
            return noticias;
        }

        /// <summary>
        /// Query for the admin grid, filtered by active status and search text. It returns the
        /// single result table inside a DataSet named "table".
        /// </summary>
        public DataSet SelectCadastroNoticia(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dt = ExecuteDataTable("SelectCadastroNoticia", ListaParametros);

            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Flips Ativo and stamps DataAtualizacao inside a Context that is opened and disposed
        /// here. The change is therefore saved apart from any context the caller holds.
        /// </summary>
        public void AtivarDesativarNoticia(int idNoticia)
        {
            using (Context Base = new Context())
            {
                // FirstOrDefault returns null for an unknown id, and the next line then throws a
                // NullReferenceException.
                Noticia noticia = Base.Noticias.FirstOrDefault(f => f.Id == idNoticia);
                noticia.Ativo = !noticia.Ativo;
                noticia.DataAtualizacao = DateTime.Now;

                Base.SaveChanges();
            }
        }

        /// <summary>
        /// Loads one news item for the portal edit form. It collapses rows the same way
        /// SelectNoticia does, but for a single id.
        /// </summary>
        public NoticiaCadastroDTO SelectNoticiaPortal(int IdNoticia, string CaminhoArquivo)
        {
            NoticiaCadastroDTO dadosNoticia = new NoticiaCadastroDTO();
            List<RetornoNoticiaDTO> noticias = new List<RetornoNoticiaDTO>();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdNoticia", IdNoticia));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", CaminhoArquivo));

            noticias = ExecuteDataTable("SelectNoticiaPortal", ListaParametros).ToList<RetornoNoticiaDTO>();

            // Every row belongs to the requested id, so grouping and FirstOrDefault keep the first
            // row's fields. DataReferencia becomes a short date string in the current culture;
            // AlterarNoticia later parses this field with the pt-br format.
            dadosNoticia = noticias.Select(s => new NoticiaCadastroDTO
            {
                Id = s.Id,
                Titulo = s.Titulo,
                Descricao = s.Descricao,
                NomeArquivo = s.NomeArquivo1,
                DataReferencia = s.DataReferencia.ToShortDateString(),
                TempoPublicacao = s.TempoPublicacao,
                QtdeCurtida = s.QtdeCurtida,
                QtdeVisualizacao = s.QtdeVisualizacao
            }).GroupBy(g => g.Id).Select(s => s.First()).FirstOrDefault();

            if (noticias.Where(w => w.Id == IdNoticia && w.IdMidia.HasValue).Count() > 0)
            {
                // Each row becomes a TreinamentoCadastroDTO. NomeArquivo holds the media file,
                // while Arquivo repeats the news file name from NomeArquivo1.
                dadosNoticia.ListaMidia = noticias.Where(w => w.Id == IdNoticia).Select(s => new TreinamentoCadastroDTO
                {
                    Id = s.IdMidia.Value,
                    NomeArquivo = s.NomeArquivo2,
                    Arquivo = s.NomeArquivo1
                }).ToList();
            }
            else
            {
                dadosNoticia.ListaMidia = new List<TreinamentoCadastroDTO>();
            }

            return dadosNoticia;
        }

        /// <summary>
        /// Copies the editable fields from the DTO onto the entity found in the caller's context,
        /// then passes that entity to the inherited Save.
        /// </summary>
        public void AlterarNoticia(Context context, NoticiaCadastroDTO NoticiaDTO)
        {
            Noticia noticia = context.Noticias.FirstOrDefault(f => f.Id == NoticiaDTO.Id);

            noticia.Titulo = NoticiaDTO.Titulo;
            noticia.Descricao = NoticiaDTO.Descricao;
            // The string is read with pt-br formatting, day before month, so "05/03" means the 5th
            // of March. Text in month-first order either lands on a different day or throws a
            // FormatException when the month exceeds 12.
            noticia.DataReferencia = Convert.ToDateTime(NoticiaDTO.DataReferencia, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            // Converting a DateTime with a format provider returns the value unchanged, so this
            // stores the current local time.
            noticia.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            Save(noticia);
        }

    }
}
