/*
 * Runs the goal service end to end over SOAP against the shared server. Two goals are inserted,
 * and SelectMetaPortal's period and user filters pick out only one of them. That goal is then
 * changed through InsertUpdateMeta with just its id, read back by id, and finally deactivated,
 * which empties the period query. Every later step reuses the goal id read from the first list
 * row, so the steps must run in this order.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The goals of ServiceWebGlobal over SOAP: InsertUpdateMeta (insert, new value, deactivation), SelectMetaPortal
    /// (period and user filters) and SelectMetaPortalPorId (with the user and the goal kind).
    /// </summary>
    [Collection("Servidor")]
    public class MetaTests
    {
        /// <summary>
        /// Taking the collection fixture makes xUnit create the shared server before any test in
        /// the "Servidor" collection runs. That collection also runs its classes one at a time.
        /// </summary>
        public MetaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AMetaIncluidaEAlteradaApareceNoPeriodoEDesativadaSai()
        {
            var empresa = Cadastro.Empresa();
            var promotor = Cadastro.Usuario(empresa, "s");
            var outro = Cadastro.Usuario(empresa, "s");
            var tipo = Web.Valor();
            var servico = Web.Servico;
            var inicio = new DateTime(2021, 4, 1);

            Assert.True(servico.InsertUpdateMeta(empresa.Id, promotor.Id, new MetaDTO { IdUsuario = promotor.Id, ValorMeta = 10, DataReferencia = inicio.AddDays(14), IdTipoMeta = tipo, IdEmpresa = empresa.Id }, false).Sucesso);
            // This goal belongs to the other user and carries no goal kind. Its reference is the
            // start plus one month, which is 30 days on because the start month has 30 days. That
            // is one day past the window, which ends at the start plus 29. Only the first goal, 14
            // days in, falls inside the window, so the query returns a single row.
            Assert.True(servico.InsertUpdateMeta(empresa.Id, promotor.Id, new MetaDTO { IdUsuario = outro.Id, ValorMeta = 5, DataReferencia = inicio.AddMonths(1), IdEmpresa = empresa.Id }, false).Sucesso);

            var linha = Assert.Single(Web.Linhas(servico.SelectMetaPortal(empresa.Id, promotor.Id, null, null, null, null, null, null, null, new[] { promotor.Id, outro.Id }, inicio, inicio.AddDays(29))));
            var id = (int)linha["Id"];
            Assert.Equal(promotor.Nome, linha["Usuario"]);
            Assert.Equal(10, (int)linha["ValorMeta"]);

            // Only Id and ValorMeta are sent. The read-back still shows the first goal's user and
            // goal kind, so an update keeps every stored field it is not given.
            Assert.True(servico.InsertUpdateMeta(empresa.Id, promotor.Id, new MetaDTO { Id = id, ValorMeta = 12 }, false).Sucesso);
            var meta = Web.Dados(servico.SelectMetaPortalPorId(promotor.Id, id));
            Assert.Equal(12, meta.ValorMeta);
            Assert.Equal(promotor.Nome, meta.Usuario.Nome);
            Assert.Equal(tipo, meta.TipoMeta.Id);

            // The final true turns the call into a deactivation. The query that follows passes no
            // user list, so its empty result shows the deactivated goal is left out of the period.
            Assert.True(servico.InsertUpdateMeta(empresa.Id, promotor.Id, new MetaDTO { Id = id }, true).Sucesso);
            Assert.Empty(Web.Linhas(servico.SelectMetaPortal(empresa.Id, promotor.Id, null, null, null, null, null, null, null, null, inicio, inicio.AddDays(29))));
        }
    }
}
