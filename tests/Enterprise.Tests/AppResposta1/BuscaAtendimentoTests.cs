/*
 * Runs the attendance search end to end. It builds a user with a role, a form of that role with
 * one question, and two people, each with one attendance and one answer. It then queries the app
 * listing three ways: by name text, by a fragment of the document, and with no text. It checks the
 * returned fields and the nested answer list. Every query carries company, user and form, and the
 * assertions expect only this test's rows back.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's attendance search: ServiceAppResposta.SelectBuscaAtendimentoApp over JSON,
    /// AtendimentoBusiness, AtendimentoRepositorio and the SelectBuscaAtendimentoApp procedure:
    /// the people whose name or document holds the text, with their answers to the form.
    /// </summary>
    [Collection("Servidor")]
    public class BuscaAtendimentoTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// before the test runs; the body keeps no reference to it.
        /// </summary>
        public BuscaAtendimentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void BuscaPorNomeOuDocumentoComAsRespostasDoFormulario()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var formulario = App.FormularioDoCargo(cargo, "Triagem");
            var questionario = App.Questionario(formulario, "Sintomas", 1);
            // Saves the person, then the attendance, then the detail, because each row needs the
            // id returned by the save before it.
            AtendimentoCadastro Pessoa(string nome, string documento, string resposta)
            {
                var pessoa = Cadastro.Salvar(new AtendimentoCadastro { Nome = nome, Documento = documento, IdUsuario = usuario.Id, IdEmpresa = cargo.IdEmpresa, DataEnvio = DateTime.Now, DataRealizacao = DateTime.Now });
                var atendimento = Cadastro.Salvar(new Atendimento { IdAtendimentoCadastro = pessoa.Id, IdUsuario = usuario.Id, IdEmpresa = cargo.IdEmpresa, DataEnvio = DateTime.Now, DataRealizacao = DateTime.Now });
                Cadastro.Salvar(new AtendimentoDetalhe { IdAtendimento = atendimento.Id, IdQuestionario = questionario.Id, Resposta = resposta, Correta = true });
                return pessoa;
            }
            var joana = Pessoa("Joana Prado", "11122233344", "Febre");
            var pedro = Pessoa("Pedro Lima", "55566677788", "Tosse");
            // Shared prefix that scopes every search to this company, user and form; each call
            // appends its own Busca.
            var id = "?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + usuario.Id + "&IdFormulario=" + formulario.Id;

            var lida = (JObject)Assert.Single(App.Lista("SelectBuscaAtendimentoApp" + id + "&Busca=Joana"));
            Assert.Equal(joana.Id, (int)lida["IdAtendimentoCadastro"]);
            Assert.Equal("Triagem", (string)lida["Titulo"]);
            Assert.Equal("11122233344", (string)lida["Documento"]);
            var resposta = Assert.Single((JArray)lida["ListaBuscaAtendimentoDetalheApp"]);
            Assert.Equal("Sintomas", (string)resposta["Questionario"]);
            Assert.Equal("Febre", (string)resposta["Resposta"]);
            // The detail saved with Correta true is expected back with Liberado true.
            Assert.True((bool)resposta["Liberado"]);

            // A fragment from the middle of the second document finds only that person, so the
            // search matches document text as well as names.
            Assert.Equal(pedro.Id, (int)Assert.Single(App.Lista("SelectBuscaAtendimentoApp" + id + "&Busca=5556"))["IdAtendimentoCadastro"]);
            // Without Busca both people come back, first person then second.
            Assert.Equal(new[] { joana.Id, pedro.Id }, App.Lista("SelectBuscaAtendimentoApp" + id).Select(a => (int)a["IdAtendimentoCadastro"]));
        }
    }
}
