using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The facilities dashboards of ServiceWebGrafico over SOAP: the tasks of a building's schedule
    /// planned in a user's agenda against those answered, as a gauge, per period, as calendar
    /// events and per room.
    /// </summary>
    [Collection("Servidor")]
    public class FacilitiesTests
    {
        public FacilitiesTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TarefasPrevistasContraRealizadasNoGaugeNaEvolucaoNoCalendarioEPorAmbiente()
        {
            var v = new Visitas();
            var usuario = v.Usuario(EnumTipoCargo.Executor);
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = v.Cliente().Id, IdEmpresa = v.Empresa.Id });
            var local = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "Térreo", IdEmpresa = v.Empresa.Id });
            var hall = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = Cadastro.Unico("Hall "), IdLocalizacaoFacilities = local.Id });
            var copa = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = Cadastro.Unico("Copa "), IdLocalizacaoFacilities = local.Id });
            var dia = Grafico.Hoje.AddDays(-1);
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = dia, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Agenda });
            FacilitiesCronogramaTarefasAgenda Planejar(AmbienteLocalizacaoFacilities ambiente)
            {
                var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = Cadastro.Unico("Tarefa "), Metragem = 50, IdAmbienteLocalizacaoFacilities = ambiente.Id });
                return Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = tarefa.Id, IdAgenda = agenda.Id, Ordem = 1, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            }
            var feita = Planejar(hall);
            Planejar(copa);
            Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = feita.IdFacilitiesCronogramaTarefas, IdUsuario = usuario.Id, IdEmpresa = v.Empresa.Id,
                IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado, Metragem = 50, DataInicio = dia.AddHours(8), DataTermino = dia.AddHours(9), IdFacilitiesCronogramaTarefaAgenda = feita.Id,
            });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;
            string Linha(QualeMex.Graficos.GraficosChatsJsDTO g) => g.Labels + " " + g.Previsto + "/" + g.Realizado + " " + g.Porcentagem;

            var gauge = canal.SelectGraficoMetaRealFacilities(e, 0, null, null, null, null, dia, dia, null, null, null);
            Assert.True(gauge.Sucesso, gauge.Mensagem);
            Assert.Equal(new[] { "Tarefas 2/1 50.00" }, gauge.Data.Select(Linha));
            Assert.Equal(new[] { "Tarefas 1/1 100.00" }, canal.SelectGraficoMetaRealFacilities(e, 0, null, null, new[] { usuario.Id }, null, dia, dia, null, new[] { hall.Id }, new[] { e }).Data.Select(Linha));
            var evolucao = canal.SelectGraficoEvolucaoAgendaMetaRealFacilities(1, e, 0, null, null, null, null, dia, dia, new[] { cronograma.IdCliente }, null);
            Assert.True(evolucao.Sucesso, evolucao.Mensagem);
            Assert.Equal(new[] { dia.ToString("dd/MM/yyyy") + " 2/1 50.00" }, evolucao.Data.Select(Linha));
            Assert.Empty(canal.SelectGraficoEvolucaoAgendaMetaRealFacilities(1, e, 0, null, null, null, null, dia, dia, new[] { 0 }, null).Data);

            var calendario = canal.SelectCalendarioMetaRealFacilities(e, 0, null, null, null, null, null, dia, dia, null, null);
            Assert.True(calendario.Sucesso, calendario.Mensagem);
            Assert.Equal(new[] { dia.ToString("yyyy-MM-dd") + " Realizado 1 de 2" }, calendario.Data.Select(c => c.start + " " + c.title));

            var ambientes = canal.SelectFacilitiesDash(e, 0, null, null, null, new[] { cronograma.Id }, null, null, dia, dia);
            Assert.True(ambientes.Sucesso, ambientes.Mensagem);
            Assert.Equal(new[] { hall.Descricao + " 1 100.00", copa.Descricao + " 1 0.00" }.OrderBy(n => n), ambientes.Data.Select(a => a.Nome + " " + a.Qtde + " " + a.Porcentagem));
        }
    }
}
