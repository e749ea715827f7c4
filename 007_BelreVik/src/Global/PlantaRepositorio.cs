/*
 * Lists all plants of a company, active ones first, copying each PlantaEmpresa entity into a new
 * Planta object before the context is disposed.
 */
using SydeRo;
using WellaNix.ServicosFacilities;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;

namespace BelreVik.Global
{
    public class PlantaRepositorio : BaseRepositorio<Planta>
    {
        public List<Planta> SelectPlanta(int IdCompanhia)
        {
            var list = new List<Planta>();
            using (var context = new Context())
            {
                // Active plants come first, each group ordered by Id.
                var lista = context.PlantaEmpresas.Where(w => w.IdEmpresa == IdCompanhia).OrderByDescending(o => o.Ativo).ThenBy(o => o.Id).ToList();

                foreach (var PlantaEmpresa in lista)
                {
                    // Fields are copied one by one, so the returned objects are separate from the
                    // entities tracked by the context; Empresa is read here while the context is
                    // still open.
                    var objeto = new Planta();
                    objeto.Id = PlantaEmpresa.Id;
                    objeto.IdEmpresa = PlantaEmpresa.IdEmpresa;
                    objeto.Empresa= PlantaEmpresa.Empresa;
                    objeto.PathPlanta = PlantaEmpresa.PathPlanta;
                    objeto.Ativo = PlantaEmpresa.Ativo;
                    objeto.DataInclusao = PlantaEmpresa.DataInclusao;
                    objeto.DataAtualizacao = PlantaEmpresa.DataAtualizacao;
                    objeto.Descricao = PlantaEmpresa.Descricao;

                    list.Add(objeto);
                }

                // Returns an empty list when the company has no plants.
                return list;
            }
        }
    }
}
