/*
 * Reads attendance calls (Chamada) and their students through named database commands. Each method
 * first gives the inherited ListaParametros a fresh list and then calls ExecuteDataTable.
 * SelectChamadaApp rebuilds a nested ChamadaDTO from flat rows that carry both call columns and
 * student columns. The report methods wrap the returned table in a new DataSet and rename it, so
 * it can be looked up as Chamada or Alunos. Integer-array filters travel as one string built by
 * Geral.ConvertIntArrayToString, and null arrays stay null.
 */
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    public class ChamadaRepositorio : BaseRepositorio<Chamada>
    {

        /// <summary>
        /// When the command yields no rows, this returns the freshly built empty ChamadaDTO rather
        /// than null, so callers get a default object with no student list filled in.
        /// </summary>
        public ChamadaDTO SelectChamadaApp(string GUIDCheckFuncionalidade, int IdAgendaSports)
        {

            ChamadaDTO chamada = new ChamadaDTO();

            // A new list replaces any parameters left over from an earlier call on this instance.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@GUIDCheckFuncionalidade", GUIDCheckFuncionalidade));
            ListaParametros.Add(new SqlParameter("@IdAgendaSports", IdAgendaSports));

            // Each returned row holds both the call's header columns and one student entry, so the
            // header and the student list below are both projected from the same rows.
            var retorno = Geral.ToList<ChamadaAppDTO>(ExecuteDataTable("SelectChamadaApp", ListaParametros));

            if(retorno.Count() > 0)
			{
                // GroupBy keeps groups in order of first appearance, so taking the first element
                // of the first group yields the projection of the first row: rows with IdChamada
                // 5, 5, 7 give a header with Id 5.
                chamada = retorno.Select(s => new ChamadaDTO()
                {
                    Id = s.IdChamada,
                    IdCheckFuncionalidade = s.IdCheckFuncionalidade,
                    IdDiretoria = s.IdDiretoria,
                    IdRegional = s.IdRegional,
                    IdFilial = s.IdFilial,
                    IdUsuario = s.IdUsuario,
                    IdTurma = s.IdTurma,
                    IdQuadra = s.IdQuadra,
                    DataEnvio = s.DataEnvio,
                    DataRealizacao = s.DataRealizacao,
                    GUID = s.GUID,
                    GUIDCheckFuncionalidade = s.GUIDCheckFuncionalidade
                }).GroupBy(g => g.Id).Select(s => s.First()).FirstOrDefault();


                // Students are matched by IdCheckFuncionalidade rather than by IdChamada, then
                // deduplicated by IdChamadaAluno keeping the first row: rows with IdChamadaAluno
                // 10, 11, 10 give a list holding 10 and 11.
                chamada.ListaChamadaAluno = retorno.Where(w => w.IdCheckFuncionalidade == chamada.IdCheckFuncionalidade).Select(s => new ChamadaAlunoDTO()
                {
                    Id = s.IdChamadaAluno,
                    IdChamada = s.IdChamada,
                    IdAluno = s.IdAluno,
                    Presente = s.Presente,
                    Ausente = s.Ausente,
                    GUID = s.GUIDChamadaAluno,
                    IdTurma = s.IdTurma,
                    IdCliente = s.IdCliente
                }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            }

          

            return chamada;
        }

        /// <summary>
        /// Runs SelectChamadaPorId for one call and returns its rows as the only table of a new
        /// DataSet.
        /// </summary>
        public DataSet SelectChamadaPorId(int IdChamada)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdChamada", IdChamada));

            DataTable result = ExecuteDataTable("SelectChamadaPorId", ListaParametros);

            // The collection initializer adds result to the new DataSet's Tables, which is why
            // index 0 below refers to that same table.
            DataSet dsResult = new DataSet("table") { Tables = { result } };
            dsResult.Tables[0].TableName = "Chamada";

            return dsResult;
        }

        /// <summary>
        /// Takes optional array filters and a date range; DataInicio and DataTermino are passed
        /// exactly as given, so whether the range includes its ends is decided by
        /// SelectRelatorioChamada.
        /// </summary>
        public DataSet SelectRelatorioChamada(int IdEmpresa, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null array becomes a null parameter value; otherwise ConvertIntArrayToString turns
            // the ids into one string, and the same pattern repeats for the other three arrays.
            ListaParametros.Add(new SqlParameter("@IdEscola", IdEscola == null ? null : Geral.ConvertIntArrayToString(IdEscola)));
            ListaParametros.Add(new SqlParameter("@IdFuncionario", IdFuncionario == null ? null : Geral.ConvertIntArrayToString(IdFuncionario)));
            ListaParametros.Add(new SqlParameter("@IdTurma", IdTurma == null ? null : Geral.ConvertIntArrayToString(IdTurma)));
            ListaParametros.Add(new SqlParameter("@IdQuadra", IdQuadra == null ? null : Geral.ConvertIntArrayToString(IdQuadra)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable result = ExecuteDataTable("SelectRelatorioChamada", ListaParametros);

            DataSet dsResult = new DataSet("table") { Tables = { result } };
            dsResult.Tables[0].TableName = "Chamada";

            return dsResult;
        }

        /// <summary>
        /// Lists the students of one call for the report, returned in a table named Alunos.
        /// </summary>
        public DataSet SelectRelatorioChamadaAluno(int IdChamada)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdChamada", IdChamada));
            DataTable result = ExecuteDataTable("SelectRelatorioChamadaAluno", ListaParametros);

            DataSet dsResult = new DataSet("table") { Tables = { result } };
            dsResult.Tables[0].TableName = "Alunos";

            return dsResult;
        }


        /// <summary>
        /// Takes the same parameters as SelectRelatorioChamada but runs
        /// SelectRelatorioChamadaExportar; the table keeps the name Chamada.
        /// </summary>
        public DataSet SelectRelatorioChamadaExportar(int IdEmpresa, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdEscola", IdEscola == null ? null : Geral.ConvertIntArrayToString(IdEscola)));
            ListaParametros.Add(new SqlParameter("@IdFuncionario", IdFuncionario == null ? null : Geral.ConvertIntArrayToString(IdFuncionario)));
            ListaParametros.Add(new SqlParameter("@IdTurma", IdTurma == null ? null : Geral.ConvertIntArrayToString(IdTurma)));
            ListaParametros.Add(new SqlParameter("@IdQuadra", IdQuadra == null ? null : Geral.ConvertIntArrayToString(IdQuadra)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable result = ExecuteDataTable("SelectRelatorioChamadaExportar", ListaParametros);

            DataSet dsResult = new DataSet("table") { Tables = { result } };
            dsResult.Tables[0].TableName = "Chamada";

            return dsResult;
        }

        /// <summary>
        /// Student-level export, filtered by the same company, arrays and dates rather than by a
        /// single call, with its table named Alunos.
        /// </summary>
        public DataSet SelectRelatorioChamadaAlunoExportar(int IdEmpresa, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdEscola", IdEscola == null ? null : Geral.ConvertIntArrayToString(IdEscola)));
            ListaParametros.Add(new SqlParameter("@IdFuncionario", IdFuncionario == null ? null : Geral.ConvertIntArrayToString(IdFuncionario)));
            ListaParametros.Add(new SqlParameter("@IdTurma", IdTurma == null ? null : Geral.ConvertIntArrayToString(IdTurma)));
            ListaParametros.Add(new SqlParameter("@IdQuadra", IdQuadra == null ? null : Geral.ConvertIntArrayToString(IdQuadra)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable result = ExecuteDataTable("SelectRelatorioChamadaAlunoExportar", ListaParametros);

            DataSet dsResult = new DataSet("table") { Tables = { result } };
            dsResult.Tables[0].TableName = "Alunos";

            return dsResult;
        }

        /// <summary>
        /// Maps each row of SelectChamadaPorAluno into a ChamadaPorAlunoDTO for the given IdEmpresa
        /// and IdAluno.
        /// </summary>
        public List<ChamadaPorAlunoDTO> SelectChamadaPorAluno(int IdEmpresa, int IdAluno)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa",IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdAluno",IdAluno));
            return Geral.ToList<ChamadaPorAlunoDTO>(ExecuteDataTable("SelectChamadaPorAluno", ListaParametros));
        }
    }
}
