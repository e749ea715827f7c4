/*
 * Lets a single user document be switched between active and inactive by its Id. Each switch
 * stamps the local update time and saves in its own context.
 */
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Usuarios
{
    public class UsuarioDocumentoRepositorio : BaseRepositorio<UsuarioDocumento>
    {

        public void AtivarDesativar(int Id)
        {
            using (SydeRo.Context context = new SydeRo.Context())
            {
                // The row must exist, since the entity is dereferenced without a null check.
                var entity = context.UsuarioDocumentos.FirstOrDefault(f => f.Id == Id);
                entity.Ativo = !entity.Ativo;
                entity.DataAtualizacao = System.DateTime.Now;
                context.SaveChanges();
            }
        }
    }
}
