/*
 * Checks over SOAP that the structure combos of ServiceWebGlobal return only rows of the asked
 * company and leave out inactive rows and rows of another company. It also checks that the
 * superior combo pairs each user with a role and a superior. Each test first writes its rows
 * through Cadastro, using Web.Inativo for a row meant to be inactive. It then takes Web.Servico
 * and unwraps every reply with Web.Dados before asserting.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The structure combos of ServiceWebGlobal over SOAP: SelectComboDiretoria, SelectComboRegional, SelectComboFilial,
    /// SelectComboCargo and SelectComboCanal (active rows of the company, by name), SelectComboSuperior and
    /// SelectComboSuperiorPorIdCliente (users, with role and superior), and SelectRegra.
    /// </summary>
    [Collection("Servidor")]
    public class EstruturaCombosTests
    {
        /// <summary>
        /// xUnit hands in the Servidor collection's shared fixture, and classes of one collection
        /// never run in parallel with each other.
        /// </summary>
        public EstruturaCombosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsCombosTrazemSoOsAtivosDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            // A second company, whose Diretoria named Outra must not appear in the first company's
            // combo.
            var outra = Cadastro.Empresa();
            var canal = Cadastro.Salvar(new Canal { Nome = "Varejo", Descricao = "C", IdEmpresa = empresa.Id });
            // B Sul is saved before A Norte, so the combo's order, A Norte then B Sul, shows it
            // sorts by name and not by insertion.
            Cadastro.Salvar(new Diretoria { Nome = "B Sul", Descricao = "D", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new Diretoria { Nome = "A Norte", Descricao = "D", IdEmpresa = empresa.Id });
            // The row Antiga, saved through Web.Inativo, belongs to the same company; its absence
            // from the combo shows that inactive rows are dropped.
            Web.Inativo(new Diretoria { Nome = "Antiga", Descricao = "D", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new Diretoria { Nome = "Outra", Descricao = "D", IdEmpresa = outra.Id });
            var regional = Cadastro.Salvar(new Regional { Nome = "R", Codigo = "R1", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id });
            var filial = Cadastro.Salvar(new Filial { Nome = "F", Codigo = "F1", Sigla = "FL", Descricao = "F", IdEmpresa = empresa.Id });
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            var regra = Cadastro.Salvar(new Regra { IdEmpresa = empresa.Id, IdTipoRegra = Web.Valor(), IdTipoProporcao = Web.Valor(), Minimo = 1, Descricao = "Mínimo de visitas" });
            var servico = Web.Servico;

            Assert.Equal(new[] { "A Norte", "B Sul" }, Web.Dados(servico.SelectComboDiretoria(empresa.Id)).Select(d => d.Nome));
            // Regional, filial, cargo and canal each have one row for this company, so
            // Assert.Single also proves nothing else leaks in; each line checks one field carried
            // through, such as the regional's IdCanal.
            Assert.Equal(canal.Id, Assert.Single(Web.Dados(servico.SelectComboRegional(empresa.Id))).IdCanal);
            Assert.Equal("FL", Assert.Single(Web.Dados(servico.SelectComboFilial(empresa.Id))).Sigla);
            Assert.Equal(301, Assert.Single(Web.Dados(servico.SelectComboCargo(empresa.Id))).IdTipoCargo);
            Assert.Equal(canal.Id, Assert.Single(Web.Dados(servico.SelectComboCanal(empresa.Id))).Id);
            // SelectRegra gives the single rule of the company, with its Minimo of 1 read back.
            var lida = Assert.Single(Web.Dados(servico.SelectRegra(empresa.Id)));
            Assert.Equal(regra.Id, lida.Id);
            Assert.Equal(1, lida.Minimo);
        }

        [Fact]
        public void OsSuperioresTrazemCargoESuperiorEFiltramPelaCarteira()
        {
            var empresa = Cadastro.Empresa();
            var gerente = Cadastro.Usuario(empresa, "s");
            var promotor = Cadastro.Usuario(empresa, "s");
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = promotor.Id, IdCargo = cargo.Id, DataInicio = DateTime.Today });
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = promotor.Id, IdSuperior = gerente.Id, DataInicio = DateTime.Today });
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "C", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = promotor.Id, IdCliente = cliente.Id });
            var servico = Web.Servico;

            // Both users of the company come back, including the gerente, who has no role or
            // superior rows of his own.
            var todos = Web.Dados(servico.SelectComboSuperior(empresa.Id));
            Assert.Equal(2, todos.Count);
            var lido = todos.Single(u => u.Id == promotor.Id);
            Assert.Equal("Promotor", lido.Cargo);
            Assert.Equal(gerente.Id, lido.IdSuperior);
            Assert.Equal(gerente.Nome, lido.Superior);
            // Only the promotor is linked to the client through UsuarioCliente, so filtering by
            // that client id leaves just him.
            Assert.Equal(promotor.Id, Assert.Single(Web.Dados(servico.SelectComboSuperiorPorIdCliente(empresa.Id, new[] { cliente.Id }))).Id);
        }
    }
}
