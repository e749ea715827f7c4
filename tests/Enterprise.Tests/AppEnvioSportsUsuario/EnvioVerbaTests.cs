using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Pedidos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// Budgets (verbas) through ServiceAppEnvio: a manager shares the month's budget with a
    /// subordinate as monthly or daily budget while it lasts (SelectVerbaDisponivel), and a budget
    /// or a daily budget is changed.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioVerbaTests
    {
        public EnvioVerbaTests(ServidorFixture servidor)
        {
        }

        const int Geral = 10400, Produto = 10401;

        /// <summary>The two budget types (domain 10400) that VerbaBusiness names by code.</summary>
        static void TiposDeVerba()
        {
            using (var contexto = new SydeRo.Context())
            {
                foreach (var tipo in new[] { Geral, Produto })
                    if (contexto.Set<Valor>().Find(tipo) == null)
                        contexto.Set<Valor>().Add(new Valor { Id = tipo, Nome = tipo == Geral ? "Geral" : "Produto", IdDominio = 10400, Ativo = true, DataInclusao = DateTime.Now });
                contexto.SaveChanges();
            }
        }

        [Fact]
        public void GerenteRepassaAVerbaDoMesEnquantoHaSaldoEAVerbaEAlterada()
        {
            TiposDeVerba();
            var empresa = Cadastro.Empresa();
            var gerente = Cadastro.Usuario(empresa, "x");
            var promotor = Cadastro.Usuario(empresa, "x");
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = promotor.Id, IdSuperior = gerente.Id });
            var hoje = DateTime.Today;
            Cadastro.Salvar(new Verba { IdUsuario = gerente.Id, IdEmpresa = empresa.Id, Mes = hoje.Month, Ano = hoje.Year, IdTipoVerba = Produto, Valor = 1000 });
            Func<decimal, object> verba = valor => new { IdUsuarioLogado = gerente.Id, IdEmpresa = empresa.Id, IdUsuario = promotor.Id, Mes = hoje.Month, Ano = hoje.Year, IdTipoVerba = Produto, Valor = valor };

            var repassada = App.Post("ServiceAppEnvio.svc/InsertVerba", verba(600));
            var excedida = App.Post("ServiceAppEnvio.svc/InsertVerba", verba(500));
            var diaria = App.Post("ServiceAppEnvio.svc/InsertVerbaDiaria", new { IdUsuarioLogado = gerente.Id, IdEmpresa = empresa.Id, IdUsuario = promotor.Id, DataReferencia = hoje.ToString("dd/MM/yyyy"), IdTipoVerba = Produto, Valor = 100 });
            var semVerbaGeral = App.Post("ServiceAppEnvio.svc/InsertVerba", new { IdUsuarioLogado = gerente.Id, IdEmpresa = empresa.Id, IdUsuario = promotor.Id, Mes = hoje.Month, Ano = hoje.Year, IdTipoVerba = Geral, Valor = 1 });

            Assert.True((bool)repassada["Sucesso"], (string)repassada["Mensagem"]);
            Assert.False((bool)excedida["Sucesso"]);
            Assert.StartsWith("Verba insuficiente! Sua verba disponível é: R$ 400", (string)excedida["Mensagem"]);
            Assert.True((bool)diaria["Sucesso"], (string)diaria["Mensagem"]);
            Assert.StartsWith("Verba insuficiente! Sua verba disponível é: R$ 0", (string)semVerbaGeral["Mensagem"]);
            int idVerba, idDiaria;
            using (var contexto = new SydeRo.Context())
            {
                idVerba = contexto.Verba.Single(v => v.IdUsuario == promotor.Id).Id;
                var dia = contexto.VerbaDiaria.Single(v => v.IdUsuario == promotor.Id);
                idDiaria = dia.Id;
                Assert.Equal(hoje, dia.DataReferencia);
                Assert.Equal(100m, dia.Valor);
            }

            var alterada = App.Post("ServiceAppEnvio.svc/AtualizaVerba", new { IdVerba = idVerba, Verba = 700m });
            var diariaAlterada = App.Post("ServiceAppEnvio.svc/AtualizaVerbaDiaria", new { IdVerbaDiaria = idDiaria, IdTipoVerba = Produto, Verba = 150m });
            var diariaAlta = App.Post("ServiceAppEnvio.svc/AtualizaVerbaDiaria", new { IdVerbaDiaria = idDiaria, IdTipoVerba = Produto, Verba = 800m });

            Assert.Equal("A verba foi alterada com sucesso!", (string)alterada["Mensagem"]);
            Assert.Equal(700m, App.Ler<Verba>(idVerba).Valor);
            Assert.True((bool)diariaAlterada["Sucesso"], (string)diariaAlterada["Mensagem"]);
            Assert.StartsWith("Verba insuficiente! Sua verba disponível é: R$ 700", (string)diariaAlta["Mensagem"]);
            Assert.Equal(150m, App.Ler<VerbaDiaria>(idDiaria).Valor);
        }
    }
}
