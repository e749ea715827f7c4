/*
 * Route business layer. SelectMelhorRota gets distances from each user's location to every client
 * address from the Google Distance Matrix service and stores each response. The other methods wrap
 * repository queries for monitoring, routes and user links in Retorno objects. The query methods
 * catch exceptions and return a fixed message, most of them also logging through ErroBusiness.
 * SelectMelhorRota has no catch, so a failed request or parse reaches the caller.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using SydeRo;
using QualeMex.Base;
using QualeMex.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Roteirizacao;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Net;

namespace MibeTec.Roteirizacao
{
    public class RoteirizacaoBusiness : BaseBusiness<BaseDTO>
    {
        private readonly RoteirizacaoRepositorio _roteirizacaoRepositorio;

        public RoteirizacaoBusiness()
        {
            _roteirizacaoRepositorio = new RoteirizacaoRepositorio();
        }

        static HttpClient client = new HttpClient();
        /// <summary>
        /// Makes one web request per user and client pair, so 3 user locations and 40 clients give
        /// 120 calls, each stored through InserirEnderecoLocalizacao. Data ends up holding the raw
        /// JSON of the last response; with no user locations no request is made and Data stays as
        /// created.
        /// </summary>
        public Retorno<string> SelectMelhorRota()
        {

            var retorno = new Retorno<string>();


            //todos os clientes da base de dados
            List<EnderecoLocalizacaoDTO> listaEnderecoLocalizacao = new List<EnderecoLocalizacaoDTO>();
            //lista de todas as localizacoes de todos usuarios do dia atual
            List<EnderecoLocalizacaoUsuarioDTO> listaEnderecoLocalizacaoUsuario = new List<EnderecoLocalizacaoUsuarioDTO>();
            //lista de todas as distancias do Endereco Localizacao Usuario em relacao ao Endereco Localizacao 
            List<RoteiroGeralDistanciaGoogleDTO> listaGeralDistanciasGoogle = new List<RoteiroGeralDistanciaGoogleDTO>();


            listaEnderecoLocalizacaoUsuario = _roteirizacaoRepositorio.SelectEnderecoLocalizacaoUsuario();

            foreach (EnderecoLocalizacaoUsuarioDTO itemUsuario in listaEnderecoLocalizacaoUsuario)
            {
                //busca todas as listas de localizacoes toda vez q troca o usuario
               
                listaEnderecoLocalizacao = _roteirizacaoRepositorio.SelectEnderecoLocalizacao();

                // Address text in the form Logradouro, Numero - Bairro, Cidade - UF; the
                // destination below uses the same layout.
                string origem = itemUsuario.Logradouro + ", " + itemUsuario.Numero + " - " + itemUsuario.Bairro + ", " + itemUsuario.Cidade + " - " + itemUsuario.UF;
                foreach (EnderecoLocalizacaoDTO itemCliente in listaEnderecoLocalizacao)
                {
                    string destino = itemCliente.Logradouro + ", "
                                                        + itemCliente.Numero + " - "
                                                        + itemCliente.Bairro + ", "
                                                        + itemCliente.Cidade + " - "
                                                        + itemCliente.UF;


                    // The base address comes from the URLBaseGoogleDistanceMatrix app setting when
                    // present, otherwise from the built-in default. Origin, destination and key
                    // are appended as query string parameters exactly as built above.
                    var request = WebRequest.Create((System.Configuration.ConfigurationManager.AppSettings["URLBaseGoogleDistanceMatrix"] ?? "https://maps.googleapis.com/maps/api/distancematrix/json") + "?origins="+origem+"&destinations="+destino+"&key=YOUR_GOOGLE_MAPS_API_KEY");
                 
                    using (Stream stream = request.GetResponse().GetResponseStream()) 
                    {
                        
                        StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                        retorno.Data = reader.ReadToEnd();

                        var serializer = new DataContractJsonSerializer(typeof(RoteiroGeralDistanciaGoogleDTO));

                        // The kept text is parsed again from a new MemoryStream, because
                        // ReadObject needs a stream and the response stream has already been read
                        // to the end.
                        var jsonDeserialize = new MemoryStream(Encoding.UTF8.GetBytes(retorno.Data));

                        // DataContractJsonSerializer maps the JSON onto
                        // RoteiroGeralDistanciaGoogleDTO. A response it cannot read throws and
                        // ends the whole loop.
                        var roteiroDistancia = (RoteiroGeralDistanciaGoogleDTO)serializer.ReadObject(jsonDeserialize);

                        // Stored for each pair together with the client's id and CNPJ and the
                        // user's CPF.
                        _roteirizacaoRepositorio.InserirEnderecoLocalizacao(roteiroDistancia, itemCliente.IdCliente ,itemCliente.CNPJ , itemUsuario.CPF);

                    }
                }

            }

            return retorno;
        }


        /// <summary>
        /// Takes idEmpresa first, whereas SelectMonitoramentoRotas takes idUsuario first. Errors
        /// here are not logged, only reported by message.
        /// </summary>
        public Retorno<List<RoteirizacaoDTO>> SelectMonitoramento(int idEmpresa, int idUsuario)
        {
            var retorno = new Retorno<List<RoteirizacaoDTO>>();

            try
            {
                retorno.Data = _roteirizacaoRepositorio.SelectMonitoramento(idEmpresa, idUsuario);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar roteirização!";
            }

            return retorno;
        }

        /// <summary>
        /// Same pattern with the arguments in user, company order; failures are not logged.
        /// </summary>
        public Retorno<List<RoteirizacaoDTO>> SelectMonitoramentoRotas(int idUsuario, int idEmpresa)
        {
            var retorno = new Retorno<List<RoteirizacaoDTO>>();

            try
            {
                retorno.Data = _roteirizacaoRepositorio.SelectMonitoramentoRotas(idUsuario, idEmpresa);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar roteirização do usuário!";
            }

            return retorno;
        }

        /// <summary>
        /// The repository list goes through AutoMapper's DynamicMap into a new List&lt;RotaDTO&gt;
        /// of the same type. Failures are logged with the user id.
        /// </summary>
        public Retorno<List<RotaDTO>> SelectRotasUsuario(int idUsuario, int idEmpresa)
        {
            var retorno = new Retorno<List<RotaDTO>>();

            try
            {
                List<RotaDTO> listaRotas = _roteirizacaoRepositorio.SelectRotasUsuario(idUsuario, idEmpresa);
               
                retorno.Data = Mapper.DynamicMap<List<RotaDTO>>(listaRotas);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Rotas!";
            }

            return retorno;
        }

        /// <summary>
        /// Same as SelectRotasUsuario but filtered by company only. The log entry has no user id
        /// and appends the company id to the message.
        /// </summary>
        public Retorno<List<RotaDTO>> SelectRotas(int idEmpresa)
        {
            var retorno = new Retorno<List<RotaDTO>>();

            try
            {
                List<RotaDTO> listaRotas = _roteirizacaoRepositorio.SelectRotas(idEmpresa);

                retorno.Data = Mapper.DynamicMap<List<RotaDTO>>(listaRotas);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace,ex.Message + "- IdEmpresa: " + idEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Rotas!";
            }

            return retorno;
        }

        /// <summary>
        /// Same mapping and logging as SelectRotas, over the repository's SelectRotasEmpresa query.
        /// </summary>
        public Retorno<List<RotaDTO>> SelectRotasEmpresa(int idEmpresa)
        {
            var retorno = new Retorno<List<RotaDTO>>();

            try
            {
                List<RotaDTO> listaRotasEmpresa = _roteirizacaoRepositorio.SelectRotasEmpresa(idEmpresa);

                retorno.Data = Mapper.DynamicMap<List<RotaDTO>>(listaRotasEmpresa);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + "- IdEmpresa: " + idEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Rotas!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns the repository's DataSet for one route as is, with the route id appended to any
        /// logged error.
        /// </summary>
        public Retorno<DataSet> SelectVincularRotaUsuario(int idRota)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _roteirizacaoRepositorio.SelectVincularRotaUsuario(idRota);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + "- IdRota: " + idRota.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Rotas!";
            }

            return retorno;
        }

    }
}
