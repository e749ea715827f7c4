/*
 * Tests brand registration over SOAP. A brand inserted through the service starts active without
 * an update date and is returned by the edit query. A brand switched off with AtivarDesativarMarca
 * is no longer returned. Ler reads the brand row by its unique name with Single, so it fails on
 * zero or several matches.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal2
{
    /// <summary>
    /// ServiceWebGlobal.InsertMarca (ProcessoCadastroMarca, MarcaBusiness, MarcaRepositorio in one
    /// transaction), SelectMarcaUpdate (active brands only) and AtivarDesativarMarca over SOAP.
    /// </summary>
    [Collection("Servidor")]
    public class MarcaTests
    {
        public MarcaTests(ServidorFixture servidor)
        {
        }

        static WellaNix.Produtos.Marca Ler(string nome)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Marcas.Single(m => m.Nome == nome);
        }

        [Fact]
        public void AMarcaIncluidaVoltaNaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Marca ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var retorno = servico.InsertMarca(new MarcaCadastroDTO { IdEmpresa = empresa.Id, Nome = nome, Descricao = "Bebidas", Codigo = "M01" });

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Marca salvo com sucesso", retorno.Mensagem);
            var gravada = Ler(nome);
            // Insertion sets Ativo and leaves DataAtualizacao empty; only a later change stamps
            // it.
            Assert.True(gravada.Ativo);
            Assert.Null(gravada.DataAtualizacao);

            var lida = servico.SelectMarcaUpdate(gravada.Id);

            Assert.True(lida.Sucesso, lida.Mensagem);
            Assert.Equal(gravada.Id, lida.Data.Id);
            Assert.Equal(nome, lida.Data.Nome);
            Assert.Equal("Bebidas", lida.Data.Descricao);
            Assert.Equal("M01", lida.Data.Codigo);
            Assert.Equal(empresa.Id, lida.Data.IdEmpresa);
        }

        [Fact]
        public void AMarcaDesativadaNaoVoltaNaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            var marca = Cadastro.Salvar(new WellaNix.Produtos.Marca { Nome = Cadastro.Unico("Marca "), Descricao = "Limpeza", IdEmpresa = empresa.Id });
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            // The seeded brand starts active, so one toggle turns it off. The toggle also stamps
            // DataAtualizacao, as checked below.
            Assert.True(servico.AtivarDesativarMarca(marca.Id).Sucesso);
            var desativada = Ler(marca.Nome);
            Assert.False(desativada.Ativo);
            Assert.NotNull(desativada.DataAtualizacao);

            var lida = servico.SelectMarcaUpdate(marca.Id);

            Assert.True(lida.Sucesso, lida.Mensagem);
            // Reading an inactive brand still succeeds; it just returns no data.
            Assert.Null(lida.Data);
        }
    }
}
