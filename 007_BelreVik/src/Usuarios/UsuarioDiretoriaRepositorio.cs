using WellaNix.Usuarios;
using BelreVik.Base;
using System;
using System.Linq;
using SydeRo;

namespace BelreVik.Usuarios
{
    public class UsuarioDiretoriaRepositorio : BaseRepositorio<UsuarioDiretoria>
    {
        /// <summary>
        /// Desativar as diretorias que não são o atual do Usuário
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdDiretoria">Id da Diretoria Atual</param>
        public void DesativarUsuarioDiretoriaAtivas(Context contexto, int IdUsuario, int IdDiretoria)
        {
            // The current directorate is excluded; only this user's other active directorates are
            // loaded.
            var lista = contexto.UsuarioDiretorias.Where(f => f.IdUsuario == IdUsuario && f.IdDiretoria != IdDiretoria && f.Ativo).ToList();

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
