/*
 * Flips or clears the active flag on material price records and stamps the update time. The toggle
 * opens and saves its own context, while the bulk deactivation works inside a context supplied by
 * the caller.
 */
using WellaNix.SolicitacaoMaterials;
using BelreVik.Base;
using System.Linq;

namespace BelreVik.SolicitacaoMaterials
{
    public class MaterialPrecoRepositorio : BaseRepositorio<MaterialPreco>
    {
        public void AtivarDesativar(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                var entidade = ctx.MaterialPrecos.Where(f => f.Id == Id).FirstOrDefault();
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Only prices of this material that are still active are loaded, so inactive ones keep
        /// their timestamps.
        /// </summary>
        public void DesativarPorIdMaterialAtivo(SydeRo.Context ctx, int IdMaterial)
        {
            //Desativado todos os materiais que estão ativos
            var materialPrecos = ctx.MaterialPrecos.Where(f => f.IdMaterial == IdMaterial && f.Ativo).ToList();
            foreach (var m in materialPrecos)
            {
                m.Ativo = false;
                m.DataAtualizacao = System.DateTime.Now;
                // Saves once per record; with no active matches nothing is saved.
                ctx.SaveChanges();
            }
        }
    }
}
