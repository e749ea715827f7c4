/*
 * Helpers shared by the AppResposta1 tests. Ler sends a GET to ServiceAppResposta at the
 * JsonBaseAddress app setting and parses the answer; Dados adds an assertion that Sucesso is true
 * and returns Data, and Lista returns Data.Lista, so each level adds one expectation. The other
 * methods save linked rows, each starting from rows returned by an earlier helper: a user with a
 * role in a new company, then forms, questionnaires, wallet clients, answers and subordinates
 * built on them.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Newtonsoft.Json.Linq;
using WellaNix.Avaliacoes;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>ServiceAppResposta over JSON as the app calls it, and the rows its reads start from.</summary>
    public static class App
    {
        /// <summary>
        /// operacao carries the operation name and its query string. Nothing is escaped, so the
        /// values must already be valid in a URL.
        /// </summary>
        public static JObject Ler(string operacao)
        {
            return JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppResposta.svc/" + operacao));
        }

        /// <summary>The Data of a successful answer.</summary>
        public static JToken Dados(string operacao)
        {
            var resposta = Ler(operacao);
            // Mensagem is passed as the failure text, so a failed call reports the server's
            // message.
            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            return resposta["Data"];
        }

        public static JArray Lista(string operacao)
        {
            // Only for operations whose Data is an object that wraps the rows in Lista. The cast
            // throws if Lista is present but not an array.
            return (JArray)Dados(operacao)["Lista"];
        }

        /// <summary>A user of a new company holding a new role from today.</summary>
        public static Usuario UsuarioComCargo(out Cargo cargo)
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            // The role is saved in the user's new company, and callers use cargo.IdEmpresa as that
            // company's id. UsuarioCargo links the user to the role from DateTime.Today.
            cargo = Cadastro.Salvar(new Cargo { Nome = Cadastro.Unico("Cargo "), IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = usuario.Id, IdCargo = cargo.Id, DataInicio = DateTime.Today });
            return usuario;
        }

        /// <summary>A form of the role's company, linked to the role.</summary>
        public static Formulario FormularioDoCargo(Cargo cargo, string nome)
        {
            // The form's company is taken from the role, and FormularioCargo then ties the form to
            // that role.
            var formulario = Cadastro.Salvar(new Formulario { Nome = nome, IdEmpresa = cargo.IdEmpresa, IdTipoFormulario = 401, Ordem = 1 });
            Cadastro.Salvar(new FormularioCargo { IdFormulario = formulario.Id, IdCargo = cargo.Id });
            return formulario;
        }

        public static Questionario Questionario(Formulario formulario, string nome, int ordem)
        {
            // Each call saves its own new Passo, so questionnaires from separate calls land in
            // separate steps unless a test moves them.
            var passo = Cadastro.Salvar(new Passo { Nome = Cadastro.Unico("Passo ") });
            return Cadastro.Salvar(new Questionario { Nome = nome, IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 502, Ordem = ordem, Obrigatorio = true });
        }
    
        /// <summary>A client of the user's company in the user's wallet.</summary>
        public static Cliente ClienteDaCarteira(Usuario usuario, string nome)
        {
            // IdEmpresa.Value throws InvalidOperationException when the user has no company. The
            // client gets the user's company and fixed coordinates, and UsuarioCliente places it
            // in the user's wallet.
            var cliente = Cadastro.Salvar(new Cliente { Nome = nome, IdEmpresa = usuario.IdEmpresa.Value, Latitude = -23.5, Longitude = -46.6 });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            return cliente;
        }

        /// <summary>The user's answer to a questionnaire for a client on a date, as the app sends it.</summary>
        public static AvaliacaoClienteQuestionario Resposta(Usuario usuario, Questionario questionario, Cliente cliente, int? idCriterio, DateTime data, int idTipoAvaliacao = 902)
        {
            // One date fills DataRealizacao, DataEnvio, CheckIn, CheckOut and DataPreenchimento,
            // so reads filtered by any of these fields agree. The three rows are chained through
            // avaliacao.Id and visita.Id. A null idCriterio leaves the answer without a criterion.
            var avaliacao = Cadastro.Salvar(new Avaliacao { IdExecutor = usuario.Id, IdEmpresa = usuario.IdEmpresa.Value, IdTipoAvaliacao = idTipoAvaliacao, DataRealizacao = data, DataEnvio = data, GUID = Guid.NewGuid().ToString() });
            var visita = Cadastro.Salvar(new AvaliacaoCliente { IdAvaliacao = avaliacao.Id, IdCliente = cliente.Id, CheckIn = data, CheckOut = data });
            return Cadastro.Salvar(new AvaliacaoClienteQuestionario { IdAvaliacao = avaliacao.Id, IdAvaliacaoCliente = visita.Id, IdQuestionario = questionario.Id, IdCriterio = idCriterio, Resposta = "Sim", DataPreenchimento = data });
        }
    
        /// <summary>A new user of the manager's company placed under the manager.</summary>
        public static Usuario Subordinado(Usuario gestor, string nome)
        {
            // Nome and Login get Cadastro.Unico suffixes, so repeated calls with the same nome
            // give distinct users. The company ids are copied from the manager, and
            // UsuarioHierarquia then sets the manager as superior.
            var usuario = Cadastro.Salvar(new Usuario { Nome = nome + Cadastro.Unico(" "), Login = Cadastro.Unico("login"), Senha = "s", IdEmpresa = gestor.IdEmpresa, IdCompanhia = gestor.IdCompanhia });
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = usuario.Id, IdSuperior = gestor.Id });
            return usuario;
        }

        public static JsonRetorno Json()
        {
            // Saves a JsonRetorno holding an empty JSON object.
            return Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1200 });
        }
    }
}
