/*
 * Checks that both method listings for user 1 return an active method with its fields read back as
 * strings, and leave out a method switched inactive after saving. The same assertions run for each
 * operation in the loop, so the two endpoints must agree.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Areas;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>The methods the app synchronises through (SelectMetodo) and those of the user's structure (SelectMetodoEstrutura): the active ones.</summary>
    [Collection("Servidor")]
    public class MetodoTests
    {
        public MetodoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsMetodosAtivosDeSincronismo()
        {
            var metodo = Cadastro.Salvar(new Metodo { Descricao = "Clientes", Endereco = "ServiceAppResposta.svc", NomeMetodo = Cadastro.Unico("SelectCliente"), IdTipoMetodo = 16, URLServico = "http://servico/" });
            var antigo = Cadastro.Salvar(new Metodo { NomeMetodo = Cadastro.Unico("Antigo"), IdTipoMetodo = 16 });
            // Ativo is switched off after the save, so the method exists in the table and only its
            // flag keeps it out of the lists.
            Campo.Alterar<Metodo>(antigo.Id, m => m.Ativo = false);

            foreach (var operacao in new[] { "SelectMetodo", "SelectMetodoEstrutura" })
            {
                var metodos = App.Lista(operacao + "?IdUsuario=1");
                // Assert.Single with a predicate fails if the saved method appears zero times or
                // twice, so the method must come back exactly once.
                var lido = Assert.Single(metodos, m => (int)m["Id"] == metodo.Id);
                Assert.Equal(new[] { "Clientes", "ServiceAppResposta.svc", metodo.NomeMetodo, "16", "http://servico/" },
                    new[] { "Descricao", "Endereco", "NomeMetodo", "IdTipoMetodo", "URLServico" }.Select(c => (string)lido[c]));
                Assert.DoesNotContain(antigo.NomeMetodo, App.Campo(metodos, "NomeMetodo"));
            }
        }
    }
}
