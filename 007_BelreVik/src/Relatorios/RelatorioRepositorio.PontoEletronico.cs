using AutoMapper;
using QualeMex.PontoEletronico;
using QualeMex.Relatorios;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Responsável por trazer o relatório de saida de produtos
        /// </summary>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <param name="IdDiretoria">Id da Diretoria</param>
        /// <param name="IdRegional">Id da Regional</param>
        /// <param name="IdFilial">Id da Filial</param>
        /// <param name="IdPromotor">Id do Promotor</param>
        /// <param name="IdCategoria">Id da Categoria</param>
        /// <param name="IdSubCategoria">Id da SubCategoria</param>
        /// <param name="IdProduto">Id do Produto</param>
        /// <param name="DataInicio">Data Inicio</param>
        /// <param name="DataTermino">Data Termino</param>
        /// <returns>Listagem do Relatório</returns>
        public DataSet SelectRelatorioSaidaProdutos(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCategoria, int[] IdSubCategoria, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            // Each call rebuilds ListaParametros before running its procedure, so parameters from
            // an earlier report never carry into this one.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null filter array makes the parameter's value null. ADO.NET then sends no value
            // for it, so the procedure's own default for that filter applies. A non-null but empty
            // array is still converted and sent as a string.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCategoria", IdCategoria == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCategoria)));
            ListaParametros.Add(new SqlParameter("@IdSubCategoria", IdSubCategoria == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSubCategoria)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdProduto)));
            // Both dates are passed as they arrive. Whether the end date is inclusive, and how a
            // time part is treated, is up to the procedure.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The single result table is wrapped in a DataSet named "table", so callers that
            // expect a DataSet can use it as the first and only table.
            DataTable dtRelatorio = ExecuteDataTable("SelectRelatorioSaidaProdutos", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dtRelatorio } };
            return ds;
        }

        /// <summary>
        /// Responsável por trazer o relatório de tipo de Relatório
        /// </summary>
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <returns>Listagem do Relatório</returns>
        public List<TipoRelatorioDTO> SelectTipoRelatorio(int IdEmpresa)
        {
            var ListaTipoRelatorio = new List<TipoRelatorioDTO>();
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // The rows are mapped by ZenraVel.Funcoes.Geral.ToList into TipoRelatorioDTO. An
            // empty result gives an empty list, not null.
            return ZenraVel.Funcoes.Geral.ToList<TipoRelatorioDTO>(ExecuteDataTable("SelectTipoRelatorio", ListaParametros));
        }

        /// <summary>
        /// Responsável por trazer os dados do ponto eletronico
        /// </summary>
        public List<PontoEletronicoPDFDTO> SelectPontoEletronicoPDF(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            var ListaPontoEletronico = new List<PontoEletronicoPDFDTO>();
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            // An IdUsuario of 0 means "no user filter" and is sent as null. Any other id is
            // wrapped in a one-element array, so the procedure gets the same list-string format as
            // the multi-select filters elsewhere in this class.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(new int[] { IdUsuario })));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // This is one row per record returned by SelectPontoEletronicoPDF, in the order the
            // procedure returns them.
            return ZenraVel.Funcoes.Geral.ToList<PontoEletronicoPDFDTO>(ExecuteDataTable("SelectPontoEletronicoPDF", ListaParametros));
        }

        /// <summary>
        /// Responsável por trazer os dados do ponto eletronico
        /// </summary>
        public List<PontoEletronicoUsuarioDTO> SelectPontoEletronicoSintetico(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            var ListaPontoEletronico = new List<PontoEletronicoUsuarioDTO>();
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Unlike the PDF version, this summary takes no user filter and covers the whole
            // company for the period.
            return ZenraVel.Funcoes.Geral.ToList<PontoEletronicoUsuarioDTO>(ExecuteDataTable("SelectPontoEletronicoSintetico", ListaParametros));
        }

        /// <summary>
        /// Responsável por trazer os dados do ponto eletronico em TXT
        /// </summary>
        public DataSet SelectPontoEletronicoTxt(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // This calls the _V2 procedure. The DataTable is returned as produced, so the
            // text-file layout comes from the procedure's columns.
            DataTable dtRelatorio = ExecuteDataTable("SelectPontoAFD_V2", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dtRelatorio } };
            return ds;
        }

        /// <summary>
        /// This works the same way as SelectPontoEletronicoTxt but runs SelectPontoAFDT_V2 for the
        /// AFDT text file.
        /// </summary>
        public DataSet SelectPontoEletronicoAFDT(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dtRelatorio = ExecuteDataTable("SelectPontoAFDT_V2", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dtRelatorio } };
            return ds;
        }

        /// <summary>
        /// Responsável por trazer os dados do ponto eletronico em TXT
        /// </summary>
        public DataSet SelectPontoEletronicoACJEF(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // This works the same way as the other text exports but runs SelectPontoACJEF_V2.
            DataTable dtRelatorio = ExecuteDataTable("SelectPontoACJEF_V2", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dtRelatorio } };
            return ds;
        }

        /// <summary>
        /// Responsável por trazer os dados do ponto eletronico detalhado
        /// </summary>
        public List<PontoEletronicoUsuarioDetalheDTO> SelectPontoEletronico(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            var ListaPontoEletronico = new List<PontoEletronicoUsuarioDetalheDTO>();
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            // This is the per-user detail. IdUsuario is sent as a plain int here, not as a list
            // string as in SelectPontoEletronicoPDF.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ZenraVel.Funcoes.Geral.ToList<PontoEletronicoUsuarioDetalheDTO>(ExecuteDataTable("SelectPontoEletronico", ListaParametros));
        }

        /// <summary>
        /// Responsável por trazer os dados detalhado do ponto eletronico
        /// </summary>
        public PontoEletronicoDetalheDTO SelectPontoEletronicoDetalhe(int IdDeslocamento, string CaminhoImagem)
        {
            var ListaPontoEletronico = new PontoEletronicoDetalheDTO();
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdDeslocamento", IdDeslocamento));
            // CaminhoImagem is forwarded to the procedure, which decides how it is combined with
            // the stored image data.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));

            // One result table feeds both levels. Its first row becomes the header DTO, and every
            // row, the first included, becomes an entry of ListaPontoEletronicoDetalhe.
            var dt = ExecuteDataTable("SelectPontoEletronicoDetalhe", ListaParametros);
            var item = ZenraVel.Funcoes.Geral.ToList<PontoEletronicoDetalheDTO>(dt).FirstOrDefault();
            // With no rows, FirstOrDefault yields null. The detail list is then skipped and the
            // method returns null, so callers must check for it.
            if (item != null)
                item.ListaPontoEletronicoDetalhe = ZenraVel.Funcoes.Geral.ToList<PontoEletronicoLocalIntermediarioDTO>(dt);

            return item;
        }

        /// <summary>
        /// Responsável por trazer o relatório do CheckIn PDV
        /// </summary>
        /// <param name="IdAvaliacaoCliente">Id da AvaliacaoCliente</param>
        /// <returns>Relatorio do CheckIn PDV</returns>
        public CheckInPDVDTO SelectAvaliacaoCheckInPDV(int IdAvaliacaoCliente, int IdEmpresa)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacaoCliente", IdAvaliacaoCliente));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // This returns only the first row mapped, or null when the procedure returns nothing
            // for this IdAvaliacaoCliente and IdEmpresa pair.
            return ZenraVel.Funcoes.Geral.ToList<CheckInPDVDTO>(ExecuteDataTable("SelectAvaliacaoCheckInPDV", ListaParametros)).FirstOrDefault();
        }

        /// <summary>
        /// Responsável por trazer o relatório da Empresa
        /// </summary>
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <param name="IdFuncionalidade">Id da Funcionalidade</param>
        /// <returns>Relatorio da Empresa</returns>
        public List<RelatorioEmpresaDTO> SelectRelatorioEmpresa(int IdEmpresa, int IdFuncionalidade)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFuncionalidade", IdFuncionalidade));
            // IdFuncionalidade limits the reports returned for the company to one feature.
            return ZenraVel.Funcoes.Geral.ToList<RelatorioEmpresaDTO>(ExecuteDataTable("SelectRelatorioEmpresa", ListaParametros));
        }

        /// <summary>
        /// Responsável por trazer o relatório do Historico de Chamados
        /// </summary>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <param name="IdDiretoria">Id da Diretoria</param>
        /// <param name="IdRegional">Id da Regional</param>
        /// <param name="IdFilial">Id da Filial</param>
        /// <param name="IdPromotor">Id do Promotor</param>
        /// <param name="DataInicio">Data Inicio</param>
        /// <param name="DataTermino">Data Termino</param>
        /// <returns>Listagem do Relatório</returns>
        public DataSet SelectRelatorioHistoricoChamadas(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Filters work as in SelectRelatorioSaidaProdutos: a null array leaves the filter
            // unset and the procedure default applies.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dtRelatorio = ExecuteDataTable("SelectRelatorioHistoricoChamadas", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dtRelatorio } };
            return ds;
        }

        /// <summary>
        /// Responsável por trazer o relatório de Visitas
        /// </summary>
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <param name="IdFilial">Id da Filial</param>
        /// <param name="IdPromotor">Id do Promotor</param>
        /// <param name="DataInicio">Data Inicio</param>
        /// <param name="DataTermino">Data Termino</param>
        /// <returns>Listagem do Relatório</returns>
        public DataSet SelectRelatorioVisitas(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            // IdCargo is added first, but each parameter is matched by its name, not its position
            // in the list.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The procedure is named SelectRelatorioVisita, in the singular, unlike the method
            // name.
            DataTable dtRelatorio = ExecuteDataTable("SelectRelatorioVisita", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dtRelatorio } };
            return ds;
        }

        /// <summary>
        /// Responsável por trazer o Relatório de Meta Indicadores
        /// </summary>
        public List<RelatorioMetaIndicadorDTO> SelectRelatorioMetaIndicador(int IdUsuario, int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            // These are flat rows, one per category value, each carrying its indicator type.
            // PreencherDTO turns them into one parent per type.
            var lista = ZenraVel.Funcoes.Geral.ToList<RelatorioMetaIndicadorDTO>(ExecuteDataTable("SelectMetaIndicador", ListaParametros));

            // The grouped list is returned, not the flat rows.
            return PreencherDTO(lista);
        }

        /// <summary>
        /// Responsável por criar um DTO filho por tipo de Indicador
        /// </summary>
        /// <param name="relatorioMetaIndicador"></param>
        /// <returns>Lista de MetaIndicador</returns>
        public List<RelatorioMetaIndicadorDTO> PreencherDTO(List<RelatorioMetaIndicadorDTO> relatorioMetaIndicador)
        {
            // An empty input gives an empty list. Each type is scanned over the whole input, so
            // the work grows with types times rows.
            var lista = new List<RelatorioMetaIndicadorDTO>();
            // Distinct compares the anonymous type by the value of both fields. Groups come out in
            // the order each pair first appears. For example, rows with types (1,"A"), (2,"B"),
            // (1,"A") give two groups: 1 then 2.
            foreach (var item in relatorioMetaIndicador.Select(s => new { s.TipoIndicador, s.IdTipoIndicador }).Distinct())
            {
                var dto = new RelatorioMetaIndicadorDTO();
                var lista2 = new List<RelatorioMetaIndicadorValoresDTO>();

                dto.IdTipoIndicador = item.IdTipoIndicador;
                dto.TipoIndicador = item.TipoIndicador;
                // Child rows are selected by IdTipoIndicador only. If one id appears with two
                // different TipoIndicador texts, both groups it forms hold every row of that id.
                // OrderBy is stable, so rows with equal Ordem keep their source order.
                foreach (var item2 in relatorioMetaIndicador.Where(p => p.IdTipoIndicador == item.IdTipoIndicador).OrderBy(o => o.Ordem))
                {
                    var dto2 = new RelatorioMetaIndicadorValoresDTO();

                    dto2.Categoria = item2.Categoria;
                    dto2.Meta = item2.Meta;
                    dto2.Real = item2.Real;
                    dto2.Gap = item2.Gap;
                    dto2.Prioridade = item2.Prioridade;
                    dto2.IdTipoIndicador = item2.IdTipoIndicador;
                    // The type id and name are copied to each child as well, so a value row still
                    // identifies its indicator when used on its own.
                    dto2.TipoIndicador = item2.TipoIndicador;
                    lista2.Add(dto2);
                }
                // ToList stores a new list, separate from lista2.
                dto.ListaRelatorioMetaIndicadorValores = lista2.ToList();
                lista.Add(dto);
            }

            return lista;
        }

        /// <summary>
        /// Responsável por trazer o Relatório de Meta Indicadores
        /// </summary>
        public List<RelatorioMetaIndicadorDTO> SelectRelatorioMetaIndicadorSintetico(int IdUsuario, int IdAvaliacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            // This uses the same flat row shape as SelectRelatorioMetaIndicador but is filtered by
            // IdAvaliacao instead of IdCliente.
            var lista = ZenraVel.Funcoes.Geral.ToList<RelatorioMetaIndicadorDTO>(ExecuteDataTable("SelectMetaIndicadorSintetico", ListaParametros));

            return PreencherSintetivoDTO(lista);
        }

        /// <summary>
        /// Responsável por criar um DTO filho por tipo de Indicador
        /// </summary>
        /// <param name="relatorioMetaIndicadorSintetico"></param>
        /// <returns>Lista de MetaIndicador</returns>
        public List<RelatorioMetaIndicadorDTO> PreencherSintetivoDTO(List<RelatorioMetaIndicadorDTO> relatorioMetaIndicadorSintetico)
        {
            var lista = new List<RelatorioMetaIndicadorDTO>();
            // The grouping is identical to PreencherDTO: distinct (type, id) pairs in
            // first-appearance order, with children matched by id and sorted by Ordem.
            foreach (var item in relatorioMetaIndicadorSintetico.Select(s => new { s.TipoIndicador, s.IdTipoIndicador }).Distinct())
            {
                var dto = new RelatorioMetaIndicadorDTO();
                var lista2 = new List<RelatorioMetaIndicadorValoresDTO>();

                dto.IdTipoIndicador = item.IdTipoIndicador;
                dto.TipoIndicador = item.TipoIndicador;
                // Here too the children are matched by IdTipoIndicador alone, so the note in
                // PreencherDTO about one id with two names applies.
                foreach (var item2 in relatorioMetaIndicadorSintetico.Where(p => p.IdTipoIndicador == item.IdTipoIndicador).OrderBy(o => o.Ordem))
                {
                    var dto2 = new RelatorioMetaIndicadorValoresDTO();

                    dto2.Categoria = item2.Categoria;
                    dto2.Meta = item2.Meta;
                    dto2.Real = item2.Real;
                    dto2.Gap = item2.Gap;
                    dto2.Prioridade = item2.Prioridade;
                    dto2.IdTipoIndicador = item2.IdTipoIndicador;
                    dto2.TipoIndicador = item2.TipoIndicador;
                    lista2.Add(dto2);
                }
                dto.ListaRelatorioMetaIndicadorValores = lista2.ToList();
                lista.Add(dto);
            }

            return lista;
        }

        /// <summary>
        /// Responsável por trazer o Relatório de Calculo da Meta
        /// </summary>
        public List<RelatorioCalculoMetaDTO> SelectCalculoMeta(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // These are flat calculation rows. IdUsuario is passed on because the grouping step
            // needs it again.
            var lista = ZenraVel.Funcoes.Geral.ToList<RelatorioCalculoMetaDTO>(ExecuteDataTable("SelectCalculoMeta", ListaParametros));

            return PreencherCalculoMetaDTO(lista, IdUsuario);
        }

        /// <summary>
        /// Responsável por criar um DTO filho por tipo de Indicador
        /// </summary>
        /// <param name="relatorioCalculoMeta"></param>
        /// <returns>Lista de Calculo da Meta</returns>
        public List<RelatorioCalculoMetaDTO> PreencherCalculoMetaDTO(List<RelatorioCalculoMetaDTO> relatorioCalculoMeta, int IdUsuario)
        {
            var lista = new List<RelatorioCalculoMetaDTO>();
            // Groups are distinct (TipoIndicador, IdTipoIndicador) pairs, kept in the order they
            // first appear in the result.
            foreach (var item in relatorioCalculoMeta.Select(s => new { s.TipoIndicador, s.IdTipoIndicador }).Distinct())
            {
                var dto = new RelatorioCalculoMetaDTO();
                var lista2 = new List<RelatorioCalculoMetaDetalheDTO>();

                dto.IdTipoIndicador = item.IdTipoIndicador;
                dto.TipoIndicador = item.TipoIndicador;
                // Children are matched by IdTipoIndicador and ordered by Ordem. Ties keep the
                // procedure's row order.
                foreach (var item2 in relatorioCalculoMeta.Where(p => p.IdTipoIndicador == item.IdTipoIndicador).OrderBy(o => o.Ordem))
                {
                    var dto2 = new RelatorioCalculoMetaDetalheDTO();

                    dto2.Categoria = item2.Categoria;
                    dto2.Meta = item2.Meta;
                    dto2.Real = item2.Real;
                    // CalculoMeta takes the place of the Gap value copied by the indicator
                    // reports.
                    dto2.CalculoMeta = item2.CalculoMeta;
                    dto2.Prioridade = item2.Prioridade;
                    dto2.IdTipoIndicador = item2.IdTipoIndicador;
                    dto2.TipoIndicador = item2.TipoIndicador;
                    lista2.Add(dto2);
                }
                dto.ListaRelatorioCalculoMetaDetalhe = lista2.ToList();
                // This runs once per indicator group, so a report with N types makes N extra
                // procedure calls for the same user.
                dto.ListaCalculoMetaSintetico = SelectCalculoMetaSintetico(IdUsuario);
                lista.Add(dto);
            }

            return lista;
        }

        /// <summary>
        /// Responsável por trazer o relatório da Performance Usuario Empresa
        /// </summary>
        /// <param name="IdUsuario">Id do Usuario</param>
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <param name="DataReferencia">Data Referencia</param>
        /// <returns>Relatorio da Performance Usuario Empresa</returns>
        public List<RelatorioDetalhePesquisaDTO> SelectPerformanceUsuarioEmpresa(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            // iniciar a lista de parametros
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // DataReferencia is a single reference date, not a range. The procedure decides which
            // period it falls in.
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));
            // The rows are mapped to RelatorioDetalhePesquisaDTO and then passed to
            // PreencherPesquisaDTO for shaping.
            var lista = ZenraVel.Funcoes.Geral.ToList<RelatorioDetalhePesquisaDTO>(ExecuteDataTable("SelectPerformanceUsuarioEmpresa", ListaParametros));

            return PreencherPesquisaDTO(lista);
        }
    }
}
