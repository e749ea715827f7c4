using SydeRo;
using BelreVik.Base;
using System;
using System.Linq;
using WellaNix.Usuarios;

namespace BelreVik.Usuarios
{
    public class UsuarioFilialRepositorio : BaseRepositorio<UsuarioFilial>
    {
        /// <summary>
        /// Desativar as Filiais que não são o atual do Usuário
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdFilial">Id da Filial Atual</param>
        public void DesativarUsuarioFilialAtivas(Context contexto, int IdUsuario, int IdFilial)
        {
            // The current branch is excluded, so it keeps its state; only other active branches
            // are loaded.
            var lista = contexto.UsuarioFilials.Where(f => f.IdUsuario == IdUsuario && f.IdFilial != IdFilial && f.Ativo).ToList();

            foreach (var item in lista)
            {
                // Rows were filtered on Ativo, so this always yields false.
                item.Ativo = !item.Ativo;
                item.DataAtualizacao = DateTime.Now;
                // One save per row; an exception leaves the rows saved before it deactivated.
                contexto.SaveChanges();
            }
        }
    }
}
