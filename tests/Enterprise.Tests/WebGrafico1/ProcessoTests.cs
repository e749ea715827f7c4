/*
 * Seeds two processes with the same name for a new Promotor, backdates one of them by a day, and
 * gives it one activity three hours after it opened. It then reads both process charts through the
 * channel from Grafico.Canal and checks them against those numbers. The data is saved with
 * Cadastro.Salvar first and then patched through a SydeRo.Context, so the charts see the backdated
 * date.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Atividades;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// ServiceWebGrafico's process charts over SOAP: the company's processes opened in the period
    /// per day, week or month (one dataset a period, one label a process name), counted and by
    /// their time from opening to the last activity.
    /// </summary>
    [Collection("Servidor")]
    public class ProcessoTests
    {
        public ProcessoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ProcessosPorPeriodoContadosEPorTempo()
        {
            var v = new Visitas();
            var usuario = v.Usuario(EnumTipoCargo.Promotor);
            var nome = Cadastro.Unico("Abertura ");
            var dia = Grafico.Hoje.AddDays(-1);
            // Both processes share one name, so the charts must show a single label for them and
            // split them only by period.
            Processo Abrir() => Cadastro.Salvar(new Processo { Nome = nome, IdEmpresa = v.Empresa.Id, IdUsuario = usuario.Id, IdStatusProcesso = (int)EnumStatusProcesso.EmAndamento, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Padrao });
            var primeiro = Abrir();
            Abrir();
            using (var contexto = new SydeRo.Context())
            {
                // Setting DataInclusao after the save moves the first process to yesterday. The
                // second keeps the date it was saved with, which the per-day check expects to be
                // today.
                contexto.Set<Processo>().Find(primeiro.Id).DataInclusao = dia;
                contexto.Set<ProcessoAtividade>().Add(new ProcessoAtividade { IdProcesso = primeiro.Id, IdUsuario = usuario.Id, Ativo = true, DataInclusao = dia.AddHours(3) });
                contexto.SaveChanges();
            }
            var canal = Grafico.Canal();

            var porDia = canal.SelectGraficoEvolucaoProcessoDiaSemanaMes(1, v.Empresa.Id, usuario.Id, null, null, new[] { v.Filial.Id }, null, null, dia, Grafico.Hoje);
            Assert.True(porDia.Sucesso, porDia.Mensagem);
            Assert.Equal(new[] { nome }, porDia.Data.labels);
            // Each day is one dataset with one value per label: yesterday holds the backdated
            // process and today holds the other one.
            Assert.Equal(new[] { dia.ToString("dd/MM/yyyy") + "=1", Grafico.Hoje.ToString("dd/MM/yyyy") + "=1" }, porDia.Data.data.Select(d => d.label + "=" + d.data.Single().ToString("0")));
            var porSemana = canal.SelectGraficoEvolucaoProcessoDiaSemanaMes(2, v.Empresa.Id, usuario.Id, null, null, null, null, new[] { usuario.Id }, dia, Grafico.Hoje);
            Assert.Equal(new[] { "Semana 1=2" }, porSemana.Data.data.Select(d => d.label + "=" + d.data.Single().ToString("0")));
            // A user filter of 0 matches no process, so even the month chart has no labels.
            Assert.Empty(canal.SelectGraficoEvolucaoProcessoDiaSemanaMes(3, v.Empresa.Id, usuario.Id, null, null, null, null, new[] { 0 }, dia, Grafico.Hoje).Data.labels);

            var tempo = canal.SelectGraficoTempoProcessoDiaSemanaMes(1, v.Empresa.Id, usuario.Id, null, null, null, null, null, dia, Grafico.Hoje);
            Assert.True(tempo.Sucesso, tempo.Mensagem);
            // The backdated process runs 3 hours from opening to its activity; the other has no
            // activity and counts 0.
            Assert.Equal(new[] { 3m, 0m }, tempo.Data.data.Select(d => d.data.Single()));
        }
    }
}
