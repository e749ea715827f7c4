/*
 * Seeds two locations with rooms placed on the company's plan, plus two facilities tasks for one
 * room. It then calls SelectAmbientesPlanta once with a location description and once without. A
 * second test checks the order of the plan list using one inactive plan and one active plan.
 */
using System.Linq;
using BririRex.Web.Planta;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>
    /// ServiceWebPlanta.SelectAmbientesPlanta over SOAP: the rooms placed on the company's floor plans
    /// (AmbientesPlantaBusiness and the SelectAmbientesPlanta procedure), those of one location when
    /// its description is given, with the status of the room's latest facilities task; and the
    /// company's floor plans (SelectPlantas), active ones first.
    /// </summary>
    [Collection("Servidor")]
    public class AmbientesPlantaTests
    {
        public AmbientesPlantaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void DevolveOsAmbientesDaPlantaComSuaPosicaoEStatus()
        {
            var empresa = Cadastro.Empresa();
            // Two locations make the description filter testable: "Térreo" must keep Hall and Copa
            // and drop Sala.
            var terreo = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "Térreo", IdEmpresa = empresa.Id });
            var andar = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "1º andar", IdEmpresa = empresa.Id });
            var hall = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = "Hall", IdLocalizacaoFacilities = terreo.Id });
            var copa = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = "Copa", IdLocalizacaoFacilities = terreo.Id });
            var sala = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = "Sala", IdLocalizacaoFacilities = andar.Id });
            // Top is always the string "10" and Left is the room's id as text, so the returned Top
            // and Left can be checked as the integers 10 and the room id.
            foreach (var a in new[] { hall, copa, sala })
                Cadastro.Salvar(new AmbientesPlantaEmpresa { Top = "10", Left = a.Id.ToString(), IdAmbienteLocalizacaoFacilities = a.Id, IdLocalizacaoFacilities = a.IdLocalizacaoFacilities, IdEmpresa = empresa.Id });
            // The cronograma needs a client, so a Cliente of the same company is saved inline to
            // supply one.
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Prédio", IdEmpresa = empresa.Id }).Id, IdEmpresa = empresa.Id });
            // Two tasks are saved for the Hall, and the returned Status must match the task saved
            // second; Copa has no task and gets a null Status.
            Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Metragem = 10, IdAmbienteLocalizacaoFacilities = hall.Id, IdStatusTarefa = 10101 });
            Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Metragem = 10, IdAmbienteLocalizacaoFacilities = hall.Id, IdStatusTarefa = 10100 });
            var servico = Soap.Canal<IServiceWebPlanta>("ServiceWebPlanta.svc");

            var todos = servico.SelectAmbientesPlanta(empresa.Id, 0, null);
            var doTerreo = servico.SelectAmbientesPlanta(empresa.Id, 0, "Térreo");

            Assert.True(todos.Sucesso, todos.Mensagem);
            // Rooms come back sorted by description (Copa, Hall, Sala), even though Hall was
            // created before Copa.
            Assert.Equal(new[] { copa.Id, hall.Id, sala.Id }, todos.Data.Select(a => a.IdAmbienteLocalizacaoFacilities));
            Assert.Equal(new[] { copa.Id, hall.Id }, doTerreo.Data.Select(a => a.IdAmbienteLocalizacaoFacilities));
            // Index 1 is the Hall because Copa sorts before it.
            var noHall = doTerreo.Data[1];
            Assert.Equal(new[] { 10, hall.Id, terreo.Id }, new[] { noHall.Top, noHall.Left, noHall.IdLocalizacaoFacilities });
            // Status is compared with the Nome of the Valor row whose id is 10100, read through
            // Utilidades.Ler.
            Assert.Equal(Utilidades.Ler<WellaNix.Global.Valor>(10100).Nome, noHall.Status);
            Assert.Null(doTerreo.Data[0].Status);
        }

        [Fact]
        public void AsPlantasDaEmpresaVemAsAtivasPrimeiro()
        {
            var empresa = Cadastro.Empresa();
            // The plan created first is made inactive, so its second place must come from the
            // Ativo order and not from the order of creation.
            var antiga = Cadastro.Salvar(new PlantaEmpresa { PathPlanta = "antiga.png", Descricao = "Antiga", IdEmpresa = empresa.Id });
            using (var contexto = new SydeRo.Context())
            {
                contexto.PlantaEmpresas.Find(antiga.Id).Ativo = false;
                contexto.SaveChanges();
            }
            var terreo = Cadastro.Salvar(new PlantaEmpresa { PathPlanta = "terreo.png", Descricao = "Térreo", IdEmpresa = empresa.Id });

            var plantas = Soap.Canal<IServiceWebPlanta>("ServiceWebPlanta.svc").SelectPlantas(empresa.Id, 0);

            Assert.True(plantas.Sucesso, plantas.Mensagem);
            // Ativo appears as True or False because bool.ToString is used in the concatenation.
            Assert.Equal(new[] { "Térreo terreo.png True", "Antiga antiga.png False" }, plantas.Data.Select(p => p.Descricao + " " + p.PathPlanta + " " + p.Ativo));
            Assert.Equal(terreo.Id, plantas.Data[0].Id);
        }
    }
}
