/*
 * Business layer for client records. Most public methods call ClienteRepositorio or a related
 * business class and wrap the outcome in a Retorno; when an exception is caught, they set Sucesso
 * to false and Mensagem to a fixed text, so callers check Sucesso instead of catching. Writes
 * build a Cliente entity from a request DTO, strip punctuation from the CNPJ and save it through a
 * Context the caller passes in. AlterarCliente also geocodes missing coordinates, updates or links
 * the address and, for IdEmpresa 62, inserts or updates the social-network record. Reads cover a
 * registry lookup by document number, a nearby-client search merged with maps results, and a CEP
 * lookup over HTTP.
 */
using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MibeTec.Base;
using MibeTec.Global;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Clientes.ConsultaCNPJ;
using QualeMex.Global;
using WellaNix.Clientes;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Clientes;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;

namespace MibeTec.Clientes
{
    /// <summary>
    /// The two repositories are created once per instance in the constructor and shared by every
    /// method. The HttpClient field is shared by all BuscarCEP calls on the same instance.
    /// </summary>
    public class ClienteBusiness : BaseBusiness<ClienteRequisicaoDTO>
    {
        private readonly ClienteRepositorio _clienteRepositorio;
        private readonly ClienteRedeSocialRepositorio _clienteRedeSocialRepositorio;
        HttpClient client = new HttpClient();

        public ClienteBusiness()
        {
            _clienteRepositorio = new ClienteRepositorio();
            _clienteRedeSocialRepositorio = new ClienteRedeSocialRepositorio();
        }

        /// <summary>
        /// Returns an empty ClienteBDQualeMex, with Sucesso untouched, when documento is 0 or the
        /// repository yields null. Otherwise it fills the client from the registry JSON.
        /// </summary>
        public Retorno<ClienteBDQualeMex> SelectConsultaReceita(int IdUsuario, long documento)
        {
            Retorno<ClienteBDQualeMex> retorno = new Retorno<ClienteBDQualeMex>();
            try
            {
                ClienteBDQualeMex cliente = new ClienteBDQualeMex();
                if (documento != 0)
                {
                    // .Result blocks until the repository task finishes. A faulted task throws
                    // here and lands in the catch below.
                    String clienteFinal = _clienteRepositorio.SelectConsultaReceita(documento).Result;

                    if (clienteFinal != null)
                    {
                        var script = new JavaScriptSerializer();
                        // The JSON string is mapped onto PublicaCNPJ. If estabelecimento, cidade
                        // or estado is absent, a dereference below throws, and the caller gets the
                        // error message instead of a partly filled client.
                        var clienteRetorno = script.Deserialize<PublicaCNPJ>(clienteFinal);


                        // Nome takes the trade name (nome_fantasia), while RazaoSocial takes the
                        // top-level razao_social.
                        cliente.Nome = clienteRetorno.estabelecimento.nome_fantasia;
                        cliente.RazaoSocial = clienteRetorno.razao_social;
                        cliente.CNPJ = clienteRetorno.estabelecimento.cnpj;
                        cliente.Logradouro = clienteRetorno.estabelecimento.logradouro;
                        cliente.Numero = clienteRetorno.estabelecimento.numero;
                        cliente.Complemento = clienteRetorno.estabelecimento.complemento;
                        cliente.Bairro = clienteRetorno.estabelecimento.bairro;
                        cliente.CEP = clienteRetorno.estabelecimento.cep;
                        // Fixed address type id. The same constant 4103 is passed by
                        // SelectClienteAtivo, SelectClienteAgenda and SelectAgendaRoteiro.
                        cliente.IdTipoEndereco = 4103;

                        // Only the city name is stripped of accents, e.g. "São Paulo" becomes "Sao
                        // Paulo". The UF sigla is copied as it comes.
                        string cidade = RemoveAccents(clienteRetorno.estabelecimento.cidade.nome);
                        cliente.Cidade = cidade;
                        cliente.UF = clienteRetorno.estabelecimento.estado.sigla;
                    }
                }
                retorno.Data = cliente;

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao consultar a Receita!";
            }

            return retorno;
        }

