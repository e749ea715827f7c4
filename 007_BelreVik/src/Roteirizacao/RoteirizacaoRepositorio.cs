/*
 * Reads route monitoring and route-client data, and stores distance results between addresses.
 * Each query method replaces the inherited ListaParametros with a new list, adds its parameters,
 * and passes a command name to ExecuteDataTable. Because that member is shared, calls on one
 * instance must not run at the same time. Simple results become DTO lists through Geral.ToList,
 * while the three Preencher methods turn a flat table of route-client rows into one RotaDTO per
 * distinct route, each holding its clients. InserirEnderecoLocalizacao reads one
 * origin-destination element from a distance-matrix response and writes its distance and duration.
 */
using QualeMex.Base;
using WellaNix.Roteirizacao;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Roteirizacao
{
    public class RoteirizacaoRepositorio : BaseRepositorio<Rota>
    {
        public List<QualeMex.Roteirizacao.RoteirizacaoDTO> SelectMonitoramento(int idEmpresa, int idUsuario)
        {
            // A new list on every call keeps the parameters of an earlier call on this instance
            // from being sent again.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            var logs = Geral.ToList<QualeMex.Roteirizacao.RoteirizacaoDTO>(ExecuteDataTable("SelectMonitoramento", ListaParametros));


            foreach (var log in logs)
            {
                // Endereco is filled here from each row's coordinates, with one GetAdressByLatLong
                // call per returned row; an empty result makes no calls.
                log.Endereco = Geral.GetAdressByLatLong(log.Latitude, log.Longitude);
            }
            return logs;
        }

        /// <summary>
        /// Parameter order is idUsuario then idEmpresa, the reverse of SelectMonitoramento, so
        /// positional callers must not swap them.
        /// </summary>
        public List<QualeMex.Roteirizacao.RoteirizacaoDTO> SelectMonitoramentoRotas(int idUsuario, int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return Geral.ToList<QualeMex.Roteirizacao.RoteirizacaoDTO>(ExecuteDataTable("SelectMonitoramentoRotas", ListaParametros));
        }


        public List<QualeMex.Roteirizacao.RoteirizacaoDTO> SelectRotaPorId(int idRota)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdRota", idRota));
            return Geral.ToList<QualeMex.Roteirizacao.RoteirizacaoDTO>(ExecuteDataTable("SelectMonitoramentoRotas", ListaParametros));
        }

        /// <summary>
        /// PreencherDTO expects this table flat, one row per route and client, and folds it into
        /// routes with their clients.
        /// </summary>
        public List<QualeMex.Roteirizacao.RotaDTO> SelectRotasUsuario(int idUsuario, int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            DataTable rotaUsuario = ExecuteDataTable("SelectRotasUsuario", ListaParametros);

            return PreencherDTO(rotaUsuario);
        }

        /// <summary>
        /// Same flow for a whole company, but mapped by PreencherRotasDTO, which reads DataInclusao
        /// and CorRota instead of the per-user columns.
        /// </summary>
        public List<QualeMex.Roteirizacao.RotaDTO> SelectRotas(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            DataTable rotaUsuario = ExecuteDataTable("SelectRotas", ListaParametros);

            return PreencherRotasDTO(rotaUsuario);
        }



        /// <summary>
        /// Groups a flat route-client table into routes. For rows (Id 5, client 10), (Id 5, client
        /// 11) and (Id 7, client 12), it returns two RotaDTO: route 5 with clients 10 and 11, and
        /// route 7 with client 12. Every column read must be present in rotaUsuario, or the
        /// DataView projection or the row indexers throw.
        /// </summary>
        public List<QualeMex.Roteirizacao.RotaDTO> PreencherDTO(DataTable rotaUsuario)
        {
            List<QualeMex.Roteirizacao.RotaDTO> listRota = new List<QualeMex.Roteirizacao.RotaDTO>();

            DataView view = new DataView(rotaUsuario);
            // ToTable with distinct set to true keeps one row per distinct combination of these
            // ten columns, not per Id alone. If two rows of route 5 differ in, say, StatusRota,
            // two RotaDTO with Id 5 are produced, and each gets all clients of route 5.
            DataTable table = view.ToTable(true, "Id", "Rota", "TipoRota", "IdTipoRota", "StatusRota", "IdStatusRota", "IdUsuario", "DataRota", "Ativo", "CorAtivo");

            foreach (DataRow item in table.Rows)
            {


                QualeMex.Roteirizacao.RotaDTO rota = new QualeMex.Roteirizacao.RotaDTO();
                List<QualeMex.Roteirizacao.RotaClienteDTO> listCliente = new List<QualeMex.Roteirizacao.RotaClienteDTO>();
                // The int, DateTime, double and Boolean parses work on each value's text, so a
                // DBNull in any of those columns throws FormatException, while a DBNull in a
                // string column becomes an empty string.
                rota.Id = int.Parse(item["Id"].ToString());
                rota.Rota = item["Rota"].ToString();
                rota.TipoRota = item["TipoRota"].ToString();
                rota.IdTipoRota = int.Parse(item["IdTipoRota"].ToString());
                rota.StatusRota = item["StatusRota"].ToString();
                rota.IdStatusRota = int.Parse(item["IdStatusRota"].ToString());
                rota.IdUsuario = int.Parse(item["IdUsuario"].ToString());
                // The date is turned into text and parsed back under the same current culture; the
                // default text form has no fractions of a second, so those are dropped.
                rota.DataRota = DateTime.Parse(item["DataRota"].ToString());
                // Ativo must arrive as a boolean column, because its text True or False is what
                // Boolean.Parse accepts; a numeric 1 would throw.
                rota.Ativo = Boolean.Parse(item["Ativo"].ToString());
                rota.CorAtivo = item["CorAtivo"].ToString();

                // For each distinct route the whole source table is scanned again, so the work
                // grows with routes times rows. Field<int> needs Id typed as int and not null;
                // otherwise it throws InvalidCastException.
                List<DataRow> listaClientesRotaUsuario = rotaUsuario.Rows.Cast<DataRow>().Where(x => x.Field<int>("Id") == int.Parse(item["Id"].ToString())).ToList();

                // Clients keep the order of the source rows; Ordem is copied but not used to sort
                // them.
                foreach (DataRow rowClienteRotaUsuario in listaClientesRotaUsuario)
                {
                    QualeMex.Roteirizacao.RotaClienteDTO rotaCliente = new QualeMex.Roteirizacao.RotaClienteDTO();
                    rotaCliente.IdCliente = int.Parse(rowClienteRotaUsuario["IdCliente"].ToString());
                    rotaCliente.NomeCliente = rowClienteRotaUsuario["NomeCliente"].ToString();
                    rotaCliente.CodCliente = rowClienteRotaUsuario["CodCliente"].ToString();
                    rotaCliente.Latitude = double.Parse(rowClienteRotaUsuario["Latitude"].ToString());
                    rotaCliente.Longitude = double.Parse(rowClienteRotaUsuario["Longitude"].ToString());
                    rotaCliente.Imagem = rowClienteRotaUsuario["Imagem"].ToString();
                    rotaCliente.Ordem = int.Parse(rowClienteRotaUsuario["Ordem"].ToString());
                    rotaCliente.Logradouro = rowClienteRotaUsuario["Logradouro"].ToString();
                    rotaCliente.Numero = rowClienteRotaUsuario["Numero"].ToString();
                    rotaCliente.Complemento = rowClienteRotaUsuario["Complemento"].ToString();
                    rotaCliente.Bairro = rowClienteRotaUsuario["Bairro"].ToString();
                    rotaCliente.CEP = rowClienteRotaUsuario["CEP"].ToString();
                    rotaCliente.Cidade = rowClienteRotaUsuario["Cidade"].ToString();
                    rotaCliente.UF = rowClienteRotaUsuario["UF"].ToString();
                    listCliente.Add(rotaCliente);
                }

                rota.ListaRotaCliente = listCliente.ToList<QualeMex.Roteirizacao.RotaClienteDTO>();

                listRota.Add(rota);
            }

            return listRota;
        }

        /// <summary>
        /// Same grouping as PreencherDTO, over seven route columns and reading DataInclusao and
        /// CorRota. Client rows skip Imagem, which stays at its default in each RotaClienteDTO.
        /// </summary>
        public List<QualeMex.Roteirizacao.RotaDTO> PreencherRotasDTO(DataTable rotaUsuario)
        {
            List<QualeMex.Roteirizacao.RotaDTO> listRota = new List<QualeMex.Roteirizacao.RotaDTO>();

            DataView view = new DataView(rotaUsuario);
            DataTable table = view.ToTable(true, "Id", "Rota", "TipoRota", "StatusRota", "DataInclusao", "Ativo", "CorRota");

            foreach (DataRow item in table.Rows)
            {


                QualeMex.Roteirizacao.RotaDTO rota = new QualeMex.Roteirizacao.RotaDTO();
                List<QualeMex.Roteirizacao.RotaClienteDTO> listCliente = new List<QualeMex.Roteirizacao.RotaClienteDTO>();
                rota.Id = int.Parse(item["Id"].ToString());
                rota.Rota = item["Rota"].ToString();
                rota.TipoRota = item["TipoRota"].ToString();
                rota.StatusRota = item["StatusRota"].ToString();
                rota.DataInclusao = DateTime.Parse(item["DataInclusao"].ToString());
                rota.Ativo = Boolean.Parse(item["Ativo"].ToString());
                rota.CorRota = item["CorRota"].ToString();

                // Same full-table scan per route, and the same int requirement on Id, as in
                // PreencherDTO.
                List<DataRow> listaClientesRotaUsuario = rotaUsuario.Rows.Cast<DataRow>().Where(x => x.Field<int>("Id") == int.Parse(item["Id"].ToString())).ToList();

                foreach (DataRow rowClienteRotaUsuario in listaClientesRotaUsuario)
                {
                    QualeMex.Roteirizacao.RotaClienteDTO rotaCliente = new QualeMex.Roteirizacao.RotaClienteDTO();
                    rotaCliente.IdCliente = int.Parse(rowClienteRotaUsuario["IdCliente"].ToString());
                    rotaCliente.NomeCliente = rowClienteRotaUsuario["NomeCliente"].ToString();
                    rotaCliente.CodCliente = rowClienteRotaUsuario["CodCliente"].ToString();
                    rotaCliente.Latitude = double.Parse(rowClienteRotaUsuario["Latitude"].ToString());
                    rotaCliente.Longitude = double.Parse(rowClienteRotaUsuario["Longitude"].ToString());
                    rotaCliente.Ordem = int.Parse(rowClienteRotaUsuario["Ordem"].ToString());
                    rotaCliente.Logradouro = rowClienteRotaUsuario["Logradouro"].ToString();
                    rotaCliente.Numero = rowClienteRotaUsuario["Numero"].ToString();
                    rotaCliente.Complemento = rowClienteRotaUsuario["Complemento"].ToString();
                    rotaCliente.Bairro = rowClienteRotaUsuario["Bairro"].ToString();
                    rotaCliente.CEP = rowClienteRotaUsuario["CEP"].ToString();
                    rotaCliente.Cidade = rowClienteRotaUsuario["Cidade"].ToString();
                    rotaCliente.UF = rowClienteRotaUsuario["UF"].ToString();
                    listCliente.Add(rotaCliente);
                }

                rota.ListaRotaCliente = listCliente.ToList<QualeMex.Roteirizacao.RotaClienteDTO>();

                listRota.Add(rota);
            }

            return listRota;
        }

        /// <summary>
        /// No parameters are sent, but the list is still replaced so none from a previous call go
        /// along.
        /// </summary>
        public List<QualeMex.Roteirizacao.EnderecoLocalizacaoDTO> SelectEnderecoLocalizacao()
        {
            ListaParametros = new List<SqlParameter>();

            return Geral.ToList<QualeMex.Roteirizacao.EnderecoLocalizacaoDTO>(ExecuteDataTable("SelectEnderecoLocalizacao", ListaParametros));
        }
        public List<QualeMex.Roteirizacao.EnderecoLocalizacaoUsuarioDTO> SelectEnderecoLocalizacaoUsuario()
        {
            ListaParametros = new List<SqlParameter>();

            return Geral.ToList<QualeMex.Roteirizacao.EnderecoLocalizacaoUsuarioDTO>(ExecuteDataTable("SelectEnderecoLocalizacaoUsuario", ListaParametros));
        }

        /// <summary>
        /// Stores the distance and duration of the first element of the first row of a
        /// distance-matrix response, together with the client and its CNPJ and CPF. The values are
        /// written through ExecuteDataTable, and the table it returns is ignored.
        /// </summary>
        public void InserirEnderecoLocalizacao(QualeMex.Roteirizacao.RoteiroGeralDistanciaGoogleDTO roteiroGeralDistanciaGoogle, int idCliente, string CNPJ, string CPF)
        {
            try
            {
                QualeMex.Roteirizacao.rows rows = new QualeMex.Roteirizacao.rows();
                QualeMex.Roteirizacao.elements elements = new QualeMex.Roteirizacao.elements();
                // Address arrays are joined with no separator, so two origins A and B would be
                // stored as AB; one address per side is expected.
                string origin_addresses = string.Join("", roteiroGeralDistanciaGoogle.origin_addresses);
                string destination_addresses = string.Join("", roteiroGeralDistanciaGoogle.destination_addresses);
                // An empty rows array throws on .elements, and an empty elements array leaves null
                // here that throws on the next line; either way a NullReferenceException reaches
                // the caller before anything is written.
                QualeMex.Roteirizacao.elements row = roteiroGeralDistanciaGoogle.rows.FirstOrDefault().elements.FirstOrDefault();
                // A pair the maps service can't place (element NOT_FOUND or ZERO_RESULTS) has no distance to keep.
                if (row.distance == null) return;
                string distanciaTexto = row.distance.text;
                // The value fields are the numeric forms of distance and duration and the text
                // fields are the readable labels; both are stored.
                int distanciaValor = row.distance.value;
                string duracaoTexto = row.duration.text;
                int duracaoValor = row.duration.value;

                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdCliente", idCliente));
                ListaParametros.Add(new SqlParameter("@Origem", origin_addresses));
                ListaParametros.Add(new SqlParameter("@Destino", destination_addresses));
                ListaParametros.Add(new SqlParameter("@Distancia", distanciaTexto));
                ListaParametros.Add(new SqlParameter("@DistanciaValor", distanciaValor));
                ListaParametros.Add(new SqlParameter("@Duracao", duracaoTexto));
                ListaParametros.Add(new SqlParameter("@DuracaoValor", duracaoValor));
                ListaParametros.Add(new SqlParameter("@CNPJ", CNPJ));
                ListaParametros.Add(new SqlParameter("@CPF", CPF));
                ExecuteDataTable("InserirEnderecoLocalizacao", ListaParametros);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Company-wide route list, mapped by PreencherRotasEmpresaDTO, which expects colour and
        /// status columns.
        /// </summary>
        public List<QualeMex.Roteirizacao.RotaDTO> SelectRotasEmpresa(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            DataTable rotaUsuario = ExecuteDataTable("SelectRotasEmpresa", ListaParametros);

            return PreencherRotasEmpresaDTO(rotaUsuario);
        }

        /// <summary>
        /// Same grouping as PreencherDTO, keyed on seven columns that include StatusCor and
        /// TipoRotaCor. Client rows read no CodCliente, Imagem, Complemento or CEP, so those stay
        /// at their defaults.
        /// </summary>
        public List<QualeMex.Roteirizacao.RotaDTO> PreencherRotasEmpresaDTO(DataTable rotaUsuario)
        {
            List<QualeMex.Roteirizacao.RotaDTO> listRota = new List<QualeMex.Roteirizacao.RotaDTO>();

            DataView view = new DataView(rotaUsuario);
            DataTable table = view.ToTable(true, "Id", "Rota", "CorRota", "StatusRota", "StatusCor", "TipoRotaCor", "TipoRota");

            foreach (DataRow item in table.Rows)
            {
                QualeMex.Roteirizacao.RotaDTO rota = new QualeMex.Roteirizacao.RotaDTO();
                List<QualeMex.Roteirizacao.RotaClienteDTO> listCliente = new List<QualeMex.Roteirizacao.RotaClienteDTO>();
                rota.Id = int.Parse(item["Id"].ToString());
                rota.Rota = item["Rota"].ToString();
                rota.CorRota = item["CorRota"].ToString();
                rota.StatusRota = item["StatusRota"].ToString();
                rota.StatusCor = item["StatusCor"].ToString();
                rota.TipoRotaCor = item["TipoRotaCor"].ToString();
                rota.TipoRota = item["TipoRota"].ToString();

                // Each route again scans all rows, and Id must be a non-null int column for
                // Field<int>.
                List<DataRow> listaClientesRotaUsuario = rotaUsuario.Rows.Cast<DataRow>().Where(x => x.Field<int>("Id") == int.Parse(item["Id"].ToString())).ToList();

                foreach (DataRow rowClienteRotaUsuario in listaClientesRotaUsuario)
                {
                    QualeMex.Roteirizacao.RotaClienteDTO rotaCliente = new QualeMex.Roteirizacao.RotaClienteDTO();
                    rotaCliente.IdCliente = int.Parse(rowClienteRotaUsuario["IdCliente"].ToString());
                    rotaCliente.NomeCliente = rowClienteRotaUsuario["NomeCliente"].ToString();
                    rotaCliente.Latitude = double.Parse(rowClienteRotaUsuario["Latitude"].ToString());
                    rotaCliente.Longitude = double.Parse(rowClienteRotaUsuario["Longitude"].ToString());
                    rotaCliente.Ordem = int.Parse(rowClienteRotaUsuario["Ordem"].ToString());
                    rotaCliente.Logradouro = rowClienteRotaUsuario["Logradouro"].ToString();
                    rotaCliente.Numero = rowClienteRotaUsuario["Numero"].ToString();
                    rotaCliente.Bairro = rowClienteRotaUsuario["Bairro"].ToString();
                    rotaCliente.Cidade = rowClienteRotaUsuario["Cidade"].ToString();
                    rotaCliente.UF = rowClienteRotaUsuario["UF"].ToString();
                    listCliente.Add(rotaCliente);
                }
                rota.ListaRotaCliente = listCliente.ToList<QualeMex.Roteirizacao.RotaClienteDTO>();
                listRota.Add(rota);
            }

            return listRota;
        }


        /// <summary>
        /// Runs the SelectRotaUsuario command for one route and wraps the single result table in a
        /// DataSet named table, for callers that want a DataSet rather than a list.
        /// </summary>
        public DataSet SelectVincularRotaUsuario(int idRota)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdRota", idRota));

            DataTable table = ExecuteDataTable("SelectRotaUsuario", ListaParametros);
            return new DataSet("table") { Tables = { table } };
        }
    }
}
