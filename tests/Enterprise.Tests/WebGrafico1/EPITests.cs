/*
 * Checks the unsigned-equipment calls through SOAP. A supervisor, a promotor under them, and a
 * promotor with no superior each receive records of one material with quantity 2. The promotor
 * under the supervisor has one record in status 9200 and one in 9201; the other promotor has only
 * a 9201 record. Asked for by the supervisor, the dashboard must return one row for that first
 * promotor. The Excel call must return one table holding just the 9200 record.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.EPIs;
using WellaNix.SolicitacaoMaterials;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// ServiceWebGrafico's unsigned protective equipment over SOAP: per user with equipment still
    /// waiting for the signature (stock status 9200; 9201 once signed) the totals and share, and the
    /// same equipment one row each as the DataSet of its Excel export.
    /// </summary>
    [Collection("Servidor")]
    public class EPITests
    {
        public EPITests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsEpisNaoAssinadosPorUsuarioEParaOExcel()
        {
            var v = new Visitas();
            var chefe = v.Usuario(EnumTipoCargo.Supervisor);
            var ana = v.Usuario(EnumTipoCargo.Promotor, chefe);
            var bia = v.Usuario(EnumTipoCargo.Promotor);
            var loja = v.Cliente();
            var luva = Cadastro.Salvar(new Material { Nome = Cadastro.Unico("Luva "), IdEmpresa = v.Empresa.Id });
            // Each call saves one stock record of 2 units, with the given status, delivered by the
            // supervisor at the store.
            void Entregar(WellaNix.Usuarios.Usuario u, int status) => Cadastro.Salvar(new EstoqueEPI { IdMaterial = luva.Id, Qtde = 2, IdTipoStatusEstoqueEPI = status, IdCliente = loja.Id, IdEmpresa = v.Empresa.Id, IdUsuarioInclusao = chefe.Id, IdUsuario = u.Id, IdAtualizacaoEstoqueEPI = (int)EnumAtualizacaoEstoqueEPI.Manual });
            Entregar(ana, 9200);
            Entregar(ana, 9201);
            Entregar(bia, 9201);
            var canal = Grafico.Canal();

            var dash = canal.SelectEPINaoAssinadoDash(v.Empresa.Id, chefe.Id);
            Assert.True(dash.Sucesso, dash.Mensagem);
            var linha = dash.Data.Single();
            // TotalEPI counts records, not units: ana has two records of 2 units each, so it is 2
            // rather than 4. One is unsigned, which makes 50%. Bia has no row.
            Assert.Equal(new object[] { ana.Id, chefe.Id, ana.Nome, 2, 1, 50 }, new object[] { linha.IdUsuario, linha.IdSuperior, linha.NomeUsuario, linha.TotalEPI, linha.TotalNaoAssinado, linha.Porcentagem });

            var excel = canal.SelectEPINaoAssinadoExcel(v.Empresa.Id, chefe.Id);
            Assert.True(excel.Sucesso, excel.Mensagem);
            var tabela = excel.Data.Tables.Cast<System.Data.DataTable>().Single();
            Assert.Equal(new[] { "Usuario", "Material", "Qtde", "DataEntrega" }, tabela.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            var epi = tabela.Rows.Cast<System.Data.DataRow>().Single();
            // Qtde is compared as text, which works whatever its column type. No delivery date is
            // set when saving, yet the export is expected to show today's date as dd/MM/yyyy.
            Assert.Equal(new object[] { ana.Nome, luva.Nome, "2", Grafico.Hoje.ToString("dd/MM/yyyy") }, new object[] { epi["Usuario"], epi["Material"], epi["Qtde"].ToString(), epi["DataEntrega"] });
        }
    }
}
