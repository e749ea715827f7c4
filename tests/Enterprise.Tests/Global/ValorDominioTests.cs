/*
 * Two checks on domain values. SelectValorDominio for the Formulario domain must return exactly
 * the members of EnumTipoFormulario, in id order. Running the migrations again must add no Dominio
 * or Valor rows.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Host;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.Global
{
    /// <summary>
    /// ServiceWebGlobal.SelectValorDominio over SOAP reads the values that the migrations' Seed
    /// (SeedDominioValor) wrote for each domain from ZenraVel's enums.
    /// </summary>
    [Collection("Servidor")]
    public class ValorDominioTests
    {
        public ValorDominioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsValoresDeUmDominioSaoOsMembrosDoSeuEnum()
        {
            // The first argument is null; the reply is compared in order with the sorted enum
            // values, so it must come back sorted by id.
            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").SelectValorDominio(null, (int)EnumDominio.Formulario);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(
                System.Enum.GetValues(typeof(EnumTipoFormulario)).Cast<int>().OrderBy(v => v),
                retorno.Data.Select(v => v.Id));
            // With the list in id order, the first entry is the lowest-valued member of the enum.
            Assert.Equal("PreCoaching", retorno.Data.First().Nome);
            Assert.All(retorno.Data, v => Assert.Equal((int)EnumDominio.Formulario, v.IdDominio));
        }

        [Fact]
        public void OSeedRodaDeNovoSemRepetirValores()
        {
            int dominios, valores;
            using (var contexto = new SydeRo.Context())
            {
                dominios = contexto.Set<WellaNix.Global.Dominio>().Count();
                valores = contexto.Set<WellaNix.Global.Valor>().Count();
            }

            // The Configuration type is loaded by name and created while allowing a non-public
            // constructor. DbMigrator.Update applies any pending migrations and then runs Seed
            // again.
            var configuracao = (System.Data.Entity.Migrations.DbMigrationsConfiguration)System.Activator.CreateInstance(
                typeof(SydeRo.Context).Assembly.GetType("SydeRo.Migrations.Configuration"), true);
            new System.Data.Entity.Migrations.DbMigrator(configuracao).Update();

            using (var contexto = new SydeRo.Context())
            {
                // valores > 0 rules out an empty table, where equal counts would prove nothing.
                Assert.True(valores > 0);
                Assert.Equal(dominios, contexto.Set<WellaNix.Global.Dominio>().Count());
                Assert.Equal(valores, contexto.Set<WellaNix.Global.Valor>().Count());
            }
        }
    }
}
