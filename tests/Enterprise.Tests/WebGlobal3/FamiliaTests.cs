/*
 * Drives one family through ServiceWebGlobal over SOAP: inclusion, reading it back from the active
 * list, alteration and deactivation. The reply message of each step is checked, and the stored row
 * is read at the end through Web.Ler.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The family cadastro of ServiceWebGlobal over SOAP: InsertFamilia (ProcessoCadastroFamilia),
    /// SelectCadastroFamilia, AlterarFamilia, SelectFamiliaUpdate and AtivarDesativarFamilia.
    /// </summary>
    [Collection("Servidor")]
    public class FamiliaTests
    {
        public FamiliaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AFamiliaIncluidaEAlteradaVoltaNaListaEDesativadaSaiDaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Família ");
            var servico = Web.Servico;

            var incluida = servico.InsertFamilia(new FamiliaCadastroDTO { IdEmpresa = empresa.Id, Nome = nome, Codigo = "F1" });

            Assert.True(incluida.Sucesso, incluida.Mensagem);
            Assert.Equal("Familia salvo com sucesso", incluida.Mensagem);
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroFamilia(empresa.Id, true, null)));
            // The family's id is known only from the list row, and every later call needs it.
            var id = (int)linha["Id"];
            Assert.Equal(nome, linha["Nome"]);
            Assert.Equal("F1", linha["Codigo"]);

            // No Codigo is sent here, yet F1 still reads back afterwards, so the alteration keeps
            // a code it does not receive.
            var alterada = servico.AlterarFamilia(new FamiliaCadastroDTO { Id = id, IdEmpresa = empresa.Id, Nome = nome + " 2" });

            Assert.Equal("Familia alterado com sucesso", alterada.Mensagem);
            var lida = Web.Dados(servico.SelectFamiliaUpdate(id));
            Assert.Equal(nome + " 2", lida.Nome);
            Assert.Equal("F1", lida.Codigo);

            // After this call SelectFamiliaUpdate returns null and the active list is empty, while
            // the row stays stored with Ativo false.
            Assert.True(servico.AtivarDesativarFamilia(id).Sucesso);
            Assert.Null(Web.Dados(servico.SelectFamiliaUpdate(id)));
            Assert.Empty(Web.Linhas(servico.SelectCadastroFamilia(empresa.Id, true, null)));
            Assert.False(Web.Ler<Familia>(id).Ativo);
        }
    }
}
