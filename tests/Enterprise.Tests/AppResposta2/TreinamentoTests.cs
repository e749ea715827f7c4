/*
 * Creates six media for one promoter, each shaped by one rule (a tab and an end today, the user's
 * branch, another role only, expired, future, attached to a news item), then checks that both
 * media operations return only the first two, sorted by description, with the same columns. The
 * tab lists are read last.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Global;
using WellaNix.Treinamento;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The training library in the app: the media the user may see today (SelectMidia and
    /// SelectMidiaApp: in their period, for the user's role and branch, news media left out), the
    /// media kinds as tabs (SelectTabsMidia) and the company's tabs (SelectTipoTabMidia).
    /// </summary>
    [Collection("Servidor")]
    public class TreinamentoTests
    {
        public TreinamentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsMidiasDoCargoEDaFilialDoUsuarioNoPeriodo()
        {
            // Visitas supplies the company, branch and user of the chosen role type used below.
            var v = new Visitas();
            var usuario = v.Usuario(EnumTipoCargo.Promotor);
            int e = v.Empresa.Id;
            var aba = Cadastro.Salvar(new TipoTabMidia { Nome = "Vendas", Ordem = 1, IdEmpresa = e });
            var livre = App.Midia(e, usuario.Id, "A livre");
            // DataFim set to today still counts as in period, so the last day is included.
            Campo.Alterar<Midia>(livre.Id, m => { m.IdTipoTabMidia = aba.Id; m.DataFim = DateTime.Today; });
            var daFilial = App.Midia(e, usuario.Id, "B filial");
            // A medium restricted to the user's own branch stays visible.
            Campo.Alterar<Midia>(daFilial.Id, m => m.IdFilial = v.Filial.Id);
            var outroCargo = App.Midia(e, usuario.Id, "C outro cargo");
            // Linking the medium to a role the user does not hold hides it.
            Cadastro.Salvar(new MidiaCargo { IdMidia = outroCargo.Id, IdCargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Outro", IdTipoCargo = 301, IdEmpresa = e }).Id });
            Campo.Alterar<Midia>(App.Midia(e, usuario.Id, "D vencida").Id, m => m.DataFim = DateTime.Today.AddDays(-1));
            Campo.Alterar<Midia>(App.Midia(e, usuario.Id, "E futura").Id, m => m.DataInicio = DateTime.Today.AddDays(1));
            // Attached to a news item, this medium is excluded although it is in period.
            Cadastro.Salvar(new NoticiaMidia { IdMidia = App.Midia(e, usuario.Id, "F da notícia").Id, IdNoticia = Cadastro.Salvar(new Noticia { Titulo = "N", IdEmpresa = e, IdUsuario = usuario.Id, DataReferencia = DateTime.Today }).Id });
            var caminho = "IdEmpresa=" + e + "&IdUsuario=" + usuario.Id;

            foreach (var operacao in new[] { "SelectMidia?", "SelectMidiaApp?" })
            {
                var midias = App.Lista(operacao + caminho);
                Assert.Equal(new[] { "A livre", "B filial" }, App.Campo(midias, "Descricao"));
                // Columns of the first medium are compared as strings; its file name gets the
                // files address and a .pdf extension.
                Assert.Equal(new[] { "http://127.0.0.1:8080/arquivos/A livre.pdf", aba.Id.ToString(), usuario.Nome, "2704", "2804" },
                    new[] { "NomeArquivo", "IdTipoTabMidia", "Usuario", "IdTipoMidia", "IdTipoArquivo" }.Select(c => (string)midias[0][c]));
            }
            // Only containment is checked, since other media kinds may be listed too.
            Assert.Contains(App.Lista("SelectTabsMidia?IdUsuario=" + usuario.Id), t => (int)t["IdTipoMidia"] == 2704 && (string)t["Nome"] == "MaterialTreinamento");
            var abas = App.Lista("SelectTipoTabMidia?" + caminho);
            // The company has exactly one tab, the one saved above.
            Assert.Equal(new[] { aba.Id.ToString(), "Vendas" }, new[] { (string)Assert.Single(abas)["Id"], (string)abas[0]["Nome"] });
        }
    }
}