        /// <summary>
        /// Decomposes the text to FormD, so an accented letter becomes its base letter plus a
        /// combining mark, then drops every NonSpacingMark character. For example, "Ação"
        /// decomposes to A, c, cedilla mark, a, tilde mark, o and comes out as "Acao". Characters
        /// with no decomposition, such as "ß", are kept. A null text throws.
        /// </summary>
        public string RemoveAccents(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text.Normalize(System.Text.NormalizationForm.FormD).ToCharArray())
            {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) !=
                    System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs the local search first, then, only when busca is non-empty, appends maps results
        /// that don't match a local name. bairro is used only by the maps call.
        /// </summary>
        public Retorno<List<ClienteBDQualeMex>> SelectClienteBDNonio(int IdEmpresa, double Latitude, double Longitude, string busca, int distancia, string bairro)
        {
            Retorno<List<ClienteBDQualeMex>> retorno = new Retorno<List<ClienteBDQualeMex>>();
            try
            {
                // A distancia of 0 is replaced by 1000 before both searches. Negative values are
                // passed through unchanged.
                if (distancia == 0)
                {
                    distancia = 1000;
                }

                // resultado must be a mutable list because maps hits are added to it below. Local
                // clients therefore come first in the returned order.
                var resultado = _clienteRepositorio.SelectClienteBDNonio(IdEmpresa, Latitude, Longitude, busca, distancia);

                if (!String.IsNullOrEmpty(busca))
                {
                    try
                    {
                    // The maps request is started here and read through .Result below. A failure
                    // anywhere in this block affects only the maps part.
                    var google = _clienteRepositorio.SelectClienteBDGoogle(Latitude, Longitude, busca, distancia, bairro);
                    // .Result blocks on the async maps call. Any failure or unexpected JSON shape
                    // ends in the inner catch, and the local results found so far are still
                    // returned.
                    JObject result = JObject.Parse(google.Result);
                    foreach (var cliente in result["results"])
                    {
                        // A maps result is added only when no local client's name contains the
                        // result's name. The check is case-sensitive: with local "Padaria Sol
                        // Ltda", a result "Padaria Sol" is dropped, but "padaria sol" is added. A
                        // local client with a null Nome makes Contains throw, and the remaining maps
                        // results are then skipped.
                        int countNome = resultado.Where(w => w.Nome.Contains((string)cliente["name"])).Count();
                        // New entries carry only Nome, Latitude and Longitude, and every other
                        // field keeps its default. Because they join resultado at once, they also
                        // filter later maps results: after adding "Padaria Sol Centro", a later
                        // result named "Padaria Sol" is contained in it and is dropped.
                        if (countNome == 0)
                        {
                            resultado.Add(new ClienteBDQualeMex { Nome = (string)cliente["name"], Latitude = (double)cliente["geometry"]["location"]["lat"], Longitude = (double)cliente["geometry"]["location"]["lng"] });
                        }

                    }
                    }
                    catch (Exception)
                    {
                        // Local results are kept when the maps search fails.
                    }
                }



                retorno.Data = resultado;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes Nonio!";
            }

            return retorno;

        }

        /// <summary>
        /// Builds the entity with InsertEntidade and saves it through the caller's context,
        /// returning the new Id in Data. A null from Save and any exception, including a null CNPJ
        /// in the DTO, both give "Erro ao Salvar Cliente".
        /// </summary>
        public Retorno<int> InsertCliente(Context context, ClienteRequisicaoDTO clienteRequisicao)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var Cliente = _clienteRepositorio.Save(context, InsertEntidade(clienteRequisicao));

                if (Cliente != null)
                {
                    retorno.Data = Cliente.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Cliente";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Cliente";
            }

            return retorno;
        }

