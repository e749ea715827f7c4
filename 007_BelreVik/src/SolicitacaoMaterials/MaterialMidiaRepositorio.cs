/*
 * Flips a material-media link's active flag, and soft-deletes every active link of one material
 * together with its media, within a Context the caller supplies.
 */
using SydeRo;
using WellaNix.EPIs;
using WellaNix.Treinamento;
using BelreVik.Base;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.SolicitacaoMaterials
{
    public class MaterialMidiaRepositorio : BaseRepositorio<MaterialMidia>
    {
        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                MaterialMidia entidade = contexto.MaterialMidias.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public void DesativarPorIdMaterialAtivo(Context contexto, int IdMaterial)
        {
            // ToList reads all matching links before the loop starts, so the changes and saves
            // inside the loop do not run against an open query. The caller owns the Context and
            // must dispose it.
            foreach (var entidade in contexto.MaterialMidias.Where(f => f.IdMaterial == IdMaterial && f.Ativo).ToList())
            {
                // If the linked media is already inactive or missing, only the link is turned off.
                Midia midia = contexto.Midias.FirstOrDefault(f => f.Id == entidade.IdMidia && f.Ativo);
                if (midia != null)
                {
                    midia.Ativo = false;
                    midia.DataAtualizacao = DateTime.Now;
                }

                entidade.Ativo = false;
                entidade.DataAtualizacao = DateTime.Now;

                contexto.SaveChanges();
            }
        }

    }
}
