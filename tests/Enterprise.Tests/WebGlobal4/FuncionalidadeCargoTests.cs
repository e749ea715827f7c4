/*
 * Links features and subfeatures to a role over SOAP. A Gestor role holds three features; a
 * Promotor role gets one directly, and the service then offers the other two as those the Gestor
 * holds and the Promotor lacks. After the bulk insert nothing is left to offer, repeated links are
 * refused with a message, and toggling a link keeps it listed but inactive. Subfeatures follow the
 * same path.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Areas;
using WellaNix.Areas;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The features and subfeatures a role holds, over SOAP: SelectFuncionalidadeSemCargo (those the asking role holds
    /// and the role lacks), InsertFuncionalidadeCargo(s), SelectFuncionalidadePorCargo, AtivarDesativarFuncionalidadeCargo,
    /// and the same for subfeatures; a link that exists is not written twice.
    /// </summary>
    [Collection("Servidor")]
    public class FuncionalidadeCargoTests
    {
        public FuncionalidadeCargoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OCargoRecebeAsFuncionalidadesQueLheFaltamUmaVezSo()
        {
            var empresa = Cadastro.Empresa();
            var gestor = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Gestor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            var tipo = Web.Valor();
            // Three features of one type, each linked to the Gestor on the next lines, so the
            // Gestor holds all of them.
            var f = Enumerable.Range(0, 3).Select(i => Cadastro.Salvar(new Funcionalidade { Nome = Cadastro.Unico("Func " + i), IdTipoFuncionalidade = tipo })).ToArray();
            foreach (var item in f)
                Cadastro.Salvar(new FuncionalidadeCargo { IdCargo = gestor.Id, IdFuncionalidade = item.Id });
            // The subfeature hangs under the first feature.
            var sub = Cadastro.Salvar(new SubFuncionalidade { Nome = Cadastro.Unico("Sub "), IdFuncionalidade = f[0].Id, IdTipoFuncionalidade = tipo, IdTipoSubFuncionalidade = tipo });
            var servico = Web.Servico;

            Assert.Equal("Funcionalidade incluída com sucesso!", servico.InsertFuncionalidadeCargo(new FuncionalidadeCargoDTO { IdCargo = cargo.Id, IdFuncionalidade = f[0].Id }).Mensagem);
            // With f[0] already linked, the features the Gestor holds and the Promotor lacks are
            // f[1] and f[2], in that order.
            Assert.Equal(new[] { f[1].Id, f[2].Id }, Web.Dados(servico.SelectFuncionalidadeSemCargo(cargo.Id, 0, gestor.Id)).Select(x => x.Id));
            Assert.True(servico.InsertFuncionalidadeCargos(cargo.Id, new[] { f[1].Id, f[2].Id }).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectFuncionalidadeSemCargo(cargo.Id, 0, gestor.Id)));
            // Linking f[0] again is refused; the message starts with the fixed text checked here.
            Assert.StartsWith("A funcionalidade selecionada já está vinculada", servico.InsertFuncionalidadeCargo(new FuncionalidadeCargoDTO { IdCargo = cargo.Id, IdFuncionalidade = f[0].Id }).Mensagem);
            var ligadas = Web.Dados(servico.SelectFuncionalidadePorCargo(cargo.Id, 0));
            // All three links come back, each with its feature loaded, compared by name.
            Assert.Equal(f.Select(x => x.Nome), ligadas.Select(l => l.Funcionalidade.Nome).OrderBy(n => n));
            Assert.True(servico.AtivarDesativarFuncionalidadeCargo(ligadas[0].Id).Sucesso);
            // Toggling keeps the link in the list; exactly one of the three is now inactive.
            Assert.Single(Web.Dados(servico.SelectFuncionalidadePorCargo(cargo.Id, 0)), l => !l.Ativo);

            Assert.Contains(Web.Dados(servico.SelectSubFuncionalidadeSemCargo(cargo.Id, 0)), s => s.Id == sub.Id);
            Assert.Equal("Subfuncionalidade incluída com sucesso!", servico.InsertSubFuncionalidadeCargo(new SubFuncionalidadeCargoDTO { IdCargo = cargo.Id, IdSubFuncionalidade = sub.Id }).Mensagem);
            // The bulk call refuses a subfeature the role already has, with the same kind of
            // message as the single call.
            Assert.StartsWith("A subfuncionalidade selecionada já está vinculada", servico.InsertSubFuncionalidadeCargos(cargo.Id, new[] { sub.Id }).Mensagem);
            Assert.DoesNotContain(Web.Dados(servico.SelectSubFuncionalidadeSemCargo(cargo.Id, 0)), s => s.Id == sub.Id);
            var ligada = Assert.Single(Web.Dados(servico.SelectSubFuncionalidadePorCargo(cargo.Id, 0)));
            Assert.Equal(sub.Nome, ligada.SubFuncionalidade.Nome);
            Assert.True(servico.AtivarDesativarSubFuncionalidadeCargo(ligada.Id).Sucesso);
            // The stored link is read directly to confirm the toggle set Ativo to false.
            Assert.False(Web.Ler<SubFuncionalidadeCargo>(ligada.Id).Ativo);
        }
    }
}
