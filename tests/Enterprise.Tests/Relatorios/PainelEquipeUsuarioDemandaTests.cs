/*
 * Tests one page of the team panel. Four active users, one inactive user and one user of another
 * company are saved, and rows 2 to 3 are requested. The company's users share a unique prefix, so
 * their names sort by the letter that follows it.
 */
using System;
using System.Linq;
using BririRex.Web.Relatorio;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.Relatorios
{
    /// <summary>
    /// ServiceWebPainel.SelectPainelEquipeUsuarioDemanda over SOAP: the team panel loads the
    /// company's users a page at a time; RowsInicio and RowsFinal bound the numbered rows.
    /// </summary>
    [Collection("Servidor")]
    public class PainelEquipeUsuarioDemandaTests
    {
        public PainelEquipeUsuarioDemandaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void DevolveSoAPaginaPedidaDosUsuariosDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var prefixo = Cadastro.Unico("Equipe ");
            // The users are saved out of order, so the check shows the service sorts by name; the
            // dictionary maps each letter back to its user.
            var usuarios = new[] { "D", "B", "A", "C" }
                .Select(letra => Cadastro.Salvar(new Usuario { Nome = prefixo + letra, Login = Cadastro.Unico("login"), Senha = "senha", IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia }))
                .ToDictionary(u => u.Nome.Substring(prefixo.Length), u => u);
            // "AA" would sort between A and B; left out as inactive, the rows run A=1, B=2, C=3,
            // D=4, while counting it would push B to row 3.
            var inativo = Cadastro.Salvar(new Usuario { Nome = prefixo + "AA", Login = Cadastro.Unico("login"), Senha = "senha", IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Usuario>().Find(inativo.Id).Ativo = false;
                contexto.SaveChanges();
            }
            // A user of a second company that must take no row.
            Cadastro.Usuario(Cadastro.Empresa(), "senha");

            // User A is the requester; with bounds 2 and 3 both ends are included, as the two
            // expected rows show.
            var retorno = Soap.Canal<IServiceWebPainel>("ServiceWebPainel.svc").SelectPainelEquipeUsuarioDemanda(usuarios["A"].Id, empresa.Id, DateTime.Today, 2, 3);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(new[] { 2, 3 }, retorno.Data.Select(u => u.Rows).ToArray());
            Assert.Equal(new[] { usuarios["B"].Id, usuarios["C"].Id }, retorno.Data.Select(u => u.IdUsuario).ToArray());
            Assert.Equal(new[] { prefixo + "B", prefixo + "C" }, retorno.Data.Select(u => u.Nome).ToArray());
        }
    }
}
