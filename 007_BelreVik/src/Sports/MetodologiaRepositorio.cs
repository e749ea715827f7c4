/*
 * Loads methodologies and their images through stored procedures, and toggles a methodology's
 * active flag through the entity context. SelectMetodologiaApp receives flat rows that repeat the
 * methodology fields next to an Imagem column, then rebuilds them into methodologies that each
 * carry their own image list. SelectMetodologiaPorId runs two procedures in sequence; the second
 * fills the image list of the record returned by the first.
 */
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace BelreVik.Sports
{
    public class MetodologiaRepositorio : BaseRepositorio<Metodologia>
    {
        public List<MetodologiaDTO> SelectMetodologiaApp(int IdEmpresa, string caminhoImagemMetodologia)
        {
            var retorno = new List<MetodologiaDTO>();
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            base.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagemMetodologia));

            var lista = Geral.ToList<MetodologiaDTO>(ExecuteDataTable("SelectMetodologiaApp", ListaParametros));

            // Rows are collapsed to one methodology per Id, keeping the first row's fields.
            // Example: rows (Id 1, a.jpg), (Id 1, b.jpg), (Id 2, no image) give methodologies 1
            // and 2, in order of first appearance.
            retorno = (from s in lista
                       select new MetodologiaDTO
                       {
                           Id = s.Id,
                           Titulo = s.Titulo,
                           Ordem = s.Ordem,
                           Descricao = s.Descricao
                       })
                .GroupBy(g => g.Id)
                .Select(s => s.First())
                .ToList();

            foreach (var metodologia in retorno)
            {
                // For each methodology the whole flat list is scanned again. Rows with a null or
                // empty Imagem are dropped and repeated image names are collapsed. In the example,
                // Id 1 gets a.jpg and b.jpg, and Id 2 gets an empty list rather than null.
                metodologia.ListaMetodologiaImagem = (from s in lista
                                                      where (s.Id == metodologia.Id && (!String.IsNullOrEmpty(s.Imagem)))
                                                      select new MetodologiaImagemDTO
                                                      {
                                                          IdMetodologia = s.Id,
                                                          Imagem = s.Imagem
                                                      })
                    .GroupBy(g => g.Imagem)
                    .Select(s => s.First())
                    .ToList();
            }

            return retorno;
        }

        public List<MetodologiaDTO> SelectMetodologia(int IdEmpresa, string CampoBusca)
        {
            using (Context contexto = new Context())
            {
                // Only the procedure call uses these parameters; its rows are mapped straight into
                // DTOs.
                base.ListaParametros = new List<SqlParameter>();
                base.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
                base.ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
                return Geral.ToList<MetodologiaDTO>(ExecuteDataTable("SelectMetodologia", ListaParametros));
            }
        }

        public MetodologiaDTO SelectMetodologiaPorId(int Id, string CaminhoArquivosMetodologia, string CaminhoImagemPerfil)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@Id", Id));

            var retorno = Geral.ToList<MetodologiaDTO>(ExecuteDataTable("SelectMetodologiaPorId", ListaParametros)).FirstOrDefault();

            //PEGANDO AS IMAGENS DA METODOLOGIA
            base.ListaParametros = new List<SqlParameter>();
            // The list is replaced again so that @Id from the first call is not sent to the image
            // procedure, which expects @IdMetodologia and @CaminhoImagem instead.
            base.ListaParametros.Add(new SqlParameter("@IdMetodologia", Id));
            base.ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoArquivosMetodologia));

            DataTable imagens = ExecuteDataTable("SelectMetodologiaImagemPorIdMetodologia", ListaParametros);
            retorno.ListaMetodologiaImagem = Geral.ToList<MetodologiaImagemDTO>(imagens).ToList();

            return retorno;
        }

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                var registro = ctx.Metodologia.FirstOrDefault(f => f.Id == Id);

                // Inverts Ativo on each call and stamps DataAtualizacao with local time.
                registro.Ativo = !registro.Ativo;
                registro.DataAtualizacao = DateTime.Now;

                ctx.SaveChanges();
            }

        }
    }
}
