/*
 * Sends clients prospected in the app and checks what reaches the client endpoint and what comes
 * back. Prospectar posts one prospect to the JSON endpoint, asserts the call succeeded and reads
 * the stored client back by company and CNPJ. The first test prospects once for a salesperson with
 * code "321" and once for one without a code, then compares the stored clients with the records
 * read back from the endpoint. The second test posts without any questionnaire list and checks the
 * price table that was sent.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// A client prospected in the app for the Cyvilia company (66) (ServiceAppEnvio.
    /// InsertClienteProspeccao over JSON) is sent to Cyvilia with its salesperson's code, and keeps
    /// the code Cyvilia gives it; a salesperson without a code sends nothing.
    /// </summary>
    [Collection("Servidor")]
    public class ClienteCyviliaAppTests
    {
        /// <summary>
        /// The fixture only ties the class to the shared server collection; nothing is kept from
        /// it.
        /// </summary>
        public ClienteCyviliaAppTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// The questionnaire list is sent empty rather than left out, so this differs from the
        /// no-questionnaire case in the last test.
        /// </summary>
        static WellaNix.Clientes.Cliente Prospectar(Usuario vendedor, string cnpj)
        {
            var resposta = ApisExternas.App("ServiceAppEnvio.svc/InsertClienteProspeccao", new
            {
                Nome = "Mercado " + cnpj, RazaoSocial = "Mercado Ltda", CNPJ = cnpj, IdEmpresa = 66,
                ClienteProspeccao = new { GUID = Guid.NewGuid().ToString(), IdUsuario = vendedor.Id, ListaClienteProspeccaoQuestionario = new object[0] },
            });
            // On failure, the service's Mensagem becomes the assertion text.
            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
                return contexto.Cliente.Single(c => c.IdEmpresa == 66 && c.CNPJ == cnpj);
        }

        [Fact]
        public void OClienteProspectadoVaiParaACyviliaEGuardaOCodigoDela()
        {
            var empresa = Registros.EmpresaDeId(66);
            // The salesperson's Codigo is the text "321", which the endpoint is expected to
            // receive as the number 321.
            var vendedor = Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Vendedor "), Login = Cadastro.Unico("login"), Senha = "s", Codigo = "321", IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            var semCodigo = Cadastro.Usuario(empresa, "senha");
            // Eight random digits followed by "000181" give a 14-character CNPJ, for example
            // 12345678 becomes "12345678000181".
            string cnpj = new Random().Next(10000000, 99999999) + "000181";

            var enviado = Prospectar(vendedor, cnpj);
            // The appended "9" makes a second CNPJ, 15 characters long, so both prospects can be
            // looked up separately.
            var naoEnviado = Prospectar(semCodigo, cnpj + "9");

            Assert.True(int.Parse(enviado.Codigo) > 0);
            // Reads the clients the endpoint received from the "search" array and picks the one
            // sent with this CNPJ.
            var naCyvilia = ((Newtonsoft.Json.Linq.JArray)ApisExternas.Ler("URLBaseIntegracaoCyvilia", "clientes")["search"]).Single(c => (string)c["cnpjcpf"] == cnpj);
            Assert.Equal(321, (int)naCyvilia["cod_vendedor"]);
            Assert.Equal("Mercado Ltda", (string)naCyvilia["razao"]);
            // The code stored locally must be the id_cliente the endpoint assigned.
            Assert.Equal(enviado.Codigo, (string)naCyvilia["id_cliente"]);
            // A salesperson without a code sends nothing, so the client keeps a null Codigo.
            Assert.Null(naoEnviado.Codigo);
        }

        [Fact]
        public void OClienteProspectadoSemQuestionarioVaiParaACyviliaComATabelaPadrao()
        {
            var empresa = Registros.EmpresaDeId(66);
            var vendedor = Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Vendedor "), Login = Cadastro.Unico("login"), Senha = "s", Codigo = "321", IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            string cnpj = new Random().Next(10000000, 99999999) + "000181";

            // Unlike Prospectar, this request leaves out ListaClienteProspeccaoQuestionario
            // entirely.
            var resposta = ApisExternas.App("ServiceAppEnvio.svc/InsertClienteProspeccao", new
            {
                Nome = "Mercado " + cnpj, RazaoSocial = "Mercado Ltda", CNPJ = cnpj, IdEmpresa = 66,
                ClienteProspeccao = new { GUID = Guid.NewGuid().ToString(), IdUsuario = vendedor.Id },
            });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var naCyvilia = ((Newtonsoft.Json.Linq.JArray)ApisExternas.Ler("URLBaseIntegracaoCyvilia", "clientes")["search"]).Single(c => (string)c["cnpjcpf"] == cnpj);
            // Without a questionnaire, the client is sent with price table 1.
            Assert.Equal(1, (int)naCyvilia["id_tabela"]);
            using (var contexto = new SydeRo.Context())
                Assert.Equal((string)naCyvilia["id_cliente"], contexto.Cliente.Single(c => c.IdEmpresa == 66 && c.CNPJ == cnpj).Codigo);
        }
    }
}
