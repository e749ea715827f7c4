/*
 * Sends player tests to an external testing service over RestSharp. Each Request method builds its
 * payload with the matching Preenche method, serializes it to JSON, signs that exact string with
 * Geral.CreateToken, and posts it with the signature and an application id in headers. The base
 * address comes from the URLBaseTacticUp app setting, with a built-in fallback when the setting is
 * absent, and request or report is appended to it. The nested classes are the wire shapes,
 * serialized by Newtonsoft.Json with their property names as written. Responses come back as raw
 * text with no status check.
 */
using Newtonsoft.Json;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace BelreVik.IntegracaoSports.TacticUp
{
    #region CLASSES
    public class IntegracaoTacticUp
    {
        /// <summary>
        /// Body for the report call. It carries only the test code and a return address, with no
        /// player.
        /// </summary>
        public class Relatorio
        {
            public string test_code { get; set; }
            public string return_url { get; set; }

        }

        /// <summary>
        /// Body for starting a test. It carries the player but no test code.
        /// </summary>
        public class NovoTeste
        {
            public Player player { get; set; }
            public string return_url { get; set; }
        }

        /// <summary>
        /// Same shape as NovoTeste plus test_code, used to query an existing test.
        /// </summary>
        public class ConsultaTeste
        {
            public Player player { get; set; }
            public string return_url { get; set; }
            public string test_code { get; set; }
        }

        /// <summary>
        /// All player fields are strings, so birthdate and the other values are sent in whatever
        /// text form the DTO holds them.
        /// </summary>
        public class Player
        {
            public string nickname { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string name { get; set; }
            public string surname { get; set; }
            public string position { get; set; }
            public string primaryFoot { get; set; }
            public string competitiveLevel { get; set; }
            public string birthdate { get; set; }
            public string gender { get; set; }
            public string phone { get; set; }
            public string country { get; set; }        
            public string city { get; set; }
            public string defaultLanguage { get; set; }
        }
        #endregion
        #region METODOS
        public async Task<string> RequestNovoTeste(TesteTacticUpDTO teste)
        {
            NovoTeste novoTeste = new NovoTeste();
            novoTeste = PreencheNovoTeste(teste);

            string requestJson = await System.Threading.Tasks.Task.Run(() =>
            {
                return JsonConvert.SerializeObject(novoTeste);
            });

            // The signature is computed over the very string posted below. The body must not be
            // reserialized or altered after this point, or the signature would no longer match it.
            string token =  Geral.CreateToken(requestJson, "TACTICUP_SECRET_KEY");

            // The configured base must end with a slash, since request is appended without a
            // separator. The fallback already ends with one.
            var client = new RestClient((System.Configuration.ConfigurationManager.AppSettings["URLBaseTacticUp"] ?? "https://tacticup-api-stage.herokuapp.com/v1/platform/test/") + "request");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("X-TACTICUP-SECURITY-SIGNATURE", token);
            request.AddHeader("X-TACTICUP-APPLICATION-ID", "TACTICUP_APPLICATION_ID");
            request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }

        public async Task<string> RequestConsultaTeste(TesteTacticUpDTO teste)
        {
            ConsultaTeste novoTeste = new ConsultaTeste();
            novoTeste = PreencheConsultaTeste(teste);

            string requestJson = await System.Threading.Tasks.Task.Run(() =>
            {
                return JsonConvert.SerializeObject(novoTeste);
            });
            string token = Geral.CreateToken(requestJson, "TACTICUP_SECRET_KEY");
            // Posts to the same request endpoint as RequestNovoTeste. The body differs only in
            // that it includes test_code.
            var client = new RestClient((System.Configuration.ConfigurationManager.AppSettings["URLBaseTacticUp"] ?? "https://tacticup-api-stage.herokuapp.com/v1/platform/test/") + "request");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("X-TACTICUP-SECURITY-SIGNATURE", token);
            request.AddHeader("X-TACTICUP-APPLICATION-ID", "TACTICUP_APPLICATION_ID");
            request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }

        public async Task<string> RequestRelatorioTeste(TesteTacticUpDTO teste)
        {
            Relatorio novoTeste = new Relatorio();
            novoTeste = PreencheRelatorioTeste(teste);

            string requestJson = await System.Threading.Tasks.Task.Run(() =>
            {
                return JsonConvert.SerializeObject(novoTeste);
            });
            string token = Geral.CreateToken(requestJson, "TACTICUP_SECRET_KEY");
            // Same signing and headers as the other calls, but the path is report instead of
            // request.
            var client = new RestClient((System.Configuration.ConfigurationManager.AppSettings["URLBaseTacticUp"] ?? "https://tacticup-api-stage.herokuapp.com/v1/platform/test/") + "report");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("X-TACTICUP-SECURITY-SIGNATURE", token);
            request.AddHeader("X-TACTICUP-APPLICATION-ID", "TACTICUP_APPLICATION_ID");
            request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }

        public NovoTeste PreencheNovoTeste(TesteTacticUpDTO teste)
        {
            NovoTeste novoTeste = new NovoTeste();

            novoTeste.player = new Player();
            // The first space-separated word becomes both nickname and name. For Aluno "Xx Yy Zz",
            // both are "Xx". A null Aluno throws here.
            novoTeste.player.nickname = teste.Aluno.Split(' ')[0];
            novoTeste.player.username = teste.Matricula;
            novoTeste.player.email = teste.Email;
            novoTeste.player.name = teste.Aluno.Split(' ')[0];
            // Surname is Aluno with every occurrence of the first word plus a space removed. "Xx
            // Yy Zz" gives "Yy Zz", and "Xx Yy Xx Zz" also gives "Yy Zz". A one-word "Xx" stays
            // "Xx", because no "Xx " is found.
            novoTeste.player.surname = teste.Aluno.Replace(teste.Aluno.Split(' ')[0] + " ", "");
            // Position, primary foot, competitive level and language are the same constants for
            // every player. Nothing in the DTO changes them.
            novoTeste.player.position = "goalkeeper";
            novoTeste.player.primaryFoot = "right";
            novoTeste.player.competitiveLevel =  "professional";
            novoTeste.player.birthdate = teste.DataNascimento;
            novoTeste.player.gender = teste.Genero;
            novoTeste.player.phone = teste.Telefone;
            // The DTO's UF value is sent as the country field.
            novoTeste.player.country = teste.UF;
            novoTeste.player.city = teste.Cidade;
            novoTeste.player.defaultLanguage = "pt";
            // Every payload built here carries the same fixed return address.
            novoTeste.return_url = "https://www.google.com";


            return novoTeste;
        }

        public ConsultaTeste PreencheConsultaTeste(TesteTacticUpDTO teste)
        {
            ConsultaTeste novoTeste = new ConsultaTeste();

            novoTeste.player = new Player();
            // test_code comes from Codigo. The player mapping below repeats PreencheNovoTeste line
            // for line, so a change to one must be made in both.
            novoTeste.test_code = teste.Codigo;
            novoTeste.player.nickname = teste.Aluno.Split(' ')[0];
            novoTeste.player.username = teste.Matricula;
            novoTeste.player.email = teste.Email;
            novoTeste.player.name = teste.Aluno.Split(' ')[0];
            novoTeste.player.surname = teste.Aluno.Replace(teste.Aluno.Split(' ')[0] + " ", "");
            novoTeste.player.position = "goalkeeper";
            novoTeste.player.primaryFoot = "right";
            novoTeste.player.competitiveLevel = "professional";
            novoTeste.player.birthdate = teste.DataNascimento;
            novoTeste.player.gender = teste.Genero;
            novoTeste.player.phone = teste.Telefone;
            novoTeste.player.country = teste.UF;
            novoTeste.player.city = teste.Cidade;
            novoTeste.player.defaultLanguage = "pt";


            novoTeste.return_url = "https://www.google.com";


            return novoTeste;
        }


        public Relatorio PreencheRelatorioTeste(TesteTacticUpDTO teste)
        {
            Relatorio novoTeste = new Relatorio();
            // Only Codigo is read from the DTO, so no player data is sent for a report.
            novoTeste.test_code = teste.Codigo;
            novoTeste.return_url = "https://www.google.com";
            return novoTeste;
        }
        #endregion
    }
}
