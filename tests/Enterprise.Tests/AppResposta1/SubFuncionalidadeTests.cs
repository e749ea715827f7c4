using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Areas;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's sub-features menu: ServiceAppResposta.SelectSubFuncionalidade over JSON,
    /// AreaFuncionalidadeBusiness, its repository and the SelectSubFuncionalidade procedure; only
    /// those linked to the user's roles show.
    /// </summary>
    [Collection("Servidor")]
    public class SubFuncionalidadeTests
    {
        public SubFuncionalidadeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsSubfuncionalidadesDoCargoDoUsuario()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var funcionalidade = Cadastro.Salvar(new Funcionalidade { Nome = "Meus resultados", IdTipoFuncionalidade = 906 });
            var linha = Cadastro.Salvar(new SubFuncionalidade { Nome = "Linha do tempo", IdTipoSubFuncionalidade = 2400, IdTipoFuncionalidade = 906, IdFuncionalidade = funcionalidade.Id });
            var outra = Cadastro.Salvar(new SubFuncionalidade { Nome = "Metas", IdTipoSubFuncionalidade = 2403, IdTipoFuncionalidade = 906, IdFuncionalidade = funcionalidade.Id });
            Cadastro.Salvar(new SubFuncionalidadeCargo { IdCargo = cargo.Id, IdSubFuncionalidade = linha.Id });
            App.UsuarioComCargo(out var outroCargo);
            Cadastro.Salvar(new SubFuncionalidadeCargo { IdCargo = outroCargo.Id, IdSubFuncionalidade = outra.Id });

            var lida = Assert.Single(App.Lista("SelectSubFuncionalidade?IdUsuario=" + usuario.Id));
            Assert.Equal(linha.Id, (int)lida["Id"]);
            Assert.Equal("Linha do tempo", (string)lida["Nome"]);
            Assert.Equal(2400, (int)lida["IdTipoSubFuncionalidade"]);
            Assert.Equal(906, (int)lida["IdTipoFuncionalidade"]);
        }
    }
}
