/*
 * Reads report data from the database through named procedures and maps the returned tables into
 * DTO lists. Each public method replaces the inherited ListaParametros with a new list, adds its
 * arguments as SqlParameters, passes that list with a procedure name to ExecuteDataTable, and
 * turns the table into typed objects with Geral.ToList. Array filters are flattened into one
 * string parameter by the Geral conversion helpers, and a null array becomes a null parameter
 * value instead. Only SelectIndicadoresHome does work after the query: it folds flat rows into one
 * header per indicator type, each with an optional detail list.
 */
using QualeMex.Global;
using QualeMex.Relatorios;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Returns one IndicadoresHomeDTO per distinct TipoIndicador, each with an optional detail
        /// list built from the same rows. Example: rows (A, Total 10, Tipo "X", Quantidade 3), (A,
        /// 10, "Y", 4) and (B, 5, "", 0) give A with Total 10 and details X:3 and Y:4, and B with
        /// Total 5 and ListaIndicadorHomeDetalhe never assigned.
        /// </summary>
        public List<IndicadoresHomeDTO> SelectIndicadoresHome(int IdEmpresa, int IdUsuario, int[] IdCliente)
        {
            // This initial empty list is replaced by the LINQ result further down, so an empty
            // result comes from the query, not from this line.
            var lista = new List<IndicadoresHomeDTO>();

            // A new list is created for every call so that parameters added by an earlier call on
            // this repository are not sent again.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Converting the array is skipped when it is null, so the procedure receives a null
            // value instead of a converted string.
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente != null) ? Geral.ConvertIntArrayToString(IdCliente) : null));
            // Each row maps to a single IndicadoresHomeDTO that carries both the header fields
            // (TipoIndicador, Total) and the detail fields (Tipo, Quantidade, ClasseCor); the code
            // below splits them apart.
            var listDetalhe = Geral.ToList<IndicadoresHomeDTO>(ExecuteDataTable("SelectIndicadoresHome", ListaParametros));

            // Copies only the header fields into new objects and keeps the first row of each
            // TipoIndicador group, so Total is read from the first row of that type and any
            // different Total on later rows is ignored. LINQ to Objects GroupBy keeps groups in
            // the order each key first appears, so the headers follow the procedure's row order.
            lista = listDetalhe.Select(s => new IndicadoresHomeDTO
            {
                Total = s.Total,
                TipoIndicador = s.TipoIndicador,
            })
            .GroupBy(g => g.TipoIndicador)
            .Select(s => s.First()).ToList();

            // The loop changes the header objects in lista in place; nothing is added to or
            // removed from the list.
            foreach (var detalhe in lista)
            {
                // Details are attached only if at least one row of this type has a Tipo other than
                // the empty string. A null Tipo also passes, since null is not equal to "". A type
                // whose rows all have Tipo "" keeps no detail list.
                if (listDetalhe.Where(w => w.TipoIndicador == detalhe.TipoIndicador && w.Tipo != "").Count() > 0)
                {
                    // Uses every row of the type, including any with Tipo "", then keeps the first
                    // row per Tipo. Duplicate Tipo values collapse to one entry, and a row with an
                    // empty Tipo still becomes its own detail entry when it sits next to a
                    // non-empty one.
                    detalhe.ListaIndicadorHomeDetalhe = listDetalhe.Where(w => w.TipoIndicador == detalhe.TipoIndicador)
                        .Select(s => new IndicadorHomeDetalheDTO
                        {
                            Quantidade = s.Quantidade,
                            Tipo = s.Tipo,
                            ClasseCor = s.ClasseCor
                        })
                        .GroupBy(g => g.Tipo)
                        .Select(s => s.First()).ToList();
                }
            }
            // The list is empty when the procedure returns no rows.
            return lista;
        }

        /// <summary>
        /// Maps each row straight into RelatorioAvaliacaoImagemDTO without reshaping. The integer
        /// filters go through unchanged, and caminhoImagem is sent as a parameter rather than
        /// joined to anything in C#.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectAvaliacaoImagem(int IdTipoAvaliacaoImagem, int IdTipoFormulario, int[] IdAvaliacao, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdTipoAvaliacaoImagem", IdTipoAvaliacaoImagem));
            ListaParametros.Add(new SqlParameter("@IdTipoFormulario", IdTipoFormulario));
            // Several evaluation ids travel as one string built by Geral.ConvertIntArrayToString;
            // a null array gives a null value.
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", (IdAvaliacao != null) ? Geral.ConvertIntArrayToString(IdAvaliacao) : null));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectAvaliacaoImagem", ListaParametros));
        }

        /// <summary>
        /// Returns the same DTO type as SelectAvaliacaoImagem, but selects rows by a single GUID
        /// string, which is passed through without conversion or checks.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectAvaliacaoImagemGUID(string GUID, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@GUID", GUID));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectAvaliacaoImagemGUID", ListaParametros));
        }

        /// <summary>
        /// Unlike SelectAvaliacaoImagem, this takes a single IdAvaliacao as a plain int parameter
        /// rather than a converted array.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectAvaliacaoGaleriaImagem(int IdAvaliacao, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectAvaliacaoGaleriaImagem", ListaParametros));
        }

        /// <summary>
        /// Gallery query over a date range, scoped by company and user and narrowed by eleven
        /// optional id filters. Each filter that is null is sent as a null value, and each non-null
        /// one as a single converted string.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensPeriodo(DateTime DataInicio, DateTime DataTermino, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // The dates go through as DateTime values without adjustment, so whether the range
            // includes its end points depends on the procedure.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Every hierarchy, channel and client filter below follows the same null-or-converted
            // pattern, so a new filter should be added the same way.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria != null) ? Geral.ConvertIntArrayToString(IdDiretoria) : null));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional != null) ? Geral.ConvertIntArrayToString(IdRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null) ? Geral.ConvertIntArrayToString(IdFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor != null) ? Geral.ConvertIntArrayToString(IdDiretor) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional != null) ? Geral.ConvertIntArrayToString(IdGerenteRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial != null) ? Geral.ConvertIntArrayToString(IdGerenteFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor != null) ? Geral.ConvertIntArrayToString(IdSupervisor) : null));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null) ? Geral.ConvertIntArrayToString(IdPromotor) : null));
            ListaParametros.Add(new SqlParameter("@IdBandeira", (IdBandeira != null) ? Geral.ConvertIntArrayToString(IdBandeira) : null));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede != null) ? Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente != null) ? Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectGaleriaImagensPeriodo", ListaParametros));
        }

        /// <summary>
        /// The signature lists IdUsuario before IdEmpresa, the reverse of
        /// SelectGaleriaImagensPeriodo; both are int, so swapping them at a call site still
        /// compiles.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensGUID(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, string[] GUID, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            // The GUID array goes through Geral.ConvertStringArrayToString rather than the integer
            // helper used for the other filters; a null array gives a null value.
            ListaParametros.Add(new SqlParameter("@GUID", (GUID != null) ? Geral.ConvertStringArrayToString(GUID) : null));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria != null) ? Geral.ConvertIntArrayToString(IdDiretoria) : null));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional != null) ? Geral.ConvertIntArrayToString(IdRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null) ? Geral.ConvertIntArrayToString(IdFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor != null) ? Geral.ConvertIntArrayToString(IdDiretor) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional != null) ? Geral.ConvertIntArrayToString(IdGerenteRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial != null) ? Geral.ConvertIntArrayToString(IdGerenteFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor != null) ? Geral.ConvertIntArrayToString(IdSupervisor) : null));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null) ? Geral.ConvertIntArrayToString(IdPromotor) : null));
            ListaParametros.Add(new SqlParameter("@IdBandeira", (IdBandeira != null) ? Geral.ConvertIntArrayToString(IdBandeira) : null));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede != null) ? Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente != null) ? Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectGaleriaImagensGUID", ListaParametros));
        }

        /// <summary>
        /// Extends the period gallery with an IdCargo filter, an IdTipoIndicador value and a second
        /// path, caminhoImagemFuncionalidade. IdTipoIndicador is a plain int and is always sent,
        /// unlike the nullable array filters.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensPeriodoGeral(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem, string caminhoImagemFuncionalidade)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria != null) ? Geral.ConvertIntArrayToString(IdDiretoria) : null));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional != null) ? Geral.ConvertIntArrayToString(IdRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null) ? Geral.ConvertIntArrayToString(IdFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor != null) ? Geral.ConvertIntArrayToString(IdDiretor) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional != null) ? Geral.ConvertIntArrayToString(IdGerenteRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial != null) ? Geral.ConvertIntArrayToString(IdGerenteFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor != null) ? Geral.ConvertIntArrayToString(IdSupervisor) : null));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null) ? Geral.ConvertIntArrayToString(IdPromotor) : null));
            // IdCargo sits between the promotor and bandeira filters here; the parameter order in
            // the list only needs to match the names, not the signature.
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo != null) ? Geral.ConvertIntArrayToString(IdCargo) : null));
            ListaParametros.Add(new SqlParameter("@IdBandeira", (IdBandeira != null) ? Geral.ConvertIntArrayToString(IdBandeira) : null));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede != null) ? Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente != null) ? Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            // Both path strings are passed through without change, in the same way as
            // caminhoImagem.
            ListaParametros.Add(new SqlParameter("@CaminhoImagemFuncionalidade", caminhoImagemFuncionalidade));
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectGaleriaImagensPeriodoGeral", ListaParametros));
        }

        /// <summary>
        /// Builds the same parameter list as SelectGaleriaImagensPeriodoGeral and calls the same
        /// procedure name, so for equal arguments it returns the same rows.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensPeriodoGeralFacilities(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem, string caminhoImagemFuncionalidade)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria != null) ? Geral.ConvertIntArrayToString(IdDiretoria) : null));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional != null) ? Geral.ConvertIntArrayToString(IdRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null) ? Geral.ConvertIntArrayToString(IdFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor != null) ? Geral.ConvertIntArrayToString(IdDiretor) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional != null) ? Geral.ConvertIntArrayToString(IdGerenteRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial != null) ? Geral.ConvertIntArrayToString(IdGerenteFilial) : null));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor != null) ? Geral.ConvertIntArrayToString(IdSupervisor) : null));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null) ? Geral.ConvertIntArrayToString(IdPromotor) : null));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo != null) ? Geral.ConvertIntArrayToString(IdCargo) : null));
            ListaParametros.Add(new SqlParameter("@IdBandeira", (IdBandeira != null) ? Geral.ConvertIntArrayToString(IdBandeira) : null));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede != null) ? Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente != null) ? Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemFuncionalidade", caminhoImagemFuncionalidade));
            // The procedure name here is SelectGaleriaImagensPeriodoGeral, the same one the
            // general method calls.
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectGaleriaImagensPeriodoGeral", ListaParametros));
        }

        /// <summary>
        /// Schedule gallery that maps rows to RelatorioCronogramaImagemDTO. It takes only client,
        /// cargo and user-list filters and a single caminhoImagemFuncionalidade path. The signature
        /// again puts IdUsuario before IdEmpresa.
        /// </summary>
        public List<RelatorioCronogramaImagemDTO> SelectGaleriaImagensCronograma(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdTipoIndicador, string caminhoImagemFuncionalidade)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // IdTipoIndicador is added before the array filters; the order does not change which
            // names the procedure receives.
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente != null) ? Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo != null) ? Geral.ConvertIntArrayToString(IdCargo) : null));
            // IdUsuarios is an array filter sent as a converted string, separate from the int
            // IdUsuario above; the two differ by one letter and are easy to mix up.
            ListaParametros.Add(new SqlParameter("@IdUsuarios", (IdUsuarios != null) ? Geral.ConvertIntArrayToString(IdUsuarios) : null));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemFuncionalidade", caminhoImagemFuncionalidade));
            // Result rows come back in the order the procedure returns them; no grouping or
            // sorting is done in C#.
            return Geral.ToList<RelatorioCronogramaImagemDTO>(ExecuteDataTable("SelectGaleriaImagensCronograma", ListaParametros));
        }

    }
}
