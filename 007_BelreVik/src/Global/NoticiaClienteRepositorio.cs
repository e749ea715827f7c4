/*
 * Flips the active flag of one NoticiaCliente by id in its own Context and stamps the update time
 * before saving.
 */
using SydeRo;
using WellaNix.Global;
using BelreVik.Base;
using System;
using System.Linq;
using System.Globalization;

namespace BelreVik.Global
{
    public class NoticiaClienteRepositorio : BaseRepositorio<NoticiaCliente>
    {
        public void AtivarDesativarNoticiaCliente(int Id)
        {
            using (var contexto = new Context())
            {
                // An id with no row leaves the variable null, so the toggle throws
                // NullReferenceException.
                var NoticiaCliente = contexto.NoticiaClientes.FirstOrDefault(f => f.Id == Id);
                NoticiaCliente.Ativo = !NoticiaCliente.Ativo;
                NoticiaCliente.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                contexto.SaveChanges();

            }
        }
    }
}
