using SydeRo;
using WellaNix.Usuarios;
using BelreVik.Base;
using System;
using System.Linq;

namespace BelreVik.Usuarios
{
    public class UsuarioEnderecoRepositorio : BaseRepositorio<UsuarioEndereco>
    {
        /// <summary>
        /// Ativa e Desativa o Endereço para tornar o endereço de carga como ativo
        /// </summary>
        /// <param name="idUsuario">Id usuario</param>
        /// <param name="idEndereco">Id do endereco de carga</param>
        public void AtivarDesativarUsuarioEnderecoCarga(int idUsuario, int idEndereco)
        {
            // This method creates and disposes its own context, unlike the methods that take one
            // as a parameter.
            using (var contexto = new Context())
            {
                // The delivery address is excluded and never activated here; it keeps whatever
                // state it had.
                var list = contexto.UsuarioEnderecos.Where(w => w.IdUsuario == idUsuario && w.Ativo && w.IdEndereco != idEndereco).ToList();

                foreach (var item in list)
                {
                    item.Ativo = false;
                    item.DataAtualizacao = DateTime.Now;
                    // One save per row; a failure midway leaves the earlier addresses deactivated.
                    contexto.SaveChanges();
                }
            }
        }
    }
}
