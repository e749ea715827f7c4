/*
 * Lists a company's floor plans through the SOAP service. The seeded rows check three rules at
 * once: only the requested company's plans, active plans before inactive ones, and each plan's
 * image path carried through.
 */
using System.Linq;
using BririRex.Web.Planta;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.Web
{
    /// <summary>ServiceWebPlanta.SelectPlantas over SOAP: the company's plants from PlantaEmpresa through PlantaRepositorio, active ones first.</summary>
    [Collection("Servidor")]
    public class PlantaTests
    {
        public PlantaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void DevolveSoAsPlantasDaEmpresaComAsAtivasPrimeiro()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            // The inactive plan is created first, so finding it last shows that the order does not
            // follow creation.
            var inativa = Cadastro.Salvar(new PlantaEmpresa { IdEmpresa = empresa.Id, PathPlanta = "inativa.png", Descricao = Cadastro.Unico("Planta ") });
            using (var contexto = new SydeRo.Context())
            {
                contexto.PlantaEmpresas.Find(inativa.Id).Ativo = false;
                contexto.SaveChanges();
            }
            var ativa = Cadastro.Salvar(new PlantaEmpresa { IdEmpresa = empresa.Id, PathPlanta = "ativa.png", Descricao = Cadastro.Unico("Planta ") });
            Cadastro.Salvar(new PlantaEmpresa { IdEmpresa = Cadastro.Empresa().Id, PathPlanta = "outra.png", Descricao = Cadastro.Unico("Planta ") });

            var retorno = Soap.Canal<IServiceWebPlanta>("ServiceWebPlanta.svc").SelectPlantas(empresa.Id, usuario.Id);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(new[] { ativa.Id, inativa.Id }, retorno.Data.Select(p => p.Id).ToArray());
            Assert.Equal(new[] { "ativa.png", "inativa.png" }, retorno.Data.Select(p => p.PathPlanta).ToArray());
            // Every row must carry the requested company's id, which rules out the plan saved for
            // the other company.
            Assert.All(retorno.Data, p => Assert.Equal(empresa.Id, p.IdEmpresa));
        }
    }
}
