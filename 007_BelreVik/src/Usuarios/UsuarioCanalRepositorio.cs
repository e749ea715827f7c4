/*
 * Deactivates a user's active channel links other than one chosen channel. It works inside a
 * context the caller owns.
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
    public class UsuarioCanalRepositorio : BaseRepositorio<UsuarioCanal>
    {
        public void DesativarUsuarioCanalAtivas(Context contexto, int IdUsuario, int IdCanal)
        {
            // If a user has active channels 3 and 5 and IdCanal is 5, only the link to channel 3
            // is returned.
            List<UsuarioCanal> entities = contexto.UsuarioCanals.Where(f => f.IdUsuario == IdUsuario && f.IdCanal != IdCanal && f.Ativo).ToList();

            foreach (UsuarioCanal entity in entities)
            {
                // The filter keeps only active rows, so this toggle always sets Ativo to false.
                // Changes are saved once per row.
                entity.Ativo = !entity.Ativo;
                entity.DataAtualizacao = System.DateTime.Now;
                contexto.SaveChanges();
            }
        }
    }
}
