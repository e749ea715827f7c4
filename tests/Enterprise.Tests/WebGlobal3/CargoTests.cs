/*
 * Runs the role operations of the web service in one flow through its SOAP client. A role is
 * inserted for a new company, and a second insert with the same description is refused. The role
 * is then edited by id and read back by id, by search text and by company, and finally toggled
 * off. Every read goes through the shared helper, which fails the test on an unsuccessful answer
 * before it gives the data.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Cargos;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The role cadastro of ServiceWebGlobal over SOAP: InsertUpdateCargo (insert, edit; a repeated description is not
    /// included again), SelectCargo (by search text, active first), SelectCargoPorId, SelectCargoEmpresa and
    /// AtivarDesativarCargo.
    /// </summary>
    [Collection("Servidor")]
    public class CargoTests
    {
        /// <summary>
        /// Taking the fixture as a parameter makes xUnit supply the one shared for the Servidor
        /// collection; the test uses nothing from it.
        /// </summary>
        public CargoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OCargoIncluidoEAlteradoVoltaNasListasEDesativadoSaiDoCombo()
        {
            var empresa = Cadastro.Empresa();
            var descricao = Cadastro.Unico("Cargo ");
            var servico = Web.Servico;

            var incluido = servico.InsertUpdateCargo(new CargoDTO { Nome = "Vendedor", Descricao = descricao, IdTipoCargo = 301, IdEmpresa = empresa.Id });

            Assert.Equal("Cargo incluído com sucesso!", incluido.Mensagem);
            // The insert answer's Data holds the new id, which is converted to int for the later
            // calls.
            var id = System.Convert.ToInt32(incluido.Data);
            var duplicado = servico.InsertUpdateCargo(new CargoDTO { Nome = "Outro", Descricao = descricao, IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Assert.False(duplicado.Sucesso);
            Assert.Equal("O cargo digitado já existe e não poderá ser cadastrado novamente!", duplicado.Mensagem);
            // The edit sends the id without a company, and the reads below show that the new name
            // and type were kept.
            Assert.Equal("Cargo alterado com sucesso!", servico.InsertUpdateCargo(new CargoDTO { Id = id, Nome = "Vendedor Sênior", Descricao = descricao, IdTipoCargo = 300 }).Mensagem);
            var lido = Web.Dados(servico.SelectCargoPorId(id, 0));
            Assert.Equal("Vendedor Sênior", lido.Nome);
            Assert.Equal(300, lido.IdTipoCargo);
            Assert.Equal(id, Assert.Single(Web.Dados(servico.SelectCargo(0, empresa.Id, "Sênior"))).Id);
            Assert.Equal(id, Assert.Single(Web.Dados(servico.SelectCargoEmpresa(empresa.Id))).Id);

            Assert.True(servico.AtivarDesativarCargo(id).Sucesso);
            // After the toggle the company listing drops the role, but a search with empty text
            // still returns it, marked inactive.
            Assert.Empty(Web.Dados(servico.SelectCargoEmpresa(empresa.Id)));
            Assert.False(Assert.Single(Web.Dados(servico.SelectCargo(0, empresa.Id, ""))).Ativo);
        }
    }
}
