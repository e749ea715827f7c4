/*
 * The first test writes a two-row workbook with EPPlus into the temp folder, sends its path
 * through the SOAP channel, and reads Meta rows back by company to check each code became a goal
 * of the right user with the given reference date and goal type; the service must also delete the
 * file. The second sends plain text named .xlsx, checks the error reply, then forces finalization
 * and calls another operation on the same host to show it still answers.
 */
using System;
using System.IO;
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using OfficeOpenXml;
using SydeRo;
using Xunit;

namespace Enterprise.Tests.CargaMeta
{
    /// <summary>
    /// ServiceWebGlobal.InsertCargaMeta over SOAP: MetaBusiness reads Sheet1 of the uploaded workbook
    /// (the OLE DB Excel stand-in), loads it into MetaCarga with SqlBulkCopy and the InsertCargaMeta
    /// procedure makes each row a Meta of the user whose code it names.
    /// </summary>
    [Collection("Servidor")]
    public class CargaMetaTests
    {
        public CargaMetaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsMetasDaPlanilhaViramMetasDosUsuarios()
        {
            var empresa = Cadastro.Empresa();
            var ana = Cadastro.Usuario(empresa, "s", Cadastro.Unico("A"));
            var bia = Cadastro.Usuario(empresa, "s", Cadastro.Unico("B"));
            int tipo;
            // Any existing Valor id serves as the goal type; the test only checks it is copied to
            // every Meta.
            using (var contexto = new Context()) tipo = contexto.Set<WellaNix.Global.Valor>().First().Id;
            var arquivo = Path.Combine(Path.GetTempPath(), Cadastro.Unico("metas") + ".xlsx");
            using (var pacote = new ExcelPackage(new FileInfo(arquivo)))
            {
                // The sheet name and the Codigo and ValorMeta headers are what the load reads.
                var folha = pacote.Workbook.Worksheets.Add("Sheet1");
                folha.Cells["A1"].Value = "Codigo";
                folha.Cells["B1"].Value = "ValorMeta";
                folha.Cells["A2"].Value = ana.Codigo;
                folha.Cells["B2"].Value = 1500;
                folha.Cells["A3"].Value = bia.Codigo;
                // A fractional value checks that decimals survive the load as 2750.25.
                folha.Cells["B3"].Value = 2750.25;
                pacote.Save();
            }
            var referencia = new DateTime(2024, 5, 1);

            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").InsertCargaMeta(empresa.Id, ana.Id, arquivo, ".xlsx", referencia, tipo);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            // The uploaded file is removed after a successful load.
            Assert.False(File.Exists(arquivo));
            using (var contexto = new Context())
            {
                // Sorting by value puts the 1500 goal (ana) before 2750.25 (bia).
                var metas = contexto.Metas.Where(m => m.IdEmpresa == empresa.Id).OrderBy(m => m.ValorMetaDecimal).ToList();
                Assert.Equal(new[] { ana.Id, bia.Id }, metas.Select(m => m.IdUsuario));
                Assert.Equal(new[] { 1500m, 2750.25m }, metas.Select(m => m.ValorMetaDecimal));
                Assert.All(metas, m => Assert.Equal(referencia, m.DataReferencia));
                Assert.All(metas, m => Assert.Equal(tipo, m.IdTipoMeta));
            }
        }

        [Fact]
        public void UmArquivoQueNaoEPlanilhaDaErroEOHostSegueRespondendo()
        {
            var empresa = Cadastro.Empresa();
            var arquivo = Path.Combine(Path.GetTempPath(), Cadastro.Unico("metas") + ".xlsx");
            File.WriteAllText(arquivo, "Codigo;ValorMeta\nA1;100\n");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            // The user id is null and the file holds semicolon text, so reading it as a workbook
            // fails.
            var retorno = servico.InsertCargaMeta(empresa.Id, null, arquivo, ".xlsx", DateTime.Today, 1);

            Assert.False(retorno.Sucesso);
            Assert.Equal("erro ao retornar metas!", retorno.Mensagem);
            // Collecting and waiting for finalizers runs any pending finalizer of objects left by
            // the failed read before the next call.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.True(servico.SelectEstado(1).Sucesso);
        }
    }
}
