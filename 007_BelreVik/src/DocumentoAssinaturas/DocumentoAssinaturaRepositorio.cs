/*
 * Queries signed-document data by running named commands through the inherited ExecuteDataTable.
 * Each query method first replaces the shared ListaParametros list, so no call reuses another's
 * parameters. The list and single-record queries map rows to DTOs with ToList. The two search
 * queries instead return the raw table wrapped in a DataSet. AtivarDesativar bypasses the commands
 * and flips a record's Ativo flag through Entity Framework.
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
    public class DocumentoAssinaturaRepositorio : BaseRepositorio<DocumentoAssinatura>
    {
        public List<global::QualeMex.DocumentoAssinaturas.DocumentoAssinaturaDTO> SelectDocumentoAssinaturaPorUsuario(int IdEmpresa, int IdUsuario, int IdTipoDocumentoAssinatura, string caminho)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoDocumentoAssinatura", IdTipoDocumentoAssinatura));
            // A null caminho is sent as an empty string, so @CaminhoArquivo always carries a
            // string value.
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminho == null ? "" : caminho));
            return ((DataTable)ExecuteDataTable("SelectDocumentoAssinaturaPorUsuario", ListaParametros)).ToList<QualeMex.DocumentoAssinaturas.DocumentoAssinaturaDTO>();
        }
        public QualeMex.DocumentoAssinaturas.DocumentoAssinaturaDTO SelectDocumentoAssinaturaPorId(int Id, string caminho)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // Unlike SelectDocumentoAssinaturaPorUsuario, caminho is passed as given and null is
            // not replaced.
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminho));
            // Only the first mapped row is returned, or null when the command returns no rows.
            return ((DataTable)ExecuteDataTable("SelectDocumentoAssinaturaPorId", ListaParametros)).ToList<QualeMex.DocumentoAssinaturas.DocumentoAssinaturaDTO>().FirstOrDefault();
        }
        public List<MesesAnoDTO> SelectMesesAno()
        {
            // An empty list is still assigned, so the command runs with no parameters.
            ListaParametros = new List<SqlParameter>();
            return ((DataTable)ExecuteDataTable("SelectMesesAno", ListaParametros)).ToList<MesesAnoDTO>();
        }
        public DataSet SelectDocumentoAssinatura(int IdEmpresa, int IdUsuario, Boolean Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            // The rows are not mapped to DTOs. The table is added to a new DataSet named "table",
            // which is returned.
            System.Data.DataTable table = ExecuteDataTable("SelectDocumentoAssinatura", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(table);
            return ds;
        }
        /// <summary>
        /// Takes the same parameters as SelectDocumentoAssinatura and wraps the result the same
        /// way, but runs SelectDocumentoAssinaturaExtrair.
        /// </summary>
        public DataSet SelectDocumentoAssinaturaExtrair(int IdEmpresa, int IdUsuario, Boolean Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            System.Data.DataTable table = ExecuteDataTable("SelectDocumentoAssinaturaExtrair", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(table);
            return ds;
        }
        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                DocumentoAssinatura entidade = contexto.DocumentoAssinaturas.Where(f => f.Id == Id).FirstOrDefault();
                // The flag is flipped, so a second call restores it while DataAtualizacao moves to
                // the later time.
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = (DateTime?)DateTime.Now;
                contexto.SaveChanges();
            }
        }
    }
}
