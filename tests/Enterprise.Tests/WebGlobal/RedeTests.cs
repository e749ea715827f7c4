/*
 * Covers network registration over SOAP: insert, rename and the duplicate-name rule, each checked
 * through the per-company combo query. Insert and rename use the same call, and an Id in the DTO
 * selects the rename. A rejected duplicate leaves Data null and exactly one row with that name.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal
{
    /// <summary>
    /// ServiceWebGlobal.InsertUpdateRede (RedeBusiness: insert, rename, duplicate name per company)
    /// and SelectComboRede (the SelectRedeCombo procedure) over SOAP.
    /// </summary>
    [Collection("Servidor")]
    public class RedeTests
    {
        public RedeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ARedeIncluidaEDepoisRenomeadaApareceNoComboDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            // This network belongs to another, newly made company, so it must never show up in
            // this company's combo.
            var outra = Cadastro.Salvar(new WellaNix.Clientes.Rede { Nome = Cadastro.Unico("Rede "), IdEmpresa = Cadastro.Empresa().Id });
            var nome = Cadastro.Unico("Rede ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var incluida = servico.InsertUpdateRede(empresa.Id, new RedeDTO { Nome = nome });

            Assert.True(incluida.Sucesso, incluida.Mensagem);
            Assert.Equal("Rede incluído com sucesso!", incluida.Mensagem);
            // Data comes back as an object holding the new key, so it is converted before being
            // compared with the combo row's Id.
            var id = System.Convert.ToInt32(incluida.Data);
            var combo = servico.SelectComboRede(empresa.Id);
            Assert.True(combo.Sucesso, combo.Mensagem);
            var lida = Assert.Single(combo.Data);
            Assert.Equal(id, lida.Id);
            Assert.Equal(nome, lida.Nome);

            var novoNome = Cadastro.Unico("Rede ");
            // With the Id set, the call renames the same row. Assert.Single below shows no second
            // network was added.
            var renomeada = servico.InsertUpdateRede(empresa.Id, new RedeDTO { Id = id, Nome = novoNome });

            Assert.True(renomeada.Sucesso, renomeada.Mensagem);
            Assert.Equal("Rede alterado com sucesso!", renomeada.Mensagem);
            Assert.Equal(novoNome, Assert.Single(servico.SelectComboRede(empresa.Id).Data).Nome);
            Assert.DoesNotContain(servico.SelectComboRede(empresa.Id).Data, r => r.Id == outra.Id);
        }

        [Fact]
        public void ONomeRepetidoNaMesmaEmpresaNaoEIncluido()
        {
            var empresa = Cadastro.Empresa();
            var rede = Cadastro.Salvar(new WellaNix.Clientes.Rede { Nome = Cadastro.Unico("Rede "), IdEmpresa = empresa.Id });

            // The name, the company and the missing Id match a plain insert, and the insert path
            // rejects the duplicate name.
            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").InsertUpdateRede(empresa.Id, new RedeDTO { Nome = rede.Nome });

            Assert.False(retorno.Sucesso);
            Assert.Equal("A Rede digitada já existe e não poderá ser cadastrada novamente!", retorno.Mensagem);
            Assert.Null(retorno.Data);
            using (var contexto = new SydeRo.Context())
                Assert.Equal(1, contexto.Redes.Count(r => r.Nome == rede.Nome));
        }
    }
}
