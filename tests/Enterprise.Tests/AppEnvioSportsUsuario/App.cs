using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WellaNix.Base;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>The app's JSON calls to ServiceAppEnvio, ServiceAppSports and ServiceAppUsuario, and the readers of their answers.</summary>
    static class App
    {
        static string Endereco(string caminho)
        {
            return ConfigurationManager.AppSettings["JsonBaseAddress"] + caminho;
        }

        /// <summary>A WebGet operation, e.g. "ServiceAppUsuario.svc/SelectRankGame?IdUsuario=1".</summary>
        public static JObject Get(string caminho)
        {
            return JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(Endereco(caminho)));
        }

        /// <summary>
        /// A WebInvoke POST with the object as its JSON body; a DateTime goes as WCF writes it,
        /// "\/Date(ms)\/".
        /// </summary>
        public static JObject Post(string caminho, object corpo)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            var json = JsonConvert.SerializeObject(corpo, new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat });
            return JObject.Parse(http.UploadString(Endereco(caminho), json));
        }

        /// <summary>Asserts a successful answer and gives its Data.</summary>
        public static JToken Dados(JObject resposta)
        {
            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            return resposta["Data"];
        }

        /// <summary>Asserts a refused answer with that message.</summary>
        public static void Recusa(JObject resposta, string mensagem)
        {
            Assert.False((bool)resposta["Sucesso"]);
            Assert.Equal(mensagem, (string)resposta["Mensagem"]);
        }

        /// <summary>A 1×1 PNG, as the app sends its photos (base64).</summary>
        public const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";

        /// <summary>A product of the company, in a brand and category of its own.</summary>
        public static WellaNix.Produtos.Produto Produto(WellaNix.Global.Empresa empresa, string nome = null)
        {
            var marca = Cadastro.Salvar(new WellaNix.Produtos.Marca { Nome = Cadastro.Unico("Marca "), Descricao = "Marca", IdEmpresa = empresa.Id });
            var categoria = Cadastro.Salvar(new WellaNix.Produtos.Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "Categoria", IdEmpresa = empresa.Id });
            var sub = Cadastro.Salvar(new WellaNix.Produtos.SubCategoria { Nome = Cadastro.Unico("Sub "), Descricao = "Sub", IdCategoria = categoria.Id });
            return Cadastro.Salvar(new WellaNix.Produtos.Produto { Nome = nome ?? Cadastro.Unico("Produto "), IdEmpresa = empresa.Id, IdMarca = marca.Id, IdSubCategoria = sub.Id, IdTipoProduto = (int)global::ZenraVel.Enums.EnumTipoProduto.Proprio });
        }

        public static T Ler<T>(int id) where T : class
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<T>().Find(id);
        }

        /// <summary>Changes a saved row through the Context (a date, a flag) and gives it back.</summary>
        public static T Mudar<T>(T entidade, Action<T> mudanca) where T : BaseEntidade
        {
            using (var contexto = new SydeRo.Context())
            {
                mudanca(contexto.Set<T>().Find(entidade.Id));
                contexto.SaveChanges();
            }
            mudanca(entidade);
            return entidade;
        }
    }
}
