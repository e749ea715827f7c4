using System.Linq;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The ideal point-of-sale charts of ServiceWebGrafico over SOAP: the share of right answers to
    /// the PDV Ideal forms per regional, filial and rede.
    /// </summary>
    [Collection("Servidor")]
    public class PDVIdealTests
    {
        readonly Campo c = new Campo();
        readonly System.DateTime hoje = Grafico.Hoje;

        public PDVIdealTests(ServidorFixture servidor)
        {
        }

        static string[] Linhas(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Graficos.GraficosChatsJsDTO>> r)
        {
            Assert.True(r.Sucesso, r.Mensagem);
            return r.Data.Select(g => g.Labels + " " + g.Porcentagem + " " + g.Datas).ToArray();
        }

        [Fact]
        public void AcertosDoPdvIdealPorRegionalFilialERede()
        {
            var regional2 = c.NovaRegional();
            var visita1 = c.Visitar(c.V.Cliente(c.Bandeira), hoje);
            var visita2 = c.Visitar(c.V.Cliente(), hoje, regional2);
            c.Responder(visita1, EnumTipoFormulario.PDVIdeal, true);
            c.Responder(visita1, EnumTipoFormulario.PDVIdeal);
            c.Responder(visita2, EnumTipoFormulario.PDVIdeal, true);
            var canal = Grafico.Canal();

            Assert.Equal(new[] { c.Regional.Nome + " 50.00 2.00", regional2.Nome + " 100.00 1.00" }.OrderBy(n => n),
                Linhas(canal.SelectGraficoPDVIdealRegional(c.E, 0, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { c.V.Filial.Nome + " 66.67 3.00" }, Linhas(canal.SelectGraficoPDVIdealFilial(c.E, 0, null, null, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { c.V.Filial.Nome + " 100.00 1.00" }, Linhas(canal.SelectGraficoPDVIdealFilial(c.E, 0, null, new[] { regional2.Id }, null, null, null, hoje, hoje)));
            Assert.Equal(new[] { c.Rede.Nome + " 50.00 2.00" }, Linhas(canal.SelectGraficoPDVIdealRede(c.E, 0, null, null, null, new[] { c.Promotor.Id }, null, hoje, hoje)));
        }
    }
}
