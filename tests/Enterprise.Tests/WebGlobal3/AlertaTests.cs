/*
 * Checks the alert cadastro over SOAP. The first test inserts an alert linked to one directorate,
 * regional, branch and role, reads each link back, then alters it and toggles it inactive. The
 * second test shows that saving the same alert twice in one company keeps a single row. The id of
 * the inserted alert is read from the list row, not from the insert's result, and later calls use
 * that id.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Alertas;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The alert cadastro of ServiceWebGlobal over SOAP: InsertAlerta (ProcessoCadastroAlerta: the alert and its
    /// directorate, region, branch and role links in one transaction), SelectCadastroAlerta, AlterarAlerta (the links
    /// replaced), SelectAlertaUpdate with SelectAlertaDiretoriaUpdate, SelectAlertaRegionalUpdate, SelectAlertaFilialUpdate
    /// and SelectAlertaCargoUpdate, and AtivarDesativarAlerta.
    /// </summary>
    [Collection("Servidor")]
    public class AlertaTests
    {
        public AlertaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OAlertaIncluidoComSuasEstruturasEAlteradoTrocaAsEstruturas()
        {
            var empresa = Cadastro.Empresa();
            var sul = Cadastro.Salvar(new Diretoria { Nome = "Sul", Descricao = "D", IdEmpresa = empresa.Id });
            var norte = Cadastro.Salvar(new Diretoria { Nome = "Norte", Descricao = "D", IdEmpresa = empresa.Id });
            var canal = Cadastro.Salvar(new Canal { Nome = "C", Descricao = "C", IdEmpresa = empresa.Id });
            var regional = Cadastro.Salvar(new Regional { Nome = "R", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id });
            var filial = Cadastro.Salvar(new Filial { Nome = "F", Codigo = "F1", Descricao = "F", IdEmpresa = empresa.Id });
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            var titulo = Cadastro.Unico("Alerta ");
            // Each structure is sent as an array of ids. Here every array holds one id, so each
            // link query below must return exactly one row.
            var alerta = new AlertaCadastroDTO { Titulo = titulo, Descricao = "Bater ponto", IdTipoAlerta = Web.Valor(), IdTipoRegraAlerta = Web.Valor(), PreAlarme = 10, IdEmpresa = empresa.Id, IdDiretoria = new[] { sul.Id }, IdRegional = new[] { regional.Id }, IdFilial = new[] { filial.Id }, IdCargo = new[] { cargo.Id } };
            var servico = Web.Servico;

            Assert.Equal("Alerta salvo com sucesso", servico.InsertAlerta(alerta).Mensagem);
            // The title is unique and the company is new, so the active list filtered by this
            // title has exactly one row.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroAlerta(empresa.Id, true, titulo)));
            alerta.Id = (int)linha["Id"];
            Assert.Equal(10, (int)linha["PreAlarme"]);
            Assert.Equal(sul.Id, Assert.Single(Web.Dados(servico.SelectAlertaDiretoriaUpdate(alerta.Id))).Id);
            Assert.Equal(regional.Id, Assert.Single(Web.Dados(servico.SelectAlertaRegionalUpdate(alerta.Id))).Id);
            Assert.Equal(filial.Id, Assert.Single(Web.Dados(servico.SelectAlertaFilialUpdate(alerta.Id))).Id);
            Assert.Equal(cargo.Id, Assert.Single(Web.Dados(servico.SelectAlertaCargoUpdate(alerta.Id))).Id);

            // Only the directorate and role lists change. The regional and branch arrays are sent
            // again unchanged.
            alerta.Descricao = "Registrar saída";
            alerta.IdDiretoria = new[] { norte.Id };
            // A null role list on alteration leaves the alert with no role links, as the empty
            // result below shows.
            alerta.IdCargo = null;
            Assert.Equal("Alerta salvo com sucesso", servico.AlterarAlerta(alerta).Mensagem);
            Assert.Equal("Registrar saída", Web.Dados(servico.SelectAlertaUpdate(alerta.Id)).Descricao);
            Assert.Equal(norte.Id, Assert.Single(Web.Dados(servico.SelectAlertaDiretoriaUpdate(alerta.Id))).Id);
            Assert.Empty(Web.Dados(servico.SelectAlertaCargoUpdate(alerta.Id)));

            // The alert was active, so toggling it makes it inactive. It then leaves the active
            // list and is the only row in the company's inactive list.
            Assert.True(servico.AtivarDesativarAlerta(alerta.Id).Sucesso);
            Assert.Empty(Web.Linhas(servico.SelectCadastroAlerta(empresa.Id, true, titulo)));
            Assert.Single(Web.Linhas(servico.SelectCadastroAlerta(empresa.Id, false, null)));
        }

        [Fact]
        public void OAlertaRepetidoNaEmpresaNaoEIncluidoEFalha()
        {
            var empresa = Cadastro.Empresa();
            var titulo = Cadastro.Unico("Alerta ");
            var alerta = new AlertaCadastroDTO { Titulo = titulo, Descricao = Cadastro.Unico("Bater ponto "), IdTipoAlerta = Web.Valor(), IdTipoRegraAlerta = Web.Valor(), PreAlarme = 10, IdEmpresa = empresa.Id };
            var servico = Web.Servico;
            Assert.Equal("Alerta salvo com sucesso", servico.InsertAlerta(alerta).Mensagem);

            // The same DTO is sent again with the same title and description in the same company.
            var repetido = servico.InsertAlerta(alerta);

            Assert.False(repetido.Sucesso);
            Assert.Single(Web.Linhas(servico.SelectCadastroAlerta(empresa.Id, true, titulo)));
        }
    }
}
