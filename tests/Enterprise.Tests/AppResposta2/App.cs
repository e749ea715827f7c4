using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>ServiceAppResposta as the app calls it: a GET at its UriTemplate, answered in JSON.</summary>
    public static class App
    {
        public static JObject Ler(string caminho)
        {
            return JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(
                ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppResposta.svc/" + caminho));
        }

        /// <summary>The answer's Data, after asserting it succeeded.</summary>
        public static JToken Dados(string caminho)
        {
            var resposta = Ler(caminho);
            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            return resposta["Data"];
        }

        /// <summary>The items of a list answer (Data.Lista).</summary>
        public static JToken[] Lista(string caminho)
        {
            return ((JArray)Dados(caminho)["Lista"]).ToArray();
        }

        /// <summary>A media file of the company sent by the user (a PDF document).</summary>
        public static WellaNix.Treinamento.Midia Midia(int idEmpresa, int idUsuario, string descricao)
        {
            return Enterprise.Tests.Dados.Cadastro.Salvar(new WellaNix.Treinamento.Midia { Descricao = descricao, NomeArquivo = descricao + ".pdf", Extensao = "pdf", Tamanho = "10", IdTipoMidia = 2704, IdTipoArquivo = 2804, IdEmpresa = idEmpresa, IdUsuario = idUsuario, Guid = System.Guid.NewGuid().ToString() });
        }

        /// <summary>One field of each item, as text.</summary>
        public static string[] Campo(JToken[] lista, string campo)
        {
            return lista.Select(i => (string)i[campo]).ToArray();
        }
    }
}
