/*
 * Reads and updates client records in two ways. Most queries fill the ListaParametros list and run
 * a stored procedure through ExecuteDataTable or ExecuteNonQuery. Others query the Context entity
 * sets directly and materialize the results before the context is disposed. Results come back as
 * typed lists through Geral.ToList, as a DataSet named "table" holding the one result table, or as
 * JSON text. Two async methods call external HTTP services and return the raw response body.
 * Update methods load the tracked Cliente, copy the incoming values onto it and pass it to the
 * base class Save.
 */
using AutoMapper;
using Newtonsoft.Json;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Global;
using WellaNix.Clientes;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace BelreVik.Clientes
{
    public class ClienteRepositorio : BaseRepositorio<Cliente>
    {
        #region Select

        /// <summary>
        /// Sends the company, the point, the search text and the distance to the
        /// SelectClienteBDNonio procedure and maps each result row to a ClienteBDQualeMex.
        /// ListaParametros is replaced at the start of each such method so that parameters from an
        /// earlier call are not sent again.
        /// </summary>
        public List<ClienteBDQualeMex> SelectClienteBDNonio(int IdEmpresa, double Latitude, double Longitude, string busca, int distancia)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Latitude", Latitude));
            ListaParametros.Add(new SqlParameter("@Longitude", Longitude));
            ListaParametros.Add(new SqlParameter("@Busca", busca));
            ListaParametros.Add(new SqlParameter("@Distancia", distancia));

            DataTable dt = ExecuteDataTable("SelectClienteBDNonio", ListaParametros);

            return Geral.ToList<ClienteBDQualeMex>(dt);
        }
        
        /// <summary>
        /// Runs a Places text search around the given point and returns the response body as a
        /// string. No JSON is parsed here.
        /// </summary>
        public async Task<string> SelectClienteBDGoogle(double Latitude, double Longitude, string busca, int distancia, string bairro)
        {
            string jsonV = "";
            using (var httpClient = new HttpClient())
            {
                // The base address comes from the URLBaseGooglePlaces app setting, and the literal
                // is used only when that setting is absent.
                httpClient.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["URLBaseGooglePlaces"] ?? "https://maps.googleapis.com/maps/api/place/textsearch/json");
                httpClient.DefaultRequestHeaders.Accept.Clear();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The neighbourhood is appended only when the search text has none of " in ", " em
                // ", " na " or " no ", with the spaces included. For example, "padaria" with
                // bairro "Centro" becomes "padaria Centro", while "padaria no Centro" is sent as
                // is. A trailing "em" with no space after it does not match, so bairro is still
                // added.
                if (!busca.Contains(" in ") && !busca.Contains(" em ") && !busca.Contains(" na ") && !busca.Contains(" no "))
                {
                    busca = busca + " " + bairro;
                }
                // Latitude and Longitude are written with a decimal point whatever the culture,
                // so the location reads "-23.5,-46.6". distancia is passed as the radius unchanged.
                string urlV = "?query=" + Uri.EscapeDataString(busca) + "&location=" + Latitude.ToString(CultureInfo.InvariantCulture) + "," + Longitude.ToString(CultureInfo.InvariantCulture) + "&radius=" + distancia.ToString() + "&key=" + "GOOGLE_API_KEY_PLACEHOLDER";
                // GetAsync does not throw on an error status, so the body is read and returned
                // whatever the status code is.
                var responseV = await httpClient.GetAsync(urlV);
                var readTaskV = await responseV.Content.ReadAsStringAsync();
                jsonV = readTaskV;
            }

            return jsonV;
        }

        /// <summary>
        /// Looks up a company by CNPJ on the public service and returns the raw JSON body, or the
        /// error body if the service answers with one.
        /// </summary>
        public async Task<string> SelectConsultaReceita(long cnpj)
        {
            string jsonV = "";
            using (var httpClient = new HttpClient { BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["URLBaseConsultaCNPJ"] ?? "https://publica.cnpj.ws/cnpj/") })
            {
                httpClient.DefaultRequestHeaders.Accept.Clear();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // SecurityProtocol is static on ServicePointManager. This assignment therefore
                // sets TLS 1.2 for every later connection the process opens, not only this
                // request.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // The CNPJ arrives as a long without its leading zeros, so it is sent padded back to
                // its 14 digits: 1234567000189 goes out as "01234567000189". The path is relative to
                // the base address, which ends in "/" so the number is appended rather than
                // replacing the last segment.
                var urlV = cnpj.ToString("D14");
                var responseV = await httpClient.GetAsync(urlV);
                var readTaskV = await responseV.Content.ReadAsStringAsync();
                jsonV = readTaskV;
            }

            return jsonV;
        }

        /// <summary>
        /// Runs SelectExtrairClientes for the company and wraps the single table in a DataSet named
        /// "table", which the other DataSet methods below also do.
        /// </summary>
        public DataSet SelectExtrairClientes(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            DataTable dt = ExecuteDataTable("SelectExtrairClientes", ListaParametros);

            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Latitude and Longitude arrive here as strings and are sent to the procedure as they are.
        /// IdTipoCliente is flattened into one string parameter by Geral.ConvertIntArrayToString.
        /// </summary>
        public DataSet SelectCadastroCliente(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca
            , string Latitude, string Longitude, int[] IdTipoCliente, bool app)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            ListaParametros.Add(new SqlParameter("@Latitude", Latitude));
            ListaParametros.Add(new SqlParameter("@Longitude", Longitude));
            ListaParametros.Add(new SqlParameter("@IdTipoCliente", IdTipoCliente == null ? null : Geral.ConvertIntArrayToString(IdTipoCliente)));

            // The app flag only selects the procedure. When it is true,
            // SelectCadastroClienteAppTipoCliente runs; otherwise SelectCadastroClienteApp runs.
            // Both receive the same parameter list.
            if (app == true)
            {
                DataTable dt = ExecuteDataTable("SelectCadastroClienteAppTipoCliente", ListaParametros);
                DataSet ds = new DataSet("table");
                ds.Tables.Add(dt);
                return ds;
            }

            DataTable dta = ExecuteDataTable("SelectCadastroClienteApp", ListaParametros);

            DataSet dsv = new DataSet("table");
            dsv.Tables.Add(dta);
            return dsv;
        }

        /// <summary>
        /// Same search as SelectCadastroCliente but without a user or client types, so it runs on
        /// the company, status, search text and position alone.
        /// </summary>
        public DataSet SelectCadastroClienteGeral(int IdEmpresa, bool Status, string CampoBusca
            , string Latitude, string Longitude)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            ListaParametros.Add(new SqlParameter("@Latitude", Latitude));
            ListaParametros.Add(new SqlParameter("@Longitude", Longitude));

            DataTable dt = ExecuteDataTable("SelectCadastroClienteGeralApp", ListaParametros);

            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Flips Ativo, so calling it twice restores the original state. The lookup is not filtered
        /// by Ativo, so inactive clients can be reactivated. When no client has the id, user is
        /// null and the next line throws.
        /// </summary>
        public void AtivarDesativarCliente(int idCliente)
        {
            using (Context context = new Context())
            {
                Cliente user = context.Cliente.Where(f => f.Id == idCliente).FirstOrDefault();
                user.Ativo = !user.Ativo;
                user.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the active client with its active addresses when it has linked addresses.
        /// Otherwise it returns the plain record from the first query, or null when no active
        /// client has that id.
        /// </summary>
        public Cliente SelectCliente(int IdCliente)
        {
            using (Context context = new Context())
            {
                // This first query loads the client without addresses. Its result is returned
                // unchanged if the address check below finds nothing.
                List<Cliente> listCliente = context.Cliente.Where(w => w.Id == IdCliente && w.Ativo == true).ToList();

                // Checks whether the active client has an address link whose IdCliente matches.
                // Only then is it reloaded with the ListaClienteEndereco.Endereco path included.
                if(context.Cliente.Include("ListaClienteEndereco").Where(w => w.Id == IdCliente
                    && w.ListaClienteEndereco.FirstOrDefault().IdCliente == IdCliente
                    && w.Ativo == true).Count() > 0)
                {
                    listCliente = context.Cliente.Include("ListaClienteEndereco.Endereco").Where(w => w.Id == IdCliente
                    && w.ListaClienteEndereco.FirstOrDefault().IdCliente == IdCliente
                    && w.Ativo == true).ToList();
                    // Only the active addresses are returned with the client.
                    listCliente.FirstOrDefault().ListaClienteEndereco = listCliente.FirstOrDefault().ListaClienteEndereco.Where(w => w.Ativo == true).ToList();
                }

                return listCliente.FirstOrDefault();
            }
        }

        /// <summary>
        /// Maps the first row of SelectClienteRedeSocial to the DTO, giving null when the procedure
        /// returns no rows.
        /// </summary>
        public ClienteRedeSocialDTO SelectClienteRedeSocial(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));

            DataTable dt = ExecuteDataTable("SelectClienteRedeSocial", ListaParametros);

            return Geral.ToList<ClienteRedeSocialDTO>(dt).FirstOrDefault();
        }

        #endregion

        #region Alterar
        /// <summary>
        /// Loads the client through the caller's context, overwrites its registration fields from
        /// the DTO and saves it. When no client has the DTO's Id, cliente is null and the first
        /// assignment throws.
        /// </summary>
        public void AlterarCliente(Context contexto, ClienteCadastroDTO clienteDTO)
        {
            Cliente cliente = contexto.Cliente.Where(f => f.Id == clienteDTO.Id).FirstOrDefault();
            cliente.Nome = clienteDTO.Nome;
            cliente.RazaoSocial = clienteDTO.RazaoSocial;
            // Strips the CNPJ mask, so "12.345.678/0001-90" is stored as "12345678000190". A null
            // CNPJ throws here.
            cliente.CNPJ = clienteDTO.CNPJ.Replace("/", "").Replace("-", "").Replace(".", "");
            cliente.IdEmpresa = clienteDTO.IdEmpresa;
            cliente.Latitude = clienteDTO.Latitude;
            cliente.Longitude = clienteDTO.Longitude;
            cliente.Codigo = clienteDTO.Codigo;
            cliente.GUID = clienteDTO.GUID;
            cliente.IdSegmento = clienteDTO.IdSegmento;
            // A missing client type is stored as 4000, and any other value is copied.
            cliente.IdTipoCliente = clienteDTO.IdTipoCliente == null ? 4000 : clienteDTO.IdTipoCliente;
            // Convert.ToDateTime with a DateTime argument returns that same value, so the culture
            // has no effect and the stored value is simply the local current time.
            cliente.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            // Only the empty string keeps the stored logo. Any other value, null included,
            // replaces it.
            if (clienteDTO.Logo != "")
            {
                cliente.Logo = clienteDTO.Logo;
            }
            cliente.IdBandeira = clienteDTO.IdBandeira;
            this.Save(cliente);
        }

        /// <summary>
        /// Updates only the responsible person and the typology, plus the update time, on the
        /// client with IdCliente.
        /// </summary>
        public void AlterarClienteAPP(ClienteAlterarRequisicaoDTO clienteDTO)
        {
            using (Context contexto = new Context())
            {
                Cliente cliente = contexto.Cliente.Where(f => f.Id == clienteDTO.IdCliente).FirstOrDefault();
                cliente.Reponsavel = clienteDTO.Responsavel;
                cliente.IdTipologia = clienteDTO.IdTipologia;
                cliente.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                this.Save(cliente);
            }
        }

        public SelectClienteAppEdicaoDTO SelectClienteAppEdicao(int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            DataTable dtEndereco = ExecuteDataTable("SelectEnderecoAppEdicao", ListaParametros);
            DataTable dtContato = ExecuteDataTable("SelectContatoAppEdicao", ListaParametros);
            List<SelectEndereco> clienteEdicao = Geral.ToList<SelectEndereco>(dtEndereco);
            List<SelectContato> contato = Geral.ToList<SelectContato>(dtContato);

            return PreencherDTO(clienteEdicao, contato);
        }

        /// <summary>
        /// Groups the flat address and contact rows by IdCliente into one DTO, copying each row
        /// into a new object.
        /// </summary>
        public SelectClienteAppEdicaoDTO PreencherDTO(List<SelectEndereco> clienteEdicao, List<SelectContato> contato)
        {
            SelectClienteAppEdicaoDTO clienteEdicaoDTO = new SelectClienteAppEdicaoDTO();
            // Distinct works here because anonymous types compare by value, so each client id is
            // visited once. IdCliente and ListaEndereco are overwritten on each pass, so with rows
            // for two clients the last client's addresses are kept. With no address rows the loop
            // does not run, and both fields keep the values the DTO was constructed with.
            foreach (var item in clienteEdicao.Select(s => new { s.IdCliente }).Distinct())
            {
                List<SelectEndereco> listaEnderecoDTO = new List<SelectEndereco>();
                clienteEdicaoDTO.IdCliente = item.IdCliente;
                foreach (var itemEndereco in clienteEdicao.Where(w => w.IdCliente == item.IdCliente))
                {
                    SelectEndereco enderecoDTO = new SelectEndereco();
                    enderecoDTO.IdCliente = itemEndereco.IdCliente;
                    enderecoDTO.IdEndereco = itemEndereco.IdEndereco;
                    enderecoDTO.CEP = itemEndereco.CEP;
                    enderecoDTO.Logradouro = itemEndereco.Logradouro;
                    enderecoDTO.Numero = itemEndereco.Numero;
                    enderecoDTO.Bairro = itemEndereco.Bairro;
                    enderecoDTO.IdCidade = itemEndereco.IdCidade;
                    enderecoDTO.Cidade = itemEndereco.Cidade;
                    enderecoDTO.IdTipoEndereco = itemEndereco.IdTipoEndereco;
                    enderecoDTO.TipoEndereco = itemEndereco.TipoEndereco;
                    enderecoDTO.IdUF = itemEndereco.IdUF;
                    enderecoDTO.UF = itemEndereco.UF;
                    listaEnderecoDTO.Add(enderecoDTO);
                }
                clienteEdicaoDTO.ListaEndereco = listaEnderecoDTO.ToList();
            }
            // Unlike addresses, an empty contact result still gets an empty ListaContato. When
            // contacts exist, their IdCliente overwrites the one taken from the addresses.
            if (contato.Select(s => new { s.IdCliente }).Distinct().Count() > 0)
            {
                foreach (var itemContato in contato.Select(s => new { s.IdCliente }).Distinct())
                {
                    List<SelectContato> listaContatoDTO = new List<SelectContato>();
                    clienteEdicaoDTO.IdCliente = itemContato.IdCliente;
                    foreach (var itc in contato.Where(w => w.IdCliente == itemContato.IdCliente))
                    {
                        SelectContato contatoDTO = new SelectContato();
                        contatoDTO.IdCliente = itc.IdCliente;
                        contatoDTO.IdContato = itc.IdContato;
                        contatoDTO.Descricao = itc.Descricao;
                        contatoDTO.IdTipoContato = itc.IdTipoContato;
                        contatoDTO.TipoContato = itc.TipoContato;
                        listaContatoDTO.Add(contatoDTO);
                    }
                    clienteEdicaoDTO.ListaContato = listaContatoDTO.ToList();
                }
            }
            else
            {
                clienteEdicaoDTO.ListaContato = new List<SelectContato>();
            }
            return clienteEdicaoDTO;
        }

        #endregion

        #region Agenda 
        /// <summary>
        /// Runs SelectClienteAtivo for the company, filtered by address type and search text.
        /// </summary>
        public DataSet SelectClienteAtivo(int IdEmpresa,int IdTipoEndereco, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoEndereco", IdTipoEndereco));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dt = ExecuteDataTable("SelectClienteAtivo", ListaParametros);

            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Sends the user, the reference date and the address type to SelectClienteAgenda. The date
        /// is passed as a DateTime parameter, not formatted text.
        /// </summary>
        public DataSet SelectClienteAgenda(int IdEmpresa, int IdUsuario, int IdTipoEndereco, DateTime DataReferencia)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));
            ListaParametros.Add(new SqlParameter("@IdTipoEndereco", IdTipoEndereco));

            DataTable dt = ExecuteDataTable("SelectClienteAgenda", ListaParametros);

            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Takes the same parameters as SelectClienteAgenda but runs the SelectAgendaRoteiroFixo
        /// procedure.
        /// </summary>
        public DataSet SelectAgendaRoteiro(int IdEmpresa, int IdUsuario, int IdTipoEndereco, DateTime DataReferencia)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));
            ListaParametros.Add(new SqlParameter("@IdTipoEndereco", IdTipoEndereco));

            DataTable dt = ExecuteDataTable("SelectAgendaRoteiroFixo", ListaParametros);

            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Runs UpdateLatLongClientes with an empty parameter list. The procedure receives no input
        /// and works over whatever rows it selects itself.
        /// </summary>
        public void AtualizarLatLongClienteRobo()
        {
            ListaParametros = new List<SqlParameter>();
            ExecuteNonQuery("UpdateLatLongClientes", ListaParametros);
        }
        #endregion

        #region ListarCarteira

        /// <summary>
        /// Returns every active client of the company when the user holds an active role with
        /// IdTipoCargo 305. Otherwise it returns only the active clients linked to the user.
        /// </summary>
        public List<Cliente> SelectClientePorUsuario(int IdUsuario, int IdEmpresa)
        {
            using (Context contexto = new Context())
            {
                // The role ids are materialized first so that cargo.Contains can be translated
                // into the next query as a list of values.
                List<int> cargo = contexto.UsuarioCargos.Where(w => w.IdUsuario == IdUsuario && w.Ativo == true).Select(s => s.IdCargo).ToList();

                if (contexto.Cargos.Where(w => cargo.Contains(w.Id) && w.Ativo == true && w.IdTipoCargo == 305).Count() > 0)
                {
                    return contexto.Cliente.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).ToList();
                }
                else
                {
                    // This branch filters by the active user-client link and by Ativo only, not by
                    // IdEmpresa.
                    List<int> lista = contexto.UsuarioClientes.Where(w => w.IdUsuario == IdUsuario && w.Ativo == true).Select(s => s.IdCliente).ToList();
                    return contexto.Cliente.Where(w => lista.Contains(w.Id) && w.Ativo == true).ToList();
                }
            }
        }

        public List<Cliente> SelectClientePorEmpresa(int IdEmpresa)
        {
            using (Context contexto = new Context())
            {
                return contexto.Cliente.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).ToList();
            }
        }

        /// <summary>
        /// Maps each row of SelectCarteiraCliente for the company and user to a ClienteDTO.
        /// </summary>
        public List<ClienteDTO> SelectCarteiraCliente(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            DataTable dt = ExecuteDataTable("SelectCarteiraCliente", ListaParametros);

            return Geral.ToList<ClienteDTO>(dt);
        }
        #endregion

        #region IntegracaoCyvilia

        /// <summary>
        /// Stores the external code on the client and returns a Retorno. When any step throws,
        /// including a missing client, Sucesso is set to false with a fixed message. Otherwise the
        /// Retorno is returned as it was constructed.
        /// </summary>
        public Retorno AlteraClienteIntegracaoCyvilia(int idCliente, string idClienteCyvilia)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    Cliente cliente = context.Cliente.Where(w => w.Id == idCliente).FirstOrDefault();
                    cliente.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    // A null or empty external code leaves Codigo unchanged, and only the update
                    // time is written.
                    if (!String.IsNullOrEmpty(idClienteCyvilia))
                    {
                        cliente.Codigo = idClienteCyvilia;
                    }
                    this.Save(cliente);
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao enviar cliente";
            }
            return retorno;
        }
        #endregion

        #region AutoComplete
        /// <summary>
        /// Json.NET writes a DataTable as an array with one object per row, keyed by column name.
        /// The string is returned unchanged to the caller.
        /// </summary>
        public string SelectClienteEmpresaAutoComplete(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            DataTable dt = ExecuteDataTable("SelectClienteEmpresaAutoComplete", ListaParametros);
            var lst = JsonConvert.SerializeObject(dt);
            return lst;
        }

        /// <summary>
        /// Same JSON shape as the company list, restricted to the given user's portfolio by the
        /// procedure.
        /// </summary>
        public string SelectCarteiraClienteEmpresaAutoComplete(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            DataTable dt = ExecuteDataTable("SelectCarteiraClienteEmpresaAutoComplete", ListaParametros);
            var lst = JsonConvert.SerializeObject(dt);
            return lst;
        }

        /// <summary>
        /// Returns the company's users rather than clients, serialized in the same row-array JSON
        /// form.
        /// </summary>
        public string SelectUsuarioEmpresaAutoComplete(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            DataTable dt = ExecuteDataTable("SelectUsuarioEmpresaAutoComplete", ListaParametros);
            var lst = JsonConvert.SerializeObject(dt);
            return lst;
        }
        #endregion

        /// <summary>
        /// Maps the segment rows for the company to SegmentoDTO items.
        /// </summary>
        public List<SegmentoDTO> SelectComboSegmento(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            DataTable dt = ExecuteDataTable("SelectSegmentoCombo", ListaParametros);
            return Geral.ToList<SegmentoDTO>(dt);
        }

        /// <summary>
        /// Finds the active client of the company with the given Codigo and maps it with
        /// AutoMapper. Any exception, from the query or from the mapping, is turned into a null
        /// result.
        /// </summary>
        public ClienteDTO SelectClientePorCodigoIS(int IdEmpresa, string Codigo)
        {
            try
            {
                using (Context context = new Context())
                {
                    return Mapper.DynamicMap<ClienteDTO>(context.Cliente.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true && w.Codigo == Codigo).FirstOrDefault());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same as the lookup by code, but matches on Id while still requiring the company and
        /// Ativo.
        /// </summary>
        public ClienteDTO SelectClientePorCodigoId(int IdEmpresa, int Id)
        {
            try
            {
                using (Context context = new Context())
                {
                    return Mapper.DynamicMap<ClienteDTO>(context.Cliente.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true && w.Id == Id).FirstOrDefault());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the two lookups above, this one filters by Id alone, so inactive clients and
        /// clients of any company are found.
        /// </summary>
        public ClienteDTO SelectClientePorId(int Id)
        {
            try
            {
                using (Context context = new Context())
                {
                    return Mapper.DynamicMap<ClienteDTO>(context.Cliente.Where(w => w.Id == Id).FirstOrDefault());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the first column of the first row as a bool, giving false when the procedure
        /// returns no rows.
        /// </summary>
        public bool SelectClienteIndustria(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCliente", Id));
            DataTable dt = ExecuteDataTable("SelectClienteIndustria", ListaParametros);
            List<bool> result = Geral.ToList<bool>(dt);
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Maps each document row for the client within the company to a ClienteDocumentoImovelDTO.
        /// </summary>
        public List<ClienteDocumentoImovelDTO> SelectClienteDocumento(int IdEmpresa, int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            DataTable dt = ExecuteDataTable("SelectClienteDocumento", ListaParametros);
            return Geral.ToList<ClienteDocumentoImovelDTO>(dt);
        }
    }
}
