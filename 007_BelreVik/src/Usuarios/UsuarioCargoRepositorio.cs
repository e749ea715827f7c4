using BelreVik.Base;
using System;
using System.Linq;
using WellaNix.Usuarios;
using SydeRo;

namespace BelreVik.Usuarios
{
    public class UsuarioCargoRepositorio : BaseRepositorio<UsuarioCargo>
    {
        /// <summary>
        /// Desativar os Cargos que não são o atual do Usuário
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdCargo">Id do Cargo Atual</param>
        public void DesativarUsuarioCargoAtivas(Context contexto, int IdUsuario, int IdCargo)
        {
            // Only active links of this user are loaded, so an empty list means no change and no
            // call to SaveChanges. ToList materializes the rows before the loop changes them.
            var lista = contexto.UsuarioCargos.Where(f => f.IdUsuario == IdUsuario && f.IdCargo != IdCargo && f.Ativo).ToList();

            foreach (var item in lista)
            {
                // Every loaded row is active, so negating it always sets it to false.
                item.Ativo = !item.Ativo;
                item.DataAtualizacao = DateTime.Now;
                // Each row is saved on its own; a failure midway leaves earlier rows already
                // deactivated.
                contexto.SaveChanges();
            }
        }

        /// <summary>
        /// Desativar o Cargo Atual do Usuário
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdCargo">Id do Cargo Atual</param>
        public void DesativarUsuarioCargo(Context contexto, int IdUsuario, int IdCargo)
        {
            // Matches only the given position, so any duplicate active rows for it are all
            // deactivated.
            var lista = contexto.UsuarioCargos.Where(f => f.IdUsuario == IdUsuario && f.IdCargo == IdCargo && f.Ativo).ToList();

            foreach (var item in lista)
            {
                item.Ativo = false;
                item.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }
    }
}
