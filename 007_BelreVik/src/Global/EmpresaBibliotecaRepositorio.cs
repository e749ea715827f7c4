/*
 * Toggles the active flag of one company library entry by id, loading it in its own Context,
 * stamping DataAtualizacao and saving immediately.
 */
using SydeRo;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Linq;

namespace BelreVik.Global
{
    public class EmpresaBibliotecaRepositorio : BaseRepositorio<EmpresaBiblioteca>
    {
        public void AtivarDesativar(int Id)
        {
            using (var contexto = new Context())
            {
                var EntEmpresaBiblioteca = contexto.EmpresaBiblioteca.FirstOrDefault(f => f.Id == Id);

                // Calling twice restores the original state, since the flag is inverted, not set.
                EntEmpresaBiblioteca.Ativo = !EntEmpresaBiblioteca.Ativo;
                EntEmpresaBiblioteca.DataAtualizacao = DateTime.Now;

                contexto.SaveChanges();
            }
        }
    }
}
