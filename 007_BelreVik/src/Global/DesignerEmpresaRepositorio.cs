/*
 * Manages a company's designer settings: logo and primary colors. The lookup returns the active
 * entry; the update and bulk deactivation run on a Context passed in by the caller, while
 * Desativar opens its own.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using BelreVik.Base;
using System;
using System.Linq;

namespace BelreVik.Global
{
    public class DesignerEmpresaRepositorio : BaseRepositorio<DesignerEmpresa>
    {
        public DesignerEmpresa SelectDesignerEmpresaPorIdEmpresa(int IdEmpresa)
        {
            using (var contexto = new Context())
            {
                // Only an active entry is returned, and null when the company has none.
                return contexto.DesignerEmpresas.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo).FirstOrDefault();
            }
        }

        public void UpdateDesignerEmpresa(Context contexto,DesignerEmpresaDTO designerEmpresa)
        {
            var designer = contexto.DesignerEmpresas.FirstOrDefault(f => f.Id == designerEmpresa.Id);

            // Logo is replaced only when the incoming logo is non-empty. An empty incoming logo
            // keeps the stored one.
            if (!string.IsNullOrEmpty(designerEmpresa.Logo))
            {
                designer.Logo = designerEmpresa.Logo;
            }

            designer.Primary = designerEmpresa.Primary;
            designer.PrimaryDark = designerEmpresa.PrimaryDark;
            designer.PrimaryText = designerEmpresa.PrimaryText;
            // Stamps the current local time; converting a DateTime to DateTime returns it
            // unchanged, so the pt-br format does not alter the value.
            designer.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            Save(contexto, designer);

        }

        public void Desativar(int Id)
        {
            using (var contexto = new Context())
            {
                var EntDesignerEmpresa = contexto.DesignerEmpresas.FirstOrDefault(f => f.Id == Id);

                // Toggles Ativo rather than forcing false, so an inactive entry becomes active
                // again.
                EntDesignerEmpresa.Ativo = !EntDesignerEmpresa.Ativo;
                EntDesignerEmpresa.DataAtualizacao = DateTime.Now;

                contexto.SaveChanges();
            }
        }

        public void DesativarTodosPorEmpresa(Context contexto, int IdEmpresa)
        {
            // Only active entries are loaded, so the toggle below always sets them inactive, and
            // one SaveChanges commits them all.
            var EntDesignerEmpresas = contexto.DesignerEmpresas.Where(f => f.IdEmpresa == IdEmpresa && f.Ativo).ToList();

            foreach (var Designer in EntDesignerEmpresas)
            {
                Designer.Ativo = !Designer.Ativo;
                Designer.DataAtualizacao = DateTime.Now;
            }

            contexto.SaveChanges();
        }

    }
}
