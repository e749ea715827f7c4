/*
 * Gives access to class schedules and related lookups, mostly by naming a stored query and a
 * parameter list for the inherited ExecuteDataTable or ExecuteNonQuery and mapping the returned
 * table onto DTOs with Geral.ToList. Every such method first replaces the inherited
 * ListaParametros field with a new list, so parameters from an earlier call are not carried over,
 * then adds its own parameters by name. AtivarDesativar alone goes through Context instead.
 * Single-row methods take the first mapped row, or null when the query yields none.
 */
using SydeRo;
using WellaNix.Sports;
using System;
using BelreVik.Base;
using QualeMex.Sports;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Retornos;
using ZenraVel.Funcoes;
using System.Data;
using QualeMex.Global;
using QualeMex.Usuarios;

namespace BelreVik.Sports
{
    public class GradeAulaRepositorio : BaseRepositorio<GradeAula>
    {
        public List<GradeAulaDTO> SelectGradeAula(int IdUsuario, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@DiaSemana", CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<GradeAulaDTO>(ExecuteDataTable("SelectGradeAula", ListaParametros));
        }

        public List<UsuarioDTO> SelectProfessorPorEmpresa(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return Geral.ToList<UsuarioDTO>(ExecuteDataTable("SelectProfessorPorEmpresa", ListaParametros));
        }
        /// <summary>
        /// Returns the cadastro DTO, a different shape from the list DTO, and null when no row
        /// matches Id.
        /// </summary>
        public GradeAulaCadastroDTO SelectGradeAulaPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            return Geral.ToList<GradeAulaCadastroDTO>(ExecuteDataTable("SelectGradeAulaPorId", ListaParametros)).FirstOrDefault();
        }

        /// <summary>
        /// Runs SelectValidaAgendaSports for one schedule Id and returns its first row mapped as
        /// GradeAulaDTO, or null when none comes back.
        /// </summary>
        public GradeAulaDTO ValidaAgendaSports(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            return Geral.ToList<GradeAulaDTO>(ExecuteDataTable("SelectValidaAgendaSports", ListaParametros)).FirstOrDefault();
        }

        public List<GradeAulaCalendarioDTO> SelectGradeAulaCalendario(int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            return Geral.ToList<GradeAulaCalendarioDTO>(ExecuteDataTable("SelectGradeAulaCalendario", ListaParametros));
        }

        public List<GradeAulaFixaDTO> SelectGradeAulaFixa(int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            return Geral.ToList<GradeAulaFixaDTO>(ExecuteDataTable("SelectGradeAulaFixa", ListaParametros));
        }

        /// <summary>
        /// Toggles Ativo and sets DataAtualizacao to local time in one SaveChanges; Id must exist,
        /// since a null from FirstOrDefault makes the next line throw.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                GradeAula GradeAula = ctx.GradeAulas.FirstOrDefault(f => f.Id == Id);
                GradeAula.Ativo = !GradeAula.Ativo;
                GradeAula.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Runs SelectDesativaAgenda with ExecuteNonQuery; nothing it returns is read, so the
        /// caller gets no count of affected rows.
        /// </summary>
        public void DesativarAgendas(int Id, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ExecuteNonQuery("SelectDesativaAgenda", ListaParametros);
        }

        /// <summary>
        /// Same call shape as DesativarAgendas, with the SelectReplicarAgendas query.
        /// </summary>
        public void ReplicarAgendas(int Id, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ExecuteNonQuery("SelectReplicarAgendas", ListaParametros);
        }

        public List<DiasSemanaDTO> SelectComboDiasSemana()
        {
            // An empty list is still assigned so that no parameters from an earlier call are sent.
            ListaParametros = new List<SqlParameter>();
            return Geral.ToList<DiasSemanaDTO>(ExecuteDataTable("SelectDiasSemana", ListaParametros));
        }

        public Retorno<DataSet> SelectHoraTermino(int[] IdDiaSemana, int IdCliente, int IdCategoriaTurma, int IdQuadra, int IdTurma, string HoraInicio, string HoraTermino)
        {
            var retorno = new Retorno<DataSet>();
            ListaParametros = new List<SqlParameter>();
            // A null or empty day array is sent as null; otherwise Geral.ConvertIntArrayToString
            // turns the ids into one string value for @IdDiaSemana.
            ListaParametros.Add(new SqlParameter("@IdDiaSemana", IdDiaSemana == null || IdDiaSemana.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiaSemana)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ListaParametros.Add(new SqlParameter("@IdCategoriaTurma", IdCategoriaTurma));
            ListaParametros.Add(new SqlParameter("@IdQuadra", IdQuadra));
            ListaParametros.Add(new SqlParameter("@IdTurma", IdTurma));
            ListaParametros.Add(new SqlParameter("@HoraInicio", HoraInicio));
            ListaParametros.Add(new SqlParameter("@HoraTermino", HoraTermino));

            // The raw table is wrapped in a DataSet named table and returned in Retorno.Data; no
            // DTO mapping happens here and no other Retorno field is set.
            var dt = ExecuteDataTable("SelectHoraTermino", ListaParametros);
            var ds = new DataSet("table");
            ds.Tables.Add(dt);
            retorno.Data = ds;

            return retorno;
        }

        /// <summary>
        /// The pupil, school and professor grade methods send the same three parameters and differ
        /// only in query name and DTO type.
        /// </summary>
        public List<GradeAulaAlunoDTO> SelectGradeAulaAluno(int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ListaParametros.Add(new SqlParameter("@IdDiaSemana", IdDiaSemana));
            return Geral.ToList<GradeAulaAlunoDTO>(ExecuteDataTable("SelectGradeAulaAluno", ListaParametros));
        }

        public List<GradeAulaEscolaDTO> SelectGradeAulaEscola(int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ListaParametros.Add(new SqlParameter("@IdDiaSemana", IdDiaSemana));
            return Geral.ToList<GradeAulaEscolaDTO>(ExecuteDataTable("SelectGradeAulaEscola", ListaParametros));
        }

        public List<GradeAulaProfessorDTO> SelectGradeAulaProfessor(int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ListaParametros.Add(new SqlParameter("@IdDiaSemana", IdDiaSemana));
            return Geral.ToList<GradeAulaProfessorDTO>(ExecuteDataTable("SelectGradeAulaProfessor", ListaParametros));
        }
    }
}
