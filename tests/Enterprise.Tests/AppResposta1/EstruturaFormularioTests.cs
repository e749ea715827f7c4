/*
 * Checks that each structure query the app downloads for a user returns only what hangs from the
 * forms of that user's role. It builds two forms for the user's role and a third form, with its
 * own questionnaire and criterion link, under a second user's role. It then links criteria, items,
 * categories, flow, a parent/child pair and a questionnaire hierarchy to the first form. Every
 * Select…?IdUsuario= call must return exactly the rows tied to the user's forms, with derived
 * fields such as names, step text and category codes filled in.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Formularios;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app downloads the forms linked to the user's roles and their structure: questionnaires,
    /// criteria, items, form items, flow, parent/child links, hierarchy and categories
    /// (FormularioBusiness, FormularioRepositorio and their procedures). A form of another role
    /// brings nothing.
    /// </summary>
    [Collection("Servidor")]
    public class EstruturaFormularioTests
    {
        /// <summary>
        /// Receives the collection's shared fixture. Nothing is stored from it.
        /// </summary>
        public EstruturaFormularioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAEstruturaDosFormulariosDoCargoDoUsuario()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var formulario = App.FormularioDoCargo(cargo, "Pesquisa de preço");
            var filho = App.FormularioDoCargo(cargo, "Ruptura");
            var questionario = App.Questionario(formulario, "Preço da gôndola", 2);
            var detalhe = App.Questionario(formulario, "Detalhe", 3);
            // A second user, whose role belongs to another setup, only supplies the foreign form
            // below. Its rows must never reach the first user.
            App.UsuarioComCargo(out var outroCargo);
            var alheio = App.Questionario(App.FormularioDoCargo(outroCargo, "Alheio"), "Alheio", 1);
            var criterio = Cadastro.Salvar(new Criterio { Nome = "Sim", IdEmpresa = cargo.IdEmpresa });
            var qc = Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = questionario.Id, IdCriterio = criterio.Id, Pontuacao = 2.5m, IdTipoCriterio = 3101, Correta = true, Descricao = "Tirar foto" });
            // A criterion link on the foreign questionnaire. The single-row check on criteria
            // passes only if this link is left out.
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = alheio.Id, IdCriterio = criterio.Id, IdTipoCriterio = 3100 });
            var item = Cadastro.Salvar(new Item { Nome = "Leite", IdEmpresa = cargo.IdEmpresa });
            Cadastro.Salvar(new QuestionarioItem { IdQuestionario = questionario.Id, IdItem = item.Id, Pontuacao = 1, Ordem = 4 });
            var categoria = Cadastro.Salvar(new Categoria { Nome = "Laticínios", Descricao = "Frios", Codigo = "LAT", IdEmpresa = cargo.IdEmpresa });
            var sub = Cadastro.Salvar(new SubCategoria { Nome = "Leites", IdCategoria = categoria.Id });
            Cadastro.Salvar(new FormularioItem { IdFormulario = formulario.Id, IdCategoria = categoria.Id, Ordem = 1 });
            Cadastro.Salvar(new FormularioCategoria { IdFormulario = formulario.Id, IdCategoria = categoria.Id });
            Cadastro.Salvar(new FormularioFluxo { IdFormulario = formulario.Id, IdTipoFormularioFluxo = 801, Permite = true, Ordem = 1 });
            Cadastro.Salvar(new FormularioPaiFilho { IdFormularioPai = formulario.Id, IdFormularioFilho = filho.Id });
            // The hierarchy links detalhe under questionario through criterio. It is the one row
            // the hierarchy query should return.
            Cadastro.Salvar(new QuestionarioHierarquia { IdQuestionarioPrincipal = questionario.Id, IdTipoCriterio = 3100, IdQuestionario = detalhe.Id, IdCriterio = criterio.Id });
            // Query string shared by every call below. All of them are keyed by the user alone.
            var id = "?IdUsuario=" + usuario.Id;

            var formularios = App.Lista("SelectFormulario" + id);
            // Both forms of the user's role come back, in creation order. The foreign form
            // "Alheio" is absent.
            Assert.Equal(new[] { formulario.Id, filho.Id }, formularios.Select(f => (int)f["Id"]));
            Assert.Equal("Pesquisa de preço", (string)formularios[0]["Nome"]);
            // IdTipoFormulario is never set in this test, yet the first form must come back with
            // 401.
            Assert.Equal(401, (int)formularios[0]["IdTipoFormulario"]);
            Assert.Equal(cargo.Id, (int)formularios[0]["IdCargo"]);

            var questionarios = App.Lista("SelectQuestionario" + id);
            // Only the two questionnaires of the user's form are returned, questionario before
            // detalhe. The foreign questionnaire is excluded.
            Assert.Equal(new[] { questionario.Id, detalhe.Id }, questionarios.Select(q => (int)q["Id"]));
            Assert.Equal("Preço da gôndola", (string)questionarios[0]["Nome"]);
            Assert.Equal(formulario.Id, (int)questionarios[0]["IdFormulario"]);
            Assert.True((bool)questionarios[0]["Obrigatorio"]);
            // Passo is a text derived by the server. Only its "Passo " prefix is checked.
            Assert.StartsWith("Passo ", (string)questionarios[0]["Passo"]);

            var lido = (JObject)Assert.Single(App.Lista("SelectQuestionarioCriterio" + id));
            Assert.Equal(qc.Id, (int)lido["Id"]);
            Assert.Equal("Sim", (string)lido["Criterio"]);
            // Pontuacao keeps its decimal value: 2.5 is saved and 2.5 is read back.
            Assert.Equal(2.5m, (decimal)lido["Pontuacao"]);
            Assert.Equal(3101, (int)lido["IdTipoCriterio"]);
            Assert.True((bool)lido["Correta"]);
            Assert.Equal("Tirar foto", (string)lido["Descricao"]);

            lido = (JObject)Assert.Single(App.Lista("SelectQuestionarioItem" + id));
            Assert.Equal(item.Id, (int)lido["IdItem"]);
            Assert.Equal("Leite", (string)lido["Item"]);
            // Property returns null only when the key is missing. So the stored Ordem of 4 must
            // not appear in the item's JSON at all, not even as null.
            Assert.Null(lido.Property("Ordem"));

            lido = (JObject)Assert.Single(App.Lista("SelectFormularioItem" + id));
            Assert.Equal(categoria.Id, (int)lido["IdCategoria"]);
            // The form item was linked to a category, so the product id comes back null.
            Assert.Null((int?)lido["IdProduto"]);

            lido = (JObject)Assert.Single(App.Lista("SelectFormularioCategoria" + id));
            // Only the category was linked to the form, yet the row carries the subcategory
            // "Leites". The Nome and Codigo fields hold the category's values.
            Assert.Equal(sub.Id, (int)lido["IdSubCategoria"]);
            Assert.Equal("Laticínios", (string)lido["Nome"]);
            Assert.Equal("LAT", (string)lido["Codigo"]);

            lido = (JObject)Assert.Single(App.Lista("SelectFormularioFluxo" + id));
            // The flow saved with type 801 must come back named "App", with its Permite flag kept.
            Assert.Equal("App", (string)lido["TipoFormularioFluxo"]);
            Assert.True((bool)lido["Permite"]);

            lido = (JObject)Assert.Single(App.Lista("SelectFormularioPaiFilho" + id));
            // The parent/child query returns the link whose parent is the user's form, pointing to
            // the child form "Ruptura".
            Assert.Equal(filho.Id, (int)lido["IdFormularioFilho"]);

            lido = (JObject)Assert.Single(App.Lista("SelectQuestionarioHierarquia" + id));
            Assert.Equal(questionario.Id, (int)lido["IdQuestionarioPrincipal"]);
            Assert.Equal(detalhe.Id, (int)lido["IdQuestionario"]);
        }
    }
}