        /// <summary>
        /// Copies the request fields one to one, except the CNPJ. It loses only "/", "-" and "."
        /// (e.g. "12.345.678/0001-90" becomes "12345678000190"), and other characters such as
        /// spaces stay. New clients start active.
        /// </summary>
        private Cliente InsertEntidade(ClienteRequisicaoDTO clienteRequisicao)
        {
            Cliente cliente = new Cliente()
            {
                Nome = clienteRequisicao.Nome,
                RazaoSocial = clienteRequisicao.RazaoSocial,
                CNPJ = clienteRequisicao.CNPJ.Replace("/", "").Replace("-", "").Replace(".", ""),
                InscricaoEstadual = clienteRequisicao.InscricaoEstadual,
                InscricaoMunicipal = clienteRequisicao.InscricaoMunicipal,
                IdTipoRegime = clienteRequisicao.IdTipoRegime,
                Concorrente = clienteRequisicao.Concorrente,
                Reponsavel = clienteRequisicao.Reponsavel,
                IdSegmento = clienteRequisicao.IdSegmento,
                IdTipologia = clienteRequisicao.IdTipologia,
                IdHunter = clienteRequisicao.IdHunter,
                IdEmpresa = clienteRequisicao.IdEmpresa,
                Latitude = clienteRequisicao.Latitude,
                Longitude = clienteRequisicao.Longitude,
                Codigo = clienteRequisicao.Codigo,
                Logo = clienteRequisicao.Logo,
                IdTipoCliente = clienteRequisicao.IdTipoCliente,


            };
            cliente.Ativo = true;
            // Convert.ToDateTime on a DateTime returns that same value, so DataInclusao is simply
            // DateTime.Now in the server's local time. The pt-br format provider does not change
            // it.
            cliente.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return cliente;
        }

