/*
 * Fetches DocumentoAssinaturaSports data by running named commands through the inherited
 * ExecuteDataTable and mapping the rows to DocumentoAssinaturaSportsDTO. One query returns a
 * per-student list filtered by company, responsible, document type and a date range. The other
 * returns a single record by id.
 */
using Newtonsoft.Json.Linq;
using SydeRo;
using QualeMex.DocumentoAssinaturas;
using QualeMex.Global;
using WellaNix.DocumentoAssinaturas;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
namespace BelreVik.DocumentoAssinaturas
{
    public class DocumentoAssinaturaSportsRepositorio : BaseRepositorio<DocumentoAssinaturaSports>
    {
        public List<global::QualeMex.DocumentoAssinaturas.DocumentoAssinaturaSportsDTO> SelectDocumentoAssinaturaPorAluno(int IdEmpresa, int IdResponsavel, int IdTipoDocumentoAssinatura, int IdAluno, DateTime DataInicio, DateTime DataTermino, string caminho)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdResponsavel", IdResponsavel));
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            ListaParametros.Add(new SqlParameter("@IdTipoDocumentoAssinatura", IdTipoDocumentoAssinatura));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // A null caminho becomes an empty string. DataInicio and DataTermino are sent as
            // given, so how the range is applied is left to the command.
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminho == null ? "" : caminho));
            return ((DataTable)ExecuteDataTable("SelectDocumentoAssinaturaPorAluno", ListaParametros)).ToList<QualeMex.DocumentoAssinaturas.DocumentoAssinaturaSportsDTO>();
        }
        public QualeMex.DocumentoAssinaturas.DocumentoAssinaturaSportsDTO SelectDocumentoAssinaturaSportsPorId(int Id, string caminho)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // Unlike the list method, a null caminho is passed unchanged.
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminho));
            // Only the first mapped row is returned, or null when no rows come back.
            return ((DataTable)ExecuteDataTable("SelectDocumentoAssinaturaSportsPorId", ListaParametros)).ToList<QualeMex.DocumentoAssinaturas.DocumentoAssinaturaSportsDTO>().FirstOrDefault();
        }
    }
}
