using WellaNix.Usuarios;
using BelreVik.Base;
using System;
using System.Linq;
using SydeRo;

namespace BelreVik.Usuarios
{
    public class UsuarioRegionalRepositorio : BaseRepositorio<UsuarioRegional>
    {
        /// <summary>
        /// Desativar as Regionais que não são o atual do Usuário
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdRegional">Id da Regional Atual</param>
        public void DesativarUsuarioRegionalAtivas(Context contexto, int IdUsuario, int IdRegional)
        {
            // The current region is excluded; only this user's other active regions are loaded.
            var lista = contexto.UsuarioRegionals.Where(f => f.IdUsuario == IdUsuario && f.IdRegional != IdRegional && f.Ativo).ToList();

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
