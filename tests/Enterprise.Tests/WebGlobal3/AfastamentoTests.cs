/*
 * Tests user leaves over SOAP, from insert through edit to deactivation, with the list query
 * filtering by period, user and status. The first test walks one leave through the whole cycle and
 * takes its Id from the list row, because the insert's result is not used for it. The second test
 * seeds a leave directly and shows that a leave with the same user, type and period cannot be
 * inserted again.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The user leaves of ServiceWebGlobal over SOAP: InsertUsuarioAfastamento (ProcessoCadastroAfastamento),
    /// SelectCadastroUsuarioAfastamento and its export (period, user and status filters), AlterarUsuarioAfastamento,
    /// SelectUsuarioAfastamentoUpdate and AtivarDesativarUsuarioAfastamento.
    /// </summary>
    [Collection("Servidor")]
    public class AfastamentoTests
    {
        public AfastamentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OAfastamentoIncluidoNoPeriodoEAlteradoEDesativadoMudaDeStatus()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var tipo = Cadastro.Salvar(new WellaNix.Usuarios.TipoUsuarioAfastamento { Nome = "Férias", IdEmpresa = empresa.Id });
            var inicio = new DateTime(2021, 9, 1);
            // The leave runs from 1 to 10 September 2021, since DataFim is inicio plus nine days.
            var afastamento = new UsuarioAfastamentoDTO { IdUsuario = usuario.Id, IdTipoAfastamento = Web.Valor(), IdTipoUsuarioAfastamento = tipo.Id, DataInicio = inicio, DataFim = inicio.AddDays(9), Observacao = "Férias" };
            var servico = Web.Servico;

            Assert.Equal("Afastamento salvo com sucesso", servico.InsertUsuarioAfastamento(afastamento).Mensagem);
            // The window from 6 to 21 September overlaps the leave, and status 1 matches it while
            // it is active, so exactly one row comes back.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroUsuarioAfastamento(empresa.Id, 0, new[] { usuario.Id }, new[] { 1 }, inicio.AddDays(5), inicio.AddDays(20))));
            afastamento.Id = (int)linha["Id"];
            Assert.Equal("Férias", linha["TipoUsuarioAfastamento"]);
            // A window from 11 to 21 September starts after the leave ends on the 10th, so nothing
            // matches even without a user or status filter.
            Assert.Empty(Web.Linhas(servico.SelectCadastroUsuarioAfastamento(empresa.Id, 0, null, null, inicio.AddDays(10), inicio.AddDays(20))));

            // Moving DataFim to 15 September lets the read-back below show that the edit reached
            // the stored row.
            afastamento.DataFim = inicio.AddDays(14);
            afastamento.Observacao = "Férias estendidas";
            Assert.Equal("Afastamento salvo com sucesso", servico.AlterarUsuarioAfastamento(afastamento).Mensagem);
            var lido = Web.Dados(servico.SelectUsuarioAfastamentoUpdate(afastamento.Id));
            Assert.Equal(inicio.AddDays(14), lido.DataFim);
            Assert.Equal("Férias estendidas", lido.Observacao);

            Assert.True(servico.AtivarDesativarUsuarioAfastamento(afastamento.Id).Sucesso);
            // Once deactivated, the leave no longer matches status 1, even on its first day.
            Assert.Empty(Web.Linhas(servico.SelectCadastroUsuarioAfastamento(empresa.Id, 0, null, new[] { 1 }, inicio, inicio)));
            // The export with status 0 still finds the deactivated leave and reports the user's
            // name.
            Assert.Equal(usuario.Nome, Assert.Single(Web.Linhas(servico.SelectCadastroUsuarioAfastamentoExportacao(empresa.Id, 0, null, new[] { 0 }, inicio, inicio)))["Usuario"]);
        }

        [Fact]
        public void OAfastamentoRepetidoDoMesmoTipoNaoEGravado()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var tipo = Cadastro.Salvar(new WellaNix.Usuarios.TipoUsuarioAfastamento { Nome = "Férias", IdEmpresa = empresa.Id });
            var inicio = new DateTime(2021, 9, 1);
            var idTipoAfastamento = Web.Valor();
            // This row has the same user, type and period as the DTO below, and it is saved
            // directly.
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioAfastamento { IdUsuario = usuario.Id, IdTipoAfastamento = idTipoAfastamento, DataInicio = inicio, DataFim = inicio.AddDays(9) });
            var afastamento = new UsuarioAfastamentoDTO { IdUsuario = usuario.Id, IdTipoAfastamento = idTipoAfastamento, IdTipoUsuarioAfastamento = tipo.Id, DataInicio = inicio, DataFim = inicio.AddDays(9), Observacao = "Férias" };

            Assert.False(Web.Servico.InsertUsuarioAfastamento(afastamento).Sucesso);
            // One row for the user confirms the refused insert added nothing.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(1, contexto.UsuarioAfastamentos.Count(a => a.IdUsuario == usuario.Id));
        }
    }
}
