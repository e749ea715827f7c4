using SydeRo;
using WellaNix.EPIs;
using BelreVik.Base;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.SolicitacaoMaterials
{
    /// <summary>
    /// Repository for the links between materials and forms; changes are soft, through Ativo and
    /// DataAtualizacao only.
    /// </summary>
    public class MaterialFormularioRepositorio : BaseRepositorio<MaterialFormulario>
    {
        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                MaterialFormulario entidade = contexto.MaterialFormularios.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        /// <summary>
        /// Turns off every active form link of the material, saving after each row once the query
        /// has been read in full.
        /// </summary>
        public void DesativarPorIdMaterialAtivo(Context contexto, int IdMaterial)
        {
            foreach (var entidade in contexto.MaterialFormularios.Where(f => f.IdMaterial == IdMaterial && f.Ativo).ToList())
            {
                entidade.Ativo = false;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

    }
}
