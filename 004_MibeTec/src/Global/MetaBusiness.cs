/*
 * Business layer for goals (Meta): it reads them for the portal, edits or deactivates single
 * goals, and imports a spreadsheet of goals in bulk. Each public method wraps its work in
 * try/catch and returns a Retorno. On an exception it logs through ErroBusiness with the caller's
 * user id and returns Sucesso false with a fixed message instead of throwing. Queries and the
 * final import step go through MetaRepositorio, while single-goal edits use a short-lived Context
 * directly. InsertCargaMeta runs a fixed sequence: clear the company's MetaCarga staging rows,
 * copy the sheet into them, delete the uploaded file, then hand over to the repository.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Data;
using OleDbExcel;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace MibeTec.Global
{
    public class MetaBusiness:BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Created once per instance and shared by every method; single-record edits bypass it and
        /// open their own Context.
        /// </summary>
        private readonly MetaRepositorio _metaRepositorio;

        public MetaBusiness()
        {
            _metaRepositorio = new MetaRepositorio();
        }

        /// <summary>
        /// All filters go straight to the repository. IdUsuario is used only to attribute a logged
        /// error, so null is accepted and the query does not depend on it.
        /// </summary>
        public Retorno<DataSet> SelectMetaPortal(int IdEmpresa, int? IdUsuario,int[] IdDiretoria, int[] IdRegional, int[] IdFilial,int[] IdDiretor,int[] IdGerenteRegional,int[] IdGerenteFilial,int[] IdSupervisor,int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _metaRepositorio.SelectMetaPortal(IdEmpresa, IdDiretoria, IdRegional, IdFilial,IdDiretor, IdGerenteRegional, IdGerenteFilial,IdSupervisor,IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar metas!";
            }
            return retorno;
        }

        public Retorno<MetaDTO> SelectMetaPortalPorId(int IdUsuario,int IdMeta)
        {
            var retorno = new Retorno<MetaDTO>();
            try
            {
                using (var context = new Context())
                {
                    // Usuario and TipoMeta are loaded eagerly so the mapping below can read them
                    // before the context is disposed; an unknown IdMeta gives null from
                    // FirstOrDefault.
                    var data = context.Metas.Include("Usuario").Include("TipoMeta").FirstOrDefault(x => x.Id == IdMeta);
                    retorno.Data = Mapper.DynamicMap<MetaDTO>(data);
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar metas!";
            }
            return retorno;
        }

        /// <summary>
        /// The flags choose one of three paths. desativar marks the existing row inactive, a
        /// non-zero meta.Id updates only ValorMeta and the update stamp, and Id 0 inserts a new row
        /// through the repository. IdEmpresa is not read. If no row matches meta.Id on the first
        /// two paths, setting a property on the null result throws, and the catch returns the
        /// failure message.
        /// </summary>
        public Retorno InsertUpdateMeta(int IdEmpresa, int? IdUsuario, MetaDTO meta, bool desativar)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    if (desativar)
                    {
                        var data = context.Metas.FirstOrDefault(f => f.Id == meta.Id);
                        data.Ativo = false;
                        data.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                    }
                    else
                    {
                        if (meta.Id != 0)
                        {
                            var data = context.Metas.FirstOrDefault(f => f.Id == meta.Id);
                            data.ValorMeta = meta.ValorMeta;
                            data.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                            context.SaveChanges();
                        }
                        else
                        {
                            // Only this path fills Data; the deactivate and update paths leave it
                            // unset.
                            retorno.Data = _metaRepositorio.Save(InsertEntidade(meta));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar metas!";
            }
            return retorno;
        }

        /// <summary>
        /// arquivo is the path of an uploaded workbook, read from its Sheet1 tab. conStr is used
        /// for the database side, and conStrExcel is not read. The file is deleted whether the
        /// import succeeds or fails.
        /// </summary>
        public Retorno InsertCargaMeta(int IdEmpresa, int? IdUsuario, string arquivo, string extensao, DateTime Datareferencia,int IdTipoMeta, string conStrExcel, string conStr)
        {
            var retorno = new Retorno();
            var conn_arquivo = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + arquivo + ";Extended Properties=Excel 12.0;Persist Security Info=False");
            try
            {
                //limpar tabela Meta carga
                string delCRON = "delete from MetaCarga Where IdEmpresa=@IdEmpresa";
                // Staging rows of this company are removed first so the repository step sees only
                // this upload. The delete runs on its own connection before anything else, so a
                // later failure leaves the company's staging empty.
                var sqlConnection = new SqlConnection(conStr);
                var cmdDeleteResult = new SqlCommand(delCRON, sqlConnection);
                cmdDeleteResult.Parameters.AddWithValue("@IdEmpresa", IdEmpresa);
                sqlConnection.Open();
                cmdDeleteResult.ExecuteNonQuery();
                sqlConnection.Close();
                OleDbCommand myCommand = new OleDbCommand("SELECT * from [Sheet1$]", conn_arquivo);
                conn_arquivo.Open();
                OleDbDataReader reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                DataTable schemaTable = reader.GetSchemaTable();
                DataTable dt = new DataTable();

                // Builds one DataTable column per sheet column from the reader's schema, keeping
                // the header names so the bulk-copy mappings can find Codigo and ValorMeta by
                // name.
                foreach (DataRow row in schemaTable.Rows)
                {
                    if (!dt.Columns.Contains(row["ColumnName"].ToString()))
                    {
                        DataColumn column = new DataColumn();
                        column.ColumnName = row["ColumnName"].ToString();
                        column.Unique = Convert.ToBoolean(row["IsUnique"]);
                        column.AllowDBNull = Convert.ToBoolean(row["AllowDBNull"]);
                        column.ReadOnly = Convert.ToBoolean(row["IsReadOnly"]);
                        dt.Columns.Add(column);
                    }
                }

                while (reader.Read())
                {
                    DataRow dr = dt.NewRow();
                    // Copies each row by position, so column i of the table receives field i of
                    // the sheet.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dr[i] = reader.GetValue(i);
                    }
                    dt.Rows.Add(dr);
                }

                //criar uma coluna antes de salvar os dados
                DataColumn TipoMeta = new DataColumn();
                TipoMeta.DataType = Type.GetType("System.Int32");
                TipoMeta.ColumnName = "IdTipoMeta";
                // Adding a column with a DefaultValue to a table that already holds rows fills
                // every existing row with that value. For example, a 3-row sheet with Codigo and
                // ValorMeta ends with 6 columns, and each row carries this IdTipoMeta, the company
                // id, a null IdFormulario and the given reference date.
                TipoMeta.DefaultValue = IdTipoMeta;
                dt.Columns.Add(TipoMeta);

                DataColumn IdEmpresas = new DataColumn();
                IdEmpresas.DataType = Type.GetType("System.Int32");
                IdEmpresas.ColumnName = "IdEmpresa";
                IdEmpresas.DefaultValue = IdEmpresa;
                dt.Columns.Add(IdEmpresas);

                // A sheet that supplies its own IdFormulario column keeps its values; otherwise
                // the column is added empty so the fixed mapping below always resolves.
                if (!dt.Columns.Contains("IdFormulario")) {
                    DataColumn form = new DataColumn();
                    form.DataType = Type.GetType("System.Int32");
                    form.ColumnName = "IdFormulario";
                    form.DefaultValue = null;
                    dt.Columns.Add(form);
                }

                DataColumn datarefer = new DataColumn();
                datarefer.DataType = Type.GetType("System.DateTime");
                datarefer.ColumnName = "DataReferencia";
                datarefer.DefaultValue = Datareferencia;
                dt.Columns.Add(datarefer);

                // The mapping names six source columns, so a sheet without a Codigo or ValorMeta
                // header makes WriteToServer throw. Any other sheet columns are not copied.
                var bulkCopy = new SqlBulkCopy(conStr) {
                    ColumnMappings = {
                        {"Codigo", "Codigo"},
                        {"ValorMeta","ValorMeta"},
                        {"IdTipoMeta", "IdTipoMeta"},
                        { "IdFormulario","IdFormulario"},
                        {"DataReferencia","DataReferencia"},
                        {"IdEmpresa","IdEmpresa"}
                    },
                    DestinationTableName = "MetaCarga",
                };

                bulkCopy.WriteToServer(dt);
                conn_arquivo.Close();

                if (File.Exists(arquivo))
                {
                    File.Delete(arquivo);
                }

                // The repository's Retorno replaces the local one, so success, message and data
                // all come from this final step.
                retorno = _metaRepositorio.InsertCargaMeta(IdEmpresa);

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar metas!";
                // The close and delete are repeated here because an exception skips the ones
                // above.
                conn_arquivo.Close();

                if (File.Exists(arquivo))
                {
                    File.Delete(arquivo);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Maps the DTO to a new active entity for insertion and stamps DataInclusao with the
        /// current local time. Id is copied as given, which on the insert path is 0.
        /// </summary>
        private Meta InsertEntidade(MetaDTO meta)
        {
            var data = new Meta();

            data.Id = meta.Id;
            data.IdUsuario = meta.IdUsuario;
            data.ValorMeta = meta.ValorMeta;
            data.DataReferencia = meta.DataReferencia;
            data.IdTipoMeta = meta.IdTipoMeta;
            data.IdFormulario = meta.IdFormulario;
            data.IdEmpresa = meta.IdEmpresa;
            data.Ativo = true;
            data.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return data;
        }

    }
}