        /// <summary>
        /// Passes the repository's DataSet through. On an exception Data stays unset and a generic
        /// message is returned.
        /// </summary>
        public Retorno<DataSet> SelectExtrairClientes(int IdEmpresa)
        {
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _clienteRepositorio.SelectExtrairClientes(IdEmpresa);
            }
            catch (Exception ex)
            {

                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar cliente!";
            }
            return ret;

        }
        /// <summary>
        /// Every filter, including the string coordinates, the IdTipoCliente array and the app
        /// flag, goes to the repository unchanged. Filtering and distance logic live there.
        /// </summary>
        public Retorno<DataSet> SelectCadastroCliente(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca, string Latitude, string Longitude, int[] IdTipoCliente, bool app)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _clienteRepositorio.SelectCadastroCliente(IdEmpresa, IdUsuario, Status, CampoBusca, Latitude, Longitude, IdTipoCliente, app);
            }
            catch (Exception ex)
            {

                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar cliente!";
            }
            return ret;
        }
        /// <summary>
        /// Same as SelectCadastroCliente but without the user, client-type and app filters.
        /// </summary>
        public Retorno<DataSet> SelectCadastroClienteGeral(int IdEmpresa, bool Status, string CampoBusca, string Latitude, string Longitude)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _clienteRepositorio.SelectCadastroClienteGeral(IdEmpresa, Status, CampoBusca, Latitude, Longitude);
            }
            catch (Exception ex)
            {

                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar cliente!";
            }
            return ret;
        }

        /// <summary>
        /// Whether this activates or deactivates is decided by the repository for the given id. The
        /// success message is set only when no exception occurs.
        /// </summary>
        public Retorno AtivarDesativarCliente(int idCliente)
        {
            Retorno retorno = new Retorno();
            try
            {
                _clienteRepositorio.AtivarDesativarCliente(idCliente);
                retorno.Mensagem = "O Cliente foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Cliente!";
            }
            return retorno;

        }

        /// <summary>
        /// Same save path as InsertCliente but through InsertEntidadeCliente. On an exception the
        /// raw exception message is returned instead of a fixed text.
        /// </summary>
        public Retorno<int> InsertClienteCadastro(Context context, ClienteCadastroDTO cliente)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var Cliente = _clienteRepositorio.Save(context, InsertEntidadeCliente(cliente));

                if (Cliente != null)
                {
                    retorno.Data = Cliente.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Cliente";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Steps run in this order: fill missing coordinates, update the client, update the address
        /// and link it if new, then handle the social-network record for IdEmpresa 62. Any early
        /// return or exception leaves the earlier steps already executed.
        /// </summary>
        public Retorno AlterarCliente(Context context, ClienteCadastroDTO clienteDTO)
        {
            Retorno Ret = new Retorno();
            try
            {
                // Geocoding happens when either coordinate is exactly 0. With Latitude -23.5 and
                // Longitude 0, both values are replaced. If the lookup fails, the zeros are kept
                // and the update continues.
                if (clienteDTO.Endereco != null && (clienteDTO.Endereco.Latitude == 0 || clienteDTO.Endereco.Longitude == 0))
                {
                    var latLong = LatLongGoogleMaps.SelectLatLong(
                                                                   clienteDTO.Endereco.Logradouro,
                                                                   clienteDTO.Endereco.Numero,
                                                                   clienteDTO.Endereco.Bairro,
                                                                   clienteDTO.Endereco.Cidade,
                                                                   clienteDTO.Endereco.UF);

                    if (latLong.Sucesso)
                    {
                        // Both the client and its address receive the same coordinates, so the two
                        // records agree.
                        clienteDTO.Latitude = latLong.Data.Latitude;
                        clienteDTO.Longitude = latLong.Data.Longitude;
                        clienteDTO.Endereco.Latitude = latLong.Data.Latitude;
                        clienteDTO.Endereco.Longitude = latLong.Data.Longitude;
                    }
                }

                // The client is updated before any address work, so an address failure below
                // returns Sucesso false after this call has already run.
                _clienteRepositorio.AlterarCliente(context, clienteDTO);

                EnderecoBusiness enderecoBusiness = new EnderecoBusiness();
                EnderecoRepositorio enderecoRepositorio = new EnderecoRepositorio();

                var endereco = clienteDTO.Endereco;

                if (endereco != null)
                {

                    // For an address with Id 0, the Data returned by AlterarEndereco is read below
                    // as the new address id.
                    var ret = enderecoBusiness.AlterarEndereco(endereco);
                    if (ret.Sucesso == false)
                    {
                        Ret.Sucesso = false;
                        Ret.Mensagem = ret.Mensagem;
                        return Ret;
                    }

                    // Id 0 marks a new address, which then needs a client-address link row. The
                    // link is saved through a fresh Context, not the caller's.
                    if (endereco.Id == 0)
                    {
                        ClienteEnderecoDTO clienteEndereco = new ClienteEnderecoDTO();
                        clienteEndereco.IdCliente = clienteDTO.Id;
                        // Data is converted through its string form. A non-numeric value throws
                        // and ends in the generic error message.
                        clienteEndereco.IdEndereco = Convert.ToInt32(ret.Data.ToString());

                        if (new ClienteEnderecoBusiness().InsertClienteEndereco(new Context(), clienteEndereco).Sucesso == true)
                        {
                            Ret.Mensagem = "Cliente alterado com sucesso!";
                        }
                        else
                        {
                            Ret.Mensagem = "Erro ao alterar Cliente";
                        }
                    }
                }
                else
                {
                    Ret.Mensagem = "Cliente alterado com sucesso!";
                }
                //verificar se o cliente pertence à empresa 62 e se já existe um cadastro da sua rede social
                if (clienteDTO.IdEmpresa == 62)
                {
                    // The existence check runs on the caller's context.
                    // clienteDTO.ClienteRedeSocial must be non-null in both branches, or the
                    // dereference throws and the generic error is returned.
                    if (context.ClienteRedeSocial.FirstOrDefault(f => f.IdCliente == clienteDTO.Id) == null)
                    {
                        clienteDTO.ClienteRedeSocial.IdCliente = clienteDTO.Id;
                        var clienteRet = new ClienteRedeSocialBusiness().InsertClienteRedeSocial(context, clienteDTO.ClienteRedeSocial);
                        if (clienteRet.Sucesso == false)
                        {
                            Ret.Sucesso = false;
                            Ret.Mensagem = clienteRet.Mensagem;
                            return Ret;
                        }
                    }
                    else
                    {
                        _clienteRedeSocialRepositorio.AlterarClienteRedeSocial(context, clienteDTO.ClienteRedeSocial, clienteDTO.Id);
                    }
                }



            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao alterar Cliente!";
            }
            return Ret;

        }

        /// <summary>
        /// Unlike InsertEntidade, this forces IdTipoRegime, Concorrente, Reponsavel and IdHunter to
        /// null, defaults a null IdTipoCliente to 4000, copies IdBandeira and GUID, and leaves
        /// DataAtualizacao null. The CNPJ is stripped the same way as in InsertEntidade.
        /// </summary>
        private Cliente InsertEntidadeCliente(ClienteCadastroDTO cliente)
        {
            Cliente Cliente = new Cliente()
            {
                Nome = cliente.Nome,
                CNPJ = cliente.CNPJ.Replace("/", "").Replace("-", "").Replace(".", ""),
                IdEmpresa = cliente.IdEmpresa,
                Latitude = cliente.Latitude,
                Longitude = cliente.Longitude,
                Codigo = cliente.Codigo,
                Logo = cliente.Logo,
                RazaoSocial = cliente.RazaoSocial,
                InscricaoEstadual = cliente.InscricaoEstadual,
                InscricaoMunicipal = cliente.InscricaoMunicipal,
                IdTipoRegime = null,
                Concorrente = null,
                Reponsavel = null,
                IdSegmento = cliente.IdSegmento,
                IdTipologia = cliente.IdTipologia,
                IdHunter = null,
                IdTipoCliente = cliente.IdTipoCliente == null ? 4000 : cliente.IdTipoCliente,
                IdBandeira = cliente.IdBandeira,
                GUID = cliente.GUID

            };
            Cliente.Ativo = true;
            Cliente.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Cliente.DataAtualizacao = null;

            return Cliente;
        }

        /// <summary>
        /// Opens and disposes its own Context. Returns true when any client of the company has
        /// exactly this CNPJ string, so callers must pass the stripped form to match stored values.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string cnpj)
        {
            bool existe = false;
            using (Context context = new Context())
            {
                var exista = context.Cliente.FirstOrDefault(f => f.IdEmpresa == idEmpresa && f.CNPJ == cnpj);

                if (exista != null)
                {
                    existe = true;
                }
            }
            return existe;
        }

        /// <summary>
        /// Maps the repository entity to ClienteCadastroDTO, adds the social-network record for
        /// IdEmpresa 62, and fills Endereco from the first active address. A missing client makes
        /// resultado.IdEmpresa throw, which ends in "Nenhum cliente encontrado!".
        /// </summary>
        public Retorno<ClienteCadastroDTO> SelectCliente(int IdCliente)
        {
            Retorno<ClienteCadastroDTO> retorno = new Retorno<ClienteCadastroDTO>();
            Context context = new Context();
            try
            {
                var resultado = _clienteRepositorio.SelectCliente(IdCliente);

                retorno.Data = Mapper.DynamicMap<ClienteCadastroDTO>(resultado);

                if (resultado.IdEmpresa == 62)
                {
                    ClienteRedeSocialDTO clienteRedeSocial = _clienteRepositorio.SelectClienteRedeSocial(IdCliente);
                    retorno.Data.ClienteRedeSocial = clienteRedeSocial;
                }


                // ListaClienteEndereco is assumed non-null after mapping. When it has an active
                // address, the first active address is shown.
                if (retorno.Data.ListaClienteEndereco.Any(w => w.Ativo == true))
                {
                    // Order follows ListaClienteEndereco, so "first active" depends on the
                    // repository's ordering. An active link whose Endereco is null makes the city
                    // lookup below throw.
                    var lEndereco = retorno.Data.ListaClienteEndereco.Where(w => w.Ativo == true).Select(s => s.Endereco).ToList();

                    EnderecoDTO clienteEnderecoDTO = lEndereco.FirstOrDefault();

                    // A city id with no match throws here, and the caller then sees "Nenhum
                    // cliente encontrado!".
                    var cidade = context.Cidades.Where(w => w.Id == clienteEnderecoDTO.IdCidade).First();
                    // A city whose IdEstado has no state leaves uf null, and uf.UF then throws
                    // into the same catch.
                    var uf = context.Estados.Where(w => w.Id == cidade.IdEstado).FirstOrDefault();

                    // Cidade and UF are overwritten with the names from the Cidades and Estados
                    // tables, not the values stored on the address.
                    retorno.Data.Endereco = clienteEnderecoDTO;
                    retorno.Data.Endereco.Cidade = cidade.Nome;
                    retorno.Data.Endereco.UF = uf.UF;

                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum cliente encontrado!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the repository's edit DTO as is.
        /// </summary>
        public Retorno<SelectClienteAppEdicaoDTO> SelectClienteAppEdicao(int IdCliente)
        {
            Retorno<SelectClienteAppEdicaoDTO> retorno = new Retorno<SelectClienteAppEdicaoDTO>();

            try
            {
                var resultado = _clienteRepositorio.SelectClienteAppEdicao(IdCliente);
                retorno.Data = resultado;

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar dados de edição do cliente!";
            }

            return retorno;
        }

        /// <summary>
        /// Updates the client, then each address, then each contact. It stops at the first address
        /// or contact failure and returns that message. Earlier updates in the sequence are not
        /// undone here.
        /// </summary>
        public Retorno AlterarClienteApp(ClienteAlterarRequisicaoDTO clienteDTO)
        {
            Retorno Ret = new Retorno();

            try
            {
                _clienteRepositorio.AlterarClienteAPP(clienteDTO);

                EnderecoBusiness enderecoBusiness = new EnderecoBusiness();
                EnderecoRepositorio enderecoRepositorio = new EnderecoRepositorio();
                // One EnderecoDTO is reused for every list item, and only the fields copied below
                // are set. Any other EnderecoDTO field keeps its default for all items.
                EnderecoDTO Endereco = new EnderecoDTO();

                ContatoBusiness contatoBusiness = new ContatoBusiness();
                ContatoDTO contato = new ContatoDTO();
                ContatoRepositorio contatoRepositorio = new ContatoRepositorio();
                // A null ListaEndereco or ListaContato makes Count throw, giving "Erro ao alterar
                // Cliente!".
                if (clienteDTO.ListaEndereco.Count > 0)
                {
                    foreach (var item in clienteDTO.ListaEndereco)
                    {
                        Endereco.Id = item.Id;
                        Endereco.Logradouro = item.Logradouro;
                        Endereco.CEP = item.CEP;
                        Endereco.Bairro = item.Bairro;
                        Endereco.IdCidade = item.IdCidade;
                        Endereco.Numero = item.Numero;
                        Endereco.Complemento = item.Complemento;
                        Endereco.Cidade = item.Cidade;
                        Endereco.UF = item.UF; // the city is looked up by its name and UF
                        Endereco.IdTipoEndereco = item.IdTipoEndereco;

                        var retEndereco = enderecoBusiness.AlterarEndereco(Endereco);
                        if (retEndereco.Sucesso == false)
                        {
                            Ret.Sucesso = false;
                            Ret.Mensagem = retEndereco.Mensagem;
                            return Ret;
                        }

                    }

                }
                if (clienteDTO.ListaContato.Count > 0)
                {
                    foreach (var item in clienteDTO.ListaContato)
                    {
                        // The reused ContatoDTO sends only Id, Descricao and IdTipoContato for
                        // each contact.
                        contato.Id = item.Id;
                        contato.Descricao = item.Descricao;
                        contato.IdTipoContato = item.IdTipoContato;

                        var retContato = contatoBusiness.AlterarContatoApp(contato);
                        if (retContato.Sucesso == false)
                        {
                            Ret.Sucesso = false;
                            Ret.Mensagem = retContato.Mensagem;
                            return Ret;
                        }

                    }

                }

                // Reached only when the client, every address and every contact update succeeded.
                Ret.Mensagem = "Cliente alterado com sucesso!";

            }
            catch (Exception ex)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = "Erro ao alterar Cliente!";
            }

            return Ret;

        }


        /// <summary>
        /// Passes the fixed type id 4103 as the repository's second argument, alongside the company
        /// and search text.
        /// </summary>
        public Retorno<DataSet> SelectClienteAtivo(int IdEmpresa, string CampoBusca)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _clienteRepositorio.SelectClienteAtivo(IdEmpresa, 4103, CampoBusca);
            }
            catch (Exception ex)
            {

                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar cliente!";
            }
            return ret;
        }
        /// <summary>
        /// Same fixed 4103 argument. DataReferencia selects the agenda day in the repository.
        /// </summary>
        public Retorno<DataSet> SelectClienteAgenda(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _clienteRepositorio.SelectClienteAgenda(IdEmpresa, IdUsuario, 4103, DataReferencia);
            }
            catch (Exception ex)
            {

                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar cliente!";
            }
            return ret;
        }
        /// <summary>
        /// Same shape as SelectClienteAgenda but for the route query.
        /// </summary>
        public Retorno<DataSet> SelectAgendaRoteiro(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _clienteRepositorio.SelectAgendaRoteiro(IdEmpresa, IdUsuario, 4103, DataReferencia);
            }
            catch (Exception ex)
            {

                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar cliente!";
            }
            return ret;
        }

        /// <summary>
        /// Takes no input. The repository chooses which clients get coordinates, and this method
        /// only reports success or failure of that batch.
        /// </summary>
        public Retorno AtualizarLatLongClienteRobo()
        {
            Retorno ret = new Retorno();
            try
            {
                _clienteRepositorio.AtualizarLatLongClienteRobo();
                ret.Sucesso = true;
                ret.Mensagem = "Lat/Long atualizado!";
            }
            catch (Exception ex)
            {

                ret.Sucesso = false;
                ret.Mensagem = "Erro ao atualizar lat/long Cliente!";
            }
            return ret;
        }

        /// <summary>
        /// Entities are converted with AutoMapper DynamicMap, so ClienteDTO fields are filled by
        /// matching property names.
        /// </summary>
        public Retorno<List<ClienteDTO>> SelectClientePorUsuario(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ClienteDTO>> retorno = new Retorno<List<ClienteDTO>>();
            Context context = new Context();

            try
            {
                var resultado = _clienteRepositorio.SelectClientePorUsuario(IdUsuario, IdEmpresa);

                retorno.Data = Mapper.DynamicMap<List<ClienteDTO>>(resultado);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de clientes";
            }

            return retorno;
        }

        /// <summary>
        /// Same mapping as SelectClientePorUsuario, scoped to the company only.
        /// </summary>
        public Retorno<List<ClienteDTO>> SelectClientePorEmpresa(int IdEmpresa)
        {
            Retorno<List<ClienteDTO>> retorno = new Retorno<List<ClienteDTO>>();
            Context context = new Context();

            try
            {
                var resultado = _clienteRepositorio.SelectClientePorEmpresa(IdEmpresa);

                retorno.Data = Mapper.DynamicMap<List<ClienteDTO>>(resultado);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de clientes";
            }

            return retorno;
        }

        /// <summary>
        /// The repository already returns ClienteDTO items, so no mapping is needed.
        /// </summary>
        public Retorno<List<ClienteDTO>> SelectCarteiraCliente(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<ClienteDTO>> retorno = new Retorno<List<ClienteDTO>>();
            Context context = new Context();

            try
            {
                var resultado = _clienteRepositorio.SelectCarteiraCliente(IdEmpresa, IdUsuario);

                retorno.Data = resultado;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de clientes";
            }

            return retorno;
        }



        /// <summary>
        /// Data is the string the repository builds for autocomplete. On failure it stays at its
        /// default and the message reports no client found.
        /// </summary>
        public Retorno<String> SelectClienteEmpresaAutoComplete(int IdEmpresa)
        {
            Retorno<String> retorno = new Retorno<String>();

            try
            {
                retorno.Data = _clienteRepositorio.SelectClienteEmpresaAutoComplete(IdEmpresa);
            }
            catch
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum cliente foi encontrado!";
            }

            return retorno;
        }

        /// <summary>
        /// Same as SelectClienteEmpresaAutoComplete, restricted to the user's client portfolio.
        /// </summary>
        public Retorno<String> SelectCarteiraClienteEmpresaAutoComplete(int IdEmpresa,int IdUsuario)
        {
            Retorno<String> retorno = new Retorno<String>();

            try
            {
                retorno.Data = _clienteRepositorio.SelectCarteiraClienteEmpresaAutoComplete(IdEmpresa, IdUsuario);
            }
            catch
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum cliente foi encontrado!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the company's users in the same string form used for the client autocompletes.
        /// </summary>
        public Retorno<String> SelectUsuarioEmpresaAutoComplete(int IdEmpresa)
        {
            Retorno<String> retorno = new Retorno<String>();

            try
            {
                retorno.Data = _clienteRepositorio.SelectUsuarioEmpresaAutoComplete(IdEmpresa);
            }
            catch
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum usuário foi encontrado!";
            }

            return retorno;
        }
        /// <summary>
        /// Segment options are returned as the repository builds them for the company.
        /// </summary>
        public Retorno<List<SegmentoDTO>> SelectComboSegmento(int IdEmpresa)
        {
            Retorno<List<SegmentoDTO>> retorno = new Retorno<List<SegmentoDTO>>();

            try
            {
                var resultado = _clienteRepositorio.SelectComboSegmento(IdEmpresa);

                retorno.Data = resultado;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os rede";
            }

            return retorno;
        }

        /// <summary>
        /// Looks the client up by its Codigo string within the company. Data is whatever the
        /// repository returns when nothing matches.
        /// </summary>
        public Retorno<ClienteDTO> SelectClientePorCodigoIS(int IdEmpresa, string Codigo)
        {
            Retorno<ClienteDTO> retorno = new Retorno<ClienteDTO>();

            try
            {
                var resultado = _clienteRepositorio.SelectClientePorCodigoIS(IdEmpresa, Codigo);

                retorno.Data = resultado;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o cliente";
            }

            return retorno;
        }

        /// <summary>
        /// Same lookup as SelectClientePorCodigoIS, but by numeric Id.
        /// </summary>
        public Retorno<ClienteDTO> SelectClientePorCodigoId(int IdEmpresa, int Id)
        {
            Retorno<ClienteDTO> retorno = new Retorno<ClienteDTO>();

            try
            {
                var resultado = _clienteRepositorio.SelectClientePorCodigoId(IdEmpresa, Id);

                retorno.Data = resultado;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o cliente";
            }

            return retorno;
        }

        /// <summary>
        /// Builds the URL from the URLBaseViaCEP app setting, or a built-in base when the setting
        /// is missing, then appends the CEP and "/json/" without validating or encoding it. Every
        /// call sets the process-wide ServicePointManager protocol to TLS 1.2 before the request.
        /// </summary>
        public async Task<RetornoCEPDTO> BuscarCEP(string CEP)
        {
            RetornoCEPDTO endereco = new RetornoCEPDTO();
            try
            {

                var viaCEPUrl = (System.Configuration.ConfigurationManager.AppSettings["URLBaseViaCEP"] ?? "https://viacep.com.br/ws/") + CEP + "/json/";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                endereco = JsonConvert.DeserializeObject<RetornoCEPDTO>(await client.GetStringAsync(viaCEPUrl));

                // A response with no field that maps to CEP leaves it null, so retorno is false. A
                // network or JSON error also yields retorno false, on a fresh RetornoCEPDTO.
                if (endereco.CEP == null)
                    endereco.retorno = false;
                else
                    endereco.retorno = true;
                return endereco;
            }

            catch (Exception excepition)
            {
                endereco.retorno = false;
                return endereco;
            }
        }

        /// <summary>
        /// Passes through the repository's document list for this client within the company.
        /// </summary>
        public Retorno<List<ClienteDocumentoImovelDTO>> SelectClienteDocumento(int IdEmpresa, int IdCliente)
        {
            Retorno<List<ClienteDocumentoImovelDTO>> retorno = new Retorno<List<ClienteDocumentoImovelDTO>>();
            Context context = new Context();
            try
            {
                var resultado = _clienteRepositorio.SelectClienteDocumento(IdEmpresa,IdCliente);

                retorno.Data = resultado;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de documentos do cliente";
            }

            return retorno;
        }


    }
}
