/*
 * Reads materials through named queries and changes the state of materials, images and media
 * through a Context. The read methods replace the base ListaParametros with a new list and map the
 * rows from ExecuteDataTable to DTOs. Path arguments such as caminhoImagem are passed to the query
 * as parameters and are not used here. The write methods load one row by Id, change it, stamp
 * DataAtualizacao and save. The image and file methods first delete the file on disk, joining the
 * given folder with the file name stored on the row.
 */
using QualeMex.SolicitacaoMaterials;
using SydeRo;
using WellaNix.EPIs;
using WellaNix.SolicitacaoMaterials;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;
using ZenraVel;
using WellaNix.Treinamento;
using System.IO;

namespace BelreVik.SolicitacaoMaterials
{
    public class MaterialRepositorio : BaseRepositorio<Material>
    {
        public List<MaterialDTO> SelectMaterialEmpresa(int idEmpresa, string caminhoImagem)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            return ExecuteDataTable("SelectMaterial", ListaParametros).ToList<MaterialDTO>();
        }
        public List<CadastroMaterialDTO> SelectMaterial(int IdEmpresa, string CampoBusca, Boolean Status)
        {
            using (Context contexto = new Context())
            {
                base.ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
                // A null search term is sent as an empty string, so the parameter always carries a
                // value.
                ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
                ListaParametros.Add(new SqlParameter("@Status", Status));

                return ExecuteDataTable("SelectMaterialCadastro", ListaParametros).ToList<CadastroMaterialDTO>();
            }
        }

        public CadastroMaterialDTO SelectMaterialPorId(int Id, string CaminhoImagemMaterial, string CaminhoArquivo)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemMaterial", CaminhoImagemMaterial));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", CaminhoArquivo));


            // Returns null when no material has that Id.
            return ExecuteDataTable("SelectMaterialPorId", ListaParametros).ToList<CadastroMaterialDTO>().FirstOrDefault();
        }
        public List<MaterialDTO> SelectMaterialPorIdEmpresa(int IdEmpresa)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa)); 
            return ExecuteDataTable("SelectMaterialPorIdEmpresa", ListaParametros).ToList<MaterialDTO>();
        }
        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                Material entidade = contexto.Materials.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public void AtivarDesativarMaterialImagem(int Id, string caminhoImagem)
        {
            using (Context contexto = new Context())
            {
                Material entidade = contexto.Materials.FirstOrDefault(f => f.Id == Id);
                // The file name is taken from the row. The file is deleted before the row is
                // saved, so if the save fails the row still names a file that no longer exists.
                FileInfo arquivoImagem = new FileInfo(Path.Combine(caminhoImagem, entidade.Imagem));
                arquivoImagem.Delete();
                // The column is cleared to an empty string, not set to null.
                entidade.Imagem = "";
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }
        public void AtivarDesativarMaterialArquivo(int Id, string caminhoImagem)
        {
            using (Context contexto = new Context())
            {
                // Here Id is a Midia id, not a material id, and the link lookup below uses it as
                // well.
                Midia entidade = contexto.Midias.FirstOrDefault(f => f.Id == Id);
                FileInfo arquivoImagem = new FileInfo(Path.Combine(caminhoImagem, entidade.NomeArquivo));
                arquivoImagem.Delete();   
                entidade.Ativo = false;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();

                // The media change has already been saved above. This step turns off the first
                // link that points to this media in a second save, and it needs such a link to
                // exist, because a null result makes the next line throw.
                MaterialMidia materialMidia = contexto.MaterialMidias.FirstOrDefault(f => f.IdMidia == Id);
                materialMidia.Ativo = false;
                materialMidia.DataAtualizacao = DateTime.Now; 
                contexto.SaveChanges();

            }
        }
    }
}
