/*
 * Loads performance, goal and coaching report data for users by running named database queries and
 * turning the flat rows into nested DTOs. Each Select method rebuilds the inherited
 * ListaParametros list, runs ExecuteDataTable and converts the table with ToList<T>. Several of
 * them then pass the rows to a matching Preencher method, which groups rows per user, or per user
 * and client, and attaches the remaining rows as a child list. SelectAgendaGeral instead returns
 * the raw table inside a DataSet.
 */
using WellaNix.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using BelreVik.Base;
using System.Data;
using ZenraVel.Funcoes;
using QualeMex.Relatorios;
using System.Data.SqlClient;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Takes one row per user and indicator and returns one DTO per distinct user header, each
        /// holding that user's indicator rows as children. It is public, so it can be called on
        /// rows from any source.
        /// </summary>
        public List<RelatorioDetalhePesquisaDTO> PreencherPesquisaDTO(List<RelatorioDetalhePesquisaDTO> relatorioDetalhePesquisa)
        {
            List<RelatorioDetalhePesquisaDTO> listaRetorno = new List<RelatorioDetalhePesquisaDTO>();

            // Distinct on an anonymous type compares every listed property by value. If two rows
            // of one user differ in, say, Performance, that user yields two headers, and both get
            // the full indicator list because the inner filter checks only IdUsuario.
            foreach (var item in relatorioDetalhePesquisa.Select(s => new { s.IdUsuario, s.Nome, s.Data, s.Imagem, s.Cor, s.Performance, s.CheckInPendente, s.IdTipoCargo }).Distinct())
            {
                RelatorioDetalhePesquisaDTO entidade = new RelatorioDetalhePesquisaDTO();
                List<RelatorioDetalhePesquisaIndicadorDTO> listaRelatorioDetalhePesquisaIndicadorDTO = new List<RelatorioDetalhePesquisaIndicadorDTO>();

                entidade.Imagem = item.Imagem;
                entidade.IdUsuario = item.IdUsuario;
                entidade.Nome = item.Nome;
                entidade.Data = item.Data;
                entidade.Cor = item.Cor;
                entidade.Performance = item.Performance;
                entidade.CheckInPendente = item.CheckInPendente;
                entidade.IdTipoCargo = item.IdTipoCargo;

                // Children follow the Ordem column. Each header rescans the whole input, so the
                // cost grows with users times rows.
                foreach (var registro in relatorioDetalhePesquisa.Where(s => s.IdUsuario == item.IdUsuario).OrderBy(o => o.Ordem))
                {
                    RelatorioDetalhePesquisaIndicadorDTO RelatorioDetalhePesquisaIndicadorDTO = new RelatorioDetalhePesquisaIndicadorDTO();
                    RelatorioDetalhePesquisaIndicadorDTO.IdUsuario = registro.IdUsuario;
                    RelatorioDetalhePesquisaIndicadorDTO.Valor = registro.Valor;
                    RelatorioDetalhePesquisaIndicadorDTO.Indicador = registro.Indicador;
                    listaRelatorioDetalhePesquisaIndicadorDTO.Add(RelatorioDetalhePesquisaIndicadorDTO);
                }

                // ToList copies the built list into a new one, so the DTO does not share its list
                // instance with the local variable.
                entidade.ListaRelatorioDetalhePesquisaIndicadorDTO = listaRelatorioDetalhePesquisaIndicadorDTO.ToList();
                listaRetorno.Add(entidade);
            }
            return listaRetorno;
        }

        /// <summary>
        /// Fetches the per-client visit detail of one user for a reference date, then groups it
        /// through PreencherPesquisaDetalheDTO.
        /// </summary>
        public List<SelectPerformanceUsuarioDetalheDTO> SelectPerformanceUsuarioDetalhe(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            // The parameter list is an instance member, and each query replaces it before use. Two
            // queries running at the same time on one instance would share it.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));
            List<SelectPerformanceUsuarioDetalheDTO> lista = ExecuteDataTable("SelectPerformanceUsuarioDetalhe", ListaParametros).ToList<SelectPerformanceUsuarioDetalheDTO>();
            return PreencherPesquisaDetalheDTO(lista);
        }

        /// <summary>
        /// Groups detail rows into one DTO per user, client and check-in/check-out pair, with that
        /// client's indicators as children.
        /// </summary>
        public List<SelectPerformanceUsuarioDetalheDTO> PreencherPesquisaDetalheDTO(List<SelectPerformanceUsuarioDetalheDTO> relatorioPerformanceUsuarioDetalhe)
        {
            List<SelectPerformanceUsuarioDetalheDTO> listaRetorno = new List<SelectPerformanceUsuarioDetalheDTO>();
            
            // CheckIn and CheckOut are part of the distinct key, but the inner filter is not.
            // Example: two visits by user 5 to client 9 at different times give two headers, and
            // each one lists every indicator row of user 5 and client 9.
            foreach (var item in relatorioPerformanceUsuarioDetalhe.Select(s => new { s.IdUsuario, s.Nome, s.IdCliente, s.Cliente, s.CheckIn, s.CheckOut }).Distinct())
            {
                SelectPerformanceUsuarioDetalheDTO entidade = new SelectPerformanceUsuarioDetalheDTO();
                List<SelectPerformanceUsuarioDetalheClienteDTO> listaSelectPerformanceUsuarioDetalheClienteDTO = new List<SelectPerformanceUsuarioDetalheClienteDTO>();

                entidade.IdUsuario = item.IdUsuario;
                entidade.Nome = item.Nome;
                entidade.IdCliente = item.IdCliente;
                entidade.Cliente = item.Cliente;
                entidade.CheckIn = item.CheckIn;
                entidade.CheckOut = item.CheckOut;

                // Children are sorted by the Indicador text, so the order is alphabetical, not by
                // any Ordem column.
                foreach (var registro in relatorioPerformanceUsuarioDetalhe.Where(s => s.IdUsuario == item.IdUsuario
                                                                            && s.IdCliente == item.IdCliente).OrderBy(o => o.Indicador))
                {
                    // Rows without an indicator still produce a header through the distinct step
                    // above but add no child. A client visited with no indicators therefore ends
                    // up with an empty list.
                    if (!String.IsNullOrEmpty(registro.Indicador))
                    {
                        SelectPerformanceUsuarioDetalheClienteDTO SelectPerformanceUsuarioDetalheClienteDTO = new SelectPerformanceUsuarioDetalheClienteDTO();
                        SelectPerformanceUsuarioDetalheClienteDTO.IdUsuario = registro.IdUsuario;
                        SelectPerformanceUsuarioDetalheClienteDTO.IdCliente = registro.IdCliente;
                        SelectPerformanceUsuarioDetalheClienteDTO.Titulo = registro.Titulo;
                        SelectPerformanceUsuarioDetalheClienteDTO.Indicador = registro.Indicador;
                        listaSelectPerformanceUsuarioDetalheClienteDTO.Add(SelectPerformanceUsuarioDetalheClienteDTO);
                    }
                }

                entidade.ListaSelectPerformanceUsuarioDetalheClienteDTO = listaSelectPerformanceUsuarioDetalheClienteDTO.ToList();

                listaRetorno.Add(entidade);
            }

            return listaRetorno;
        }

        /// <summary>
        /// Fetches a user's goal summary rows and reshapes them with PreencherMetaSinteticoDTO.
        /// </summary>
        public List<MetaIndicadorSinteticoUsuarioDTO> SelectMetaIndicadorSinteticoUsuario(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            List<MetaIndicadorSinteticoUsuarioDTO> lista = ExecuteDataTable("SelectMetaIndicadorSinteticoUsuario", ListaParametros).ToList<MetaIndicadorSinteticoUsuarioDTO>();
            return PreencherMetaSinteticoDTO(lista);
        }

        /// <summary>
        /// Builds one DTO per distinct user header. The "PerformanceCiclo" row sets the goal flag
        /// and the other indicator rows become children.
        /// </summary>
        public List<MetaIndicadorSinteticoUsuarioDTO> PreencherMetaSinteticoDTO(List<MetaIndicadorSinteticoUsuarioDTO> relatorioMetaIndicadorSinteticoUsuario)
        {
            List<MetaIndicadorSinteticoUsuarioDTO> listaRetorno = new List<MetaIndicadorSinteticoUsuarioDTO>();

            foreach (var item in relatorioMetaIndicadorSinteticoUsuario.Select(s => new { s.IdUsuario, s.Nome, s.Cor, s.Imagem, s.IdTipoCargo }).Distinct())
            {
                MetaIndicadorSinteticoUsuarioDTO entidade = new MetaIndicadorSinteticoUsuarioDTO();
                List<MetaIndicadorSinteticoUsuarioDetalhadoDTO> listaMetaIndicadorSinteticoUsuarioDetalhadoDTO = new List<MetaIndicadorSinteticoUsuarioDetalhadoDTO>();

                entidade.IdUsuario = item.IdUsuario;
                entidade.Nome = item.Nome;
                entidade.Cor = item.Cor;
                entidade.Imagem = item.Imagem;
                // Looks up the user's "PerformanceCiclo" row and converts its Valor to int. A
                // result of 0 sets CumpriuMeta to true, and anything else sets it to false. If the
                // user has no such row, FirstOrDefault returns null and reading Valor throws a
                // NullReferenceException. A Valor that Convert.ToInt32 cannot parse throws as
                // well.
                entidade.CumpriuMeta = Convert.ToInt32(relatorioMetaIndicadorSinteticoUsuario.Where(s => s.IdUsuario == item.IdUsuario && s.Indicador == "PerformanceCiclo").FirstOrDefault().Valor) == 0 ? true : false;
                entidade.IdTipoCargo = item.IdTipoCargo;

                // The flag row is left out of the children. No ordering is applied, so children
                // keep the order of the input rows, unlike the hierarchy variant.
                foreach (var registro in relatorioMetaIndicadorSinteticoUsuario.Where(s => s.IdUsuario == item.IdUsuario
                                                                            && s.Indicador != "PerformanceCiclo"))
                {
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO MetaIndicadorSinteticoUsuarioDetalhadoDTO = new MetaIndicadorSinteticoUsuarioDetalhadoDTO();
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.IdUsuario = registro.IdUsuario;
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.Indicador = registro.Indicador;
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.Valor = registro.Valor;
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.Ativo = registro.Ativo;
                    listaMetaIndicadorSinteticoUsuarioDetalhadoDTO.Add(MetaIndicadorSinteticoUsuarioDetalhadoDTO);
                }
                entidade.ListaMetaIndicadorSinteticoUsuarioDetalhadoDTO = listaMetaIndicadorSinteticoUsuarioDetalhadoDTO.ToList();

                listaRetorno.Add(entidade);
            }

            return listaRetorno;
        }

        /// <summary>
        /// Same shape as SelectMetaIndicadorSinteticoUsuario, but it also sends the company id and
        /// runs the hierarchy query. Its rows go to PreencherMetaSinteticoHierarquiaDTO.
        /// </summary>
        public List<MetaIndicadorSinteticoUsuarioDTO> SelectMetaIndicadorSinteticoHierarquiaUsuario(int IdUsuario, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            List<MetaIndicadorSinteticoUsuarioDTO> lista = ExecuteDataTable("SelectMetaIndicadorSinteticoHierarquiaUsuario", ListaParametros).ToList<MetaIndicadorSinteticoUsuarioDTO>();
            return PreencherMetaSinteticoHierarquiaDTO(lista);
        }

        /// <summary>
        /// Same as PreencherMetaSinteticoDTO, including the "PerformanceCiclo" flag rule and its
        /// failure when that row is absent. The one difference is that children are sorted by
        /// Ordem.
        /// </summary>
        public List<MetaIndicadorSinteticoUsuarioDTO> PreencherMetaSinteticoHierarquiaDTO(List<MetaIndicadorSinteticoUsuarioDTO> relatorioMetaIndicadorSinteticoUsuario)
        {
            List<MetaIndicadorSinteticoUsuarioDTO> listaRetorno = new List<MetaIndicadorSinteticoUsuarioDTO>();

            foreach (var item in relatorioMetaIndicadorSinteticoUsuario.Select(s => new { s.IdUsuario, s.Nome, s.Cor, s.Imagem, s.IdTipoCargo }).Distinct())
            {
                MetaIndicadorSinteticoUsuarioDTO entidade = new MetaIndicadorSinteticoUsuarioDTO();
                List<MetaIndicadorSinteticoUsuarioDetalhadoDTO> listaMetaIndicadorSinteticoUsuarioDetalhadoDTO = new List<MetaIndicadorSinteticoUsuarioDetalhadoDTO>();

                entidade.IdUsuario = item.IdUsuario;
                entidade.Nome = item.Nome;
                entidade.Cor = item.Cor;
                entidade.Imagem = item.Imagem;
                entidade.CumpriuMeta = Convert.ToInt32(relatorioMetaIndicadorSinteticoUsuario.Where(s => s.IdUsuario == item.IdUsuario && s.Indicador == "PerformanceCiclo").FirstOrDefault().Valor) == 0 ? true : false;
                entidade.IdTipoCargo = item.IdTipoCargo;

                // Sorting by Ordem makes the child order independent of the row order returned by
                // the query.
                foreach (var registro in relatorioMetaIndicadorSinteticoUsuario.Where(s => s.IdUsuario == item.IdUsuario
                                                                            && s.Indicador != "PerformanceCiclo")
                                                                            .OrderBy(o => o.Ordem))
                {
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO MetaIndicadorSinteticoUsuarioDetalhadoDTO = new MetaIndicadorSinteticoUsuarioDetalhadoDTO();
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.IdUsuario = registro.IdUsuario;
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.Indicador = registro.Indicador;
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.Valor = registro.Valor;
                    MetaIndicadorSinteticoUsuarioDetalhadoDTO.Ativo = registro.Ativo;
                    listaMetaIndicadorSinteticoUsuarioDetalhadoDTO.Add(MetaIndicadorSinteticoUsuarioDetalhadoDTO);
                }
                entidade.ListaMetaIndicadorSinteticoUsuarioDetalhadoDTO = listaMetaIndicadorSinteticoUsuarioDetalhadoDTO.ToList();

                listaRetorno.Add(entidade);
            }

            return listaRetorno;
        }

        /// <summary>
        /// Returns the query rows directly as DTOs, with no grouping step.
        /// </summary>
        public List<HistoricoCoachingDTO> SelectHistoricoUltimosCoaching(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return ExecuteDataTable("SelectHistoricoUltimosCoaching", ListaParametros).ToList<HistoricoCoachingDTO>();
        }

        /// <summary>
        /// Like SelectHistoricoUltimosCoaching, the mapped rows are returned as they come, here
        /// filtered by client.
        /// </summary>
        public List<HistoricoClienteDTO> SelectHistoricoCliente(int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            return ExecuteDataTable("SelectHistoricoCliente", ListaParametros).ToList<HistoricoClienteDTO>();
        }

        /// <summary>
        /// Runs the general agenda query over a date range. Each optional filter arrives as an int
        /// array, and the result comes back as a DataSet whose single table is named "Analitico".
        /// </summary>
        public DataSet SelectAgendaGeral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            // A null or empty array becomes a null parameter value. Otherwise
            // Geral.ConvertIntArrayToString turns the ids into one string value. The same rule
            // repeats for each id filter below.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null || IdCargo.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null || IdDiretor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null || IdGerenteRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null || IdGerenteFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null || IdSupervisor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null || IdRede.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null || IdBandeira.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null || IdCliente.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // Both dates are passed unchanged. Whether the end date is inclusive is decided by the
            // query, not here.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The whole result is read into one DataTable before the DataSet is built.
            DataTable dtAnalitico = ExecuteDataTable("SelectAgendaGeral", ListaParametros);

            // monta um dataset
            DataSet ds = new DataSet("table") { Tables = { dtAnalitico } };

            // The table is renamed after it is added, so callers can read it by the name
            // "Analitico" whatever name ExecuteDataTable gave it.
            ds.Tables[0].TableName = "Analitico";

            return ds;
        }
    }
}
