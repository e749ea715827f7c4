/*
 * Deactivates a user's active hierarchy links to every superior except IdSuperior. It runs inside
 * a context the caller owns.
 */
using SydeRo;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Usuarios
{
    public class UsuarioHierarquiaRepositorio : BaseRepositorio<UsuarioHierarquia>
    {
        public void DesativarUsuarioHierarquiaAtivas(Context contexto, int IdUsuario, int IdSuperior)
        {
            // If a user's active superiors are 7 and 9 and IdSuperior is 9, only the link to 7 is
            // returned.
            List<UsuarioHierarquia> entities = contexto.UsuarioHierarquias.Where(f => f.IdUsuario == IdUsuario && f.IdSuperior != IdSuperior && f.Ativo).ToList();

            foreach (UsuarioHierarquia entity in entities)
            {
                // The rows are already active, so the toggle sets them inactive. Each row is saved
                // separately.
                entity.Ativo = !entity.Ativo;
                entity.DataAtualizacao = System.DateTime.Now;
                contexto.SaveChanges();
            }
        }
    }
}
