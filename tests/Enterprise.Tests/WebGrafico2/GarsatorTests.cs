/*
 * Records two visits today at two stores and moves the second visit's evaluation to a new filial.
 * It then answers one ExecucaoPadrao questionnaire with 8 and 6 on the first visit and 10 on the
 * second. Each filial's chart must hold one label, the form name, and one dataset per month
 * carrying the average grade.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Avaliacoes;
using WellaNix.Formularios;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// ServiceWebGrafico's survey grades over SOAP: one chart per filial with the average grade per
    /// form and month, narrowed by store.
    /// </summary>
    [Collection("Servidor")]
    public class GarsatorTests
    {
        public GarsatorTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void NotasDasPesquisasPorFilialFormularioEMes()
        {
            var c = new Campo();
            var filial2 = Cadastro.Salvar(new Filial { Codigo = "F2", Nome = Cadastro.Unico("Zona "), Descricao = "Filial", IdEmpresa = c.E });
            var loja1 = c.V.Cliente();
            var loja2 = c.V.Cliente();
            var hoje = Grafico.Hoje;
            var visita1 = c.Visitar(loja1, hoje);
            var visita2 = c.Visitar(loja2, hoje);
            // Changing IdFilial on the evaluation is what sends the second visit's grades to
            // filial2.
            Campo.Alterar<Avaliacao>(visita2.IdAvaliacao, a => a.IdFilial = filial2.Id);
            var pesquisa = c.V.Questionario(EnumTipoFormulario.ExecucaoPadrao);
            c.V.Responder(visita1, pesquisa, 8);
            // 8 and 6 average to 7 for the first filial.
            c.V.Responder(visita1, pesquisa, 6);
            c.V.Responder(visita2, pesquisa, 10);
            var formulario = Campo.Nome<Formulario>(pesquisa.IdFormulario);
            var canal = Grafico.Canal();
            string[] Graficos(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Graficos.Garsator.GraficosChartsJSColunaFilialDTO>> r)
            {
                Assert.True(r.Sucesso, r.Mensagem);
                // Renders each filial as its name, then the labels, then every dataset's label
                // with its values.
                return r.Data.Select(f => f.Filial + ": " + string.Join(",", f.GraficosCharts.labels) + " " + string.Join(",", f.GraficosCharts.data.Select(d => d.label + "=" + string.Join(",", d.data.Select(x => x.ToString("0.##")))))).ToArray();
            }
            var mes = hoje.ToString("MM/yyyy");

            Assert.Equal(new[] { c.V.Filial.Nome + ": " + formulario + " " + mes + "=7", filial2.Nome + ": " + formulario + " " + mes + "=10" },
                Graficos(canal.SelectIndicadorAvaliacaoPesquisaGarsator(c.E, 0, null, null, null, hoje, hoje)));
            // Filtering by the second store keeps only the filial its evaluation was moved to.
            Assert.Equal(new[] { filial2.Nome + ": " + formulario + " " + mes + "=10" }, Graficos(canal.SelectIndicadorAvaliacaoPesquisaGarsator(c.E, 0, null, new[] { loja2.Id }, null, hoje, hoje)));
        }
    }
}
