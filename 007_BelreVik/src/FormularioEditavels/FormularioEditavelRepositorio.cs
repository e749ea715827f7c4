/*
 * Reads and creates editable-form data by running named database commands through the inherited
 * ExecuteDataTable and ExecuteNonQuery. Each method first replaces the shared ListaParametros
 * field with a new list, so parameters from an earlier call on the same instance are not carried
 * over. Results come back in three forms: a one-table DataSet, lists mapped straight from rows, or
 * a single form DTO built from flat rows.
 */
using BelreVik.Base;
using WellaNix.Formularios;
using System;
using System.Data;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using QualeMex.Relatorios;
using System.Linq;
using QualeMex.FormularioEditavel;
using QualeMex.Clientes;
namespace BelreVik.FormularioEditavels
{
    public class FormularioEditavelRepositorio : BaseRepositorio<FormularioEditavel>
    {

        public DataSet SelectRetornoFormularioEditavelCadastro(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, int[] IdStatus, int[] IdFormulario,  DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // A null or empty id array is sent as a null value, so the command gets no list for
            // that filter. Otherwise Geral.ConvertIntArrayToString turns the array into one string
            // value.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario)));    
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null || IdCliente.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdCliente)));    
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdStatus", IdStatus == null || IdStatus.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdStatus)));    
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFormulario", IdFormulario == null || IdFormulario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFormulario)));    

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // The single result table is wrapped in a new DataSet named "table", so callers
            // receive a DataSet rather than a bare DataTable.
            var table = ExecuteDataTable("SelectRetornoFormularioEditavelCadastro", ListaParametros);

            var tablesDataSet = new DataSet("table");
            tablesDataSet.Tables.Add(table);

            return tablesDataSet;

        }

        public List<RetornoFormularioEditavelDTO> SelectRetornoFormularioEditavelPorId(int IdFormularioEditavel, bool Interno)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFormularioEditavel", IdFormularioEditavel));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Interno", Interno));

            // Each row returned by the command is mapped to one RetornoFormularioEditavelDTO.
            return ExecuteDataTable("SelectRetornoFormularioEditavelPorId", ListaParametros).ToList<RetornoFormularioEditavelDTO>();
        }

        public FormularioEditavelDTO SelectFormularioEditavelPorId(int IdFormularioEditavel)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFormularioEditavel", IdFormularioEditavel));

            // The form's header fields repeat on every row, and each row carries at most one
            // email, in IdFormularioEditavelEmail, Email and DescricaoEmail.
            var lista = ExecuteDataTable("SelectFormularioEditavelPorId", ListaParametros).ToList<FormularioEditavelDTO>();

            // Only the header fields are copied, and the first row of the first Id group supplies
            // them. If no rows come back, the result is null.
            var form = lista.Select(s => new FormularioEditavelDTO()
            {
                Id = s.Id,
                Nome = s.Nome,
                Descricao = s.Descricao,
                IdEmpresa = s.IdEmpresa,
                StatusProcesso = s.StatusProcesso,
                IdCliente = s.IdCliente,
                IdExecutor = s.IdExecutor,
                Avaliador = s.Avaliador,
                Executor = s.Executor,
                Cliente = s.Cliente,
            }).GroupBy(g => g.Id).Select(s => s.First()).FirstOrDefault();

            // With no rows form is null and there is no form to return.
            if (form == null)
                return null;
            form.ListaFormularioEditavelEmail = new List<FormularioEditavelEmailDTO>();

            // Convert.ToInt32 turns a null email id into 0, and the Where then drops those rows.
            // For example, rows with email ids 10, 11 and null give a list holding 10 and 11. A
            // form with no emails gets an empty list.
            form.ListaFormularioEditavelEmail = lista.Select(s => new FormularioEditavelEmailDTO()
            {
                Id = Convert.ToInt32(s.IdFormularioEditavelEmail),
                Email = s.Email,
                Descricao = s.DescricaoEmail
            }).Where(w => w.Id != 0).ToList();



            return form;
        }

        public void InsertNovoFormularioEditavel(int IdAvaliacao)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAvaliacao", IdAvaliacao));

            // The command only takes the evaluation id, and nothing is returned to the caller.
            ExecuteNonQuery("InsertFormularioEditavel", ListaParametros);
        }
        public List<ClienteEmailDTO> SelectClienteEmail(int IdCliente)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente));

            // Each row returned for the client is mapped to one ClienteEmailDTO.
            return ExecuteDataTable("SelectClienteEmail", ListaParametros).ToList<ClienteEmailDTO>();
        }


    }
}
