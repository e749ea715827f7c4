/*
 * Repository for forms (Formulario) and their questionnaires, criteria and job-position (cargo)
 * links. Most read methods fill the inherited ListaParametros field, run a named command through
 * ExecuteDataTable and turn the DataTable into DTOs with Geral.ToList. A few of them take flat
 * joined rows and regroup them into parent DTOs with child lists. Writes use a fresh Context per
 * operation. Changing a form's cargo links runs in a fixed order: deactivate every link, then
 * reactivate the newest existing link or insert a new one for each selected cargo.
 */
using AutoMapper;
using SydeRo;
using QualeMex.Formularios;
using QualeMex.Global;
using WellaNix.Formularios;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;

namespace BelreVik.Formularios
{
    /// <summary>
    /// Inherits ExecuteDataTable, Save and the ListaParametros field from BaseRepositorio typed to
    /// Formulario; FormularioCargo rows are saved through a separate FormularioCargoRepositorio.
    /// </summary>
    public class FormularioRepositorio : BaseRepositorio<Formulario>
    {
        public List<FormularioDTO> SelectFormulario(int idUsuario)
        {
            // ListaParametros is a shared instance field, so each method replaces it first;
            // otherwise parameters left over from an earlier call would be sent along with the new
            // command.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<FormularioDTO>(ExecuteDataTable("SelectFormulario", ListaParametros));
        }

        public List<FormularioDTO> SelectFormularioPorIdEmpresa(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Geral.ToList<FormularioDTO>(ExecuteDataTable("SelectFormularioPorIdEmpresa", ListaParametros));
        }

        public List<FormularioDTO> SelectFormularioPorIdTipo(int IdEmpresa,int IdTipo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipo", IdTipo));

            return Geral.ToList<FormularioDTO>(ExecuteDataTable("SelectFormularioPorIdTipo", ListaParametros));
        }

        public List<QuestionarioDTO> SelectQuestionario(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<QuestionarioDTO>(ExecuteDataTable("SelectQuestionario", ListaParametros));
        }

        /// <summary>
        /// Rebuilds a two-level structure from flat rows in which each row carries one
        /// questionnaire and one of its criteria, for example rows (Q1,C1), (Q1,C2), (Q2,C3) give
        /// Q1 with [C1,C2] and Q2 with [C3].
        /// </summary>
        public List<QuestionarioSportsDTO> SelectQuestionarioSports(int IdFormulario)
        {
            List<QuestionarioSportsDTO> listaRetorno = new List<QuestionarioSportsDTO>();

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));

            List<SelectQuestionarioSportsDTO> lista = Geral.ToList<SelectQuestionarioSportsDTO>(ExecuteDataTable("SelectQuestionarioSports", ListaParametros));

            // Grouping by Id and keeping First collapses the repeated questionnaire columns, one
            // per criterion row, into a single DTO, and the first row supplies Nome, Ordem and
            // Obrigatorio.
            listaRetorno = lista.Select(s => new QuestionarioSportsDTO()
            {
                Id = s.IdQuestionario,
                Nome = s.Questionario,
                Ordem = s.Ordem,
                Obrigatorio = s.Obrigatorio
            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

            foreach (QuestionarioSportsDTO questionario in listaRetorno)
            {
                // Each questionnaire rescans the whole row list, and a criterion Id that repeats
                // within the same questionnaire is kept once, taken from its first row.
                questionario.ListaCriterio = lista.Where(w => w.IdQuestionario == questionario.Id).Select(s => new QuestionarioCriterioSportsDTO()
                {
                    IdQuestionario = s.IdQuestionario,
                    Id = s.IdCriterio,
                    Criterio = s.Criterio,
                    Pontuacao = s.Pontuacao,
                    Correta = s.Correta
                }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            }

            return listaRetorno;
        }
        
        public List<QuestionarioCriterioDTO> SelectQuestionarioCriterio(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<QuestionarioCriterioDTO>(ExecuteDataTable("SelectQuestionarioCriterio", ListaParametros));
        }

        public List<QuestionarioItemDTO> SelectQuestionarioItem(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<QuestionarioItemDTO>(ExecuteDataTable("SelectQuestionarioItem", ListaParametros));
        }

        public List<FormularioItemDTO> SelectFormularioItem(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<FormularioItemDTO>(ExecuteDataTable("SelectFormularioItem", ListaParametros));
        }

        public List<FormularioFluxoDTO> SelectFormularioFluxo(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<FormularioFluxoDTO>(ExecuteDataTable("SelectFormularioFluxo", ListaParametros));
        }

        public List<FormularioPaiFilhoDTO> SelectFormularioPaiFilho(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<FormularioPaiFilhoDTO>(ExecuteDataTable("SelectFormularioPaiFilho", ListaParametros));
        }

        public List<QuestionarioHierarquiaDTO> SelectQuestionarioHierarquia(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<QuestionarioHierarquiaDTO>(ExecuteDataTable("SelectQuestionarioHierarquia", ListaParametros));
        }

        public List<FormularioCategoriaDTO> SelectFormularioCategoria(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<FormularioCategoriaDTO>(ExecuteDataTable("SelectFormularioCategoria", ListaParametros));
        }

        public List<SelectQuestionarioRealizadoPeriodoDTO> SelectQuestionarioRealizadoPeriodo(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return Geral.ToList<SelectQuestionarioRealizadoPeriodoDTO>(ExecuteDataTable("SelectQuestionarioRealizadoPeriodo", ListaParametros));
        }

        /// <summary>
        /// Returns a DataSet rather than DTOs. The single result table is added to a new DataSet
        /// named "table", so callers find it at Tables[0].
        /// </summary>
        public DataSet SelectCadastroFormularioCoaching(int IdEmpresa, bool Status, int IdTipoFuncionalidade, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Status is a bool and CampoBusca a free search string; both are sent as typed
            // parameters, so the search text is never concatenated into the command.
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@IdTipoFuncionalidade", IdTipoFuncionalidade));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dataTable = ExecuteDataTable("SelectCadastroFormularioCoaching", ListaParametros);
            DataSet dataSet = new DataSet("table");
            dataSet.Tables.Add(dataTable);
            return dataSet;
        }

        /// <summary>
        /// Toggles Ativo, so calling it twice restores the original state; DataAtualizacao is
        /// stamped with local time on each toggle.
        /// </summary>
        public void AtivarDesativarFormulario(int idFormulario)
        {
            using (Context context = new Context())
            {
                Formulario formulario = context.Formularios.FirstOrDefault(f => f.Id == idFormulario);
                formulario.Ativo = !formulario.Ativo;
                formulario.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Looks up a single criterion by Id and returns its Descricao field.
        /// </summary>
        public string ObtemCodigoTabelaPrecoHunter(int idCriterio)
        {
            using (Context context = new Context())
            {
                Criterio criterio = context.Criterios.FirstOrDefault(f => f.Id == idCriterio);
                return criterio.Descricao;
            }
        }

        /// <summary>
        /// This command takes no parameters, but ListaParametros is still reset to an empty list so
        /// that values from an earlier call are not passed along.
        /// </summary>
        public List<ValorDTO> SelectComboTipoRelatoriosCoaching()
        {
            ListaParametros = new List<SqlParameter>();
            return Geral.ToList<ValorDTO>(ExecuteDataTable("SelectTipoRelatorioCoaching", ListaParametros));
        }

        /// <summary>
        /// The command returns one row per cargo linked to the form, each repeating the form's own
        /// columns.
        /// </summary>
        public FormularioCadastroDTO SelectFormularioUpdate(int IdFormulario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));
            List<FormularioCadastroDTO> dto = Geral.ToList<FormularioCadastroDTO>(ExecuteDataTable("SelectFormularioUpdate", ListaParametros));
            // The repeated form columns collapse into one DTO by Id; FirstOrDefault yields null
            // when the command returns no rows.
            FormularioCadastroDTO lista = dto.Select(s => new FormularioCadastroDTO()
            {
                Id = s.Id,
                Nome = s.Nome,
                Descricao = s.Descricao,
                IdTipoFormulario = s.IdTipoFormulario,
            }).GroupBy(g => g.Id).Select(s => s.First()).FirstOrDefault();

            // IdCargo collects IdCargos from every row, e.g. three rows with IdCargos 4, 7 and 9
            // give [4, 7, 9]; duplicate rows stay duplicated in the array.
            lista.IdCargo = dto.Select(s => s.IdCargos).ToArray();
            return lista;
        }

        /// <summary>
        /// Updates the form's name, description and type, then re-syncs its cargo links, and saves
        /// the form itself last.
        /// </summary>
        public void AlterarFormulario(FormularioCadastroDTO formularioDTO)
        {
            using (Context context = new Context())
            {
                Formulario formulario = context.Formularios.FirstOrDefault(f => f.Id == formularioDTO.Id);
                formulario.Nome = formularioDTO.Nome;
                formulario.Descricao = formularioDTO.Descricao;
                formulario.IdTipoFormulario = formularioDTO.IdTipoFormulario;
                // Convert.ToDateTime given a DateTime returns it unchanged, so the culture
                // argument has no effect and the stored value is the current local time.
                formulario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                // Every link is deactivated first, so any cargo missing from formularioDTO.IdCargo
                // ends up inactive. For example, existing links to cargos 1 and 2 with a selection
                // of 2 and 3 leave 1 inactive, reactivate 2 and insert 3.
                DesativarFormularioCargo(formularioDTO.Id);

                foreach (int idCargo in formularioDTO.IdCargo)
                {
                    // A new FormularioCargo row is inserted only when no row at all exists for the
                    // pair; existing inactive rows are reused.
                    if (!AtivarFormularioCargo(formularioDTO.Id, idCargo))
                    {
                        // The Retorno from the insert is not checked here, so a failed insert does
                        // not stop the loop or the form save.
                        InsertFormularioCargo(formularioDTO.Id, idCargo);
                    }
                }

                Save(formulario);
            }
        }

        /// <summary>
        /// Uses its own Context, separate from the caller's, and saves after each link it marks
        /// inactive.
        /// </summary>
        private void DesativarFormularioCargo(int idFormulario)
        {
            using (Context context = new Context())
            {
                List<FormularioCargo> listaFormularioCargo = context.FormularioCargos.Where(w => w.IdFormulario == idFormulario).ToList();

                foreach (FormularioCargo formularioCargo in listaFormularioCargo)
                {
                    formularioCargo.Ativo = false;
                    formularioCargo.DataAtualizacao = DateTime.Now;
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns true when a link row for the form/cargo pair exists and has been reactivated,
        /// and false when none exists so that the caller inserts one.
        /// </summary>
        private bool AtivarFormularioCargo(int idFormulario, int idCargo)
        {
            bool retorno = false;

            using (Context context = new Context())
            {
                // When several rows exist for the same pair, only the one with the highest Id is
                // reactivated.
                FormularioCargo formularioCargo = context.FormularioCargos.Where(w => w.IdFormulario == idFormulario && w.IdCargo == idCargo).OrderByDescending(o => o.Id).FirstOrDefault();

                if (formularioCargo != null)
                {
                    formularioCargo.Ativo = true;
                    formularioCargo.DataAtualizacao = DateTime.Now;
                    context.SaveChanges();
                    retorno = true;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Wraps the outcome in a Retorno: Data holds the new link Id on success, while Sucesso and
        /// Mensagem report the failure when the save returns null or throws.
        /// </summary>
        public Retorno<int> InsertFormularioCargo(int IdFormulario, int IdCargo)
        {
            Retorno<int> retorno = new Retorno<int>();
            FormularioCargoRepositorio formularioCargoRepositorio = new FormularioCargoRepositorio();
            try
            {
                using (Context context = new Context())
                {
                    // The entity is built by InsertEntidadeFormularioCargo and saved through
                    // FormularioCargoRepositorio using the Context opened just above.
                    FormularioCargo formuladioCargo = formularioCargoRepositorio.Save(context, InsertEntidadeFormularioCargo(IdFormulario, IdCargo));
                    if (formuladioCargo != null)
                    {
                        retorno.Data = formuladioCargo.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Formulário Cargo";
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown; its message is passed back to the caller in
                // Mensagem.
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Builds an unsaved link that starts active, with DataInclusao set to the current local
        /// time and DataAtualizacao left null because it has not been updated yet.
        /// </summary>
        private FormularioCargo InsertEntidadeFormularioCargo(int idFormulario, int idCargo)
        {
            FormularioCargo formuladioCargo = new FormularioCargo();
            formuladioCargo.IdFormulario = idFormulario;
            formuladioCargo.IdCargo = idCargo;
            formuladioCargo.Ativo = true;
            formuladioCargo.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            formuladioCargo.DataAtualizacao = null;
            return formuladioCargo;
        }

        /// <summary>
        /// Same regrouping as SelectQuestionarioSports, but filtered by user and form, with
        /// criteria attached only from rows that carry one.
        /// </summary>
        public List<QuestionarioDTO> SelectQuestionarioPorFormulario(int IdUsuario,int IdFormulario)
        {
            List<QuestionarioDTO> listaRetorno = new List<QuestionarioDTO>();

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));

            List<SelectQuestionarioPorFormularioDTO> lista = Geral.ToList<SelectQuestionarioPorFormularioDTO>(ExecuteDataTable("SelectQuestionarioPorFormulario", ListaParametros));

            // Questionnaire-level columns repeat on each criterion row, so grouping by Id keeps
            // the first copy of each questionnaire.
            listaRetorno = lista.Select(s => new QuestionarioDTO()
            {
                Id = s.Id,
                Nome = s.Nome,
                Descricao = s.Descricao,
                IdFormulario = s.IdFormulario,
                IdTipoQuestionario = s.IdTipoQuestionario,
                IdTipoInternoConcorrente = s.IdTipoInternoConcorrente,
                IdTipoAvaliacaoQuestionario = s.IdTipoAvaliacaoQuestionario,
                Ordem = s.Ordem,
                IdPasso = s.IdPasso,
                Passo = s.Passo,
                Obrigatorio = s.Obrigatorio,
                IdTipoIndicador = s.IdTipoIndicador,
            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

            foreach (QuestionarioDTO questionario in listaRetorno)
            {
                questionario.ListaQuestionarioCriterio = new List<QuestionarioCriterioDTO>();

                // Rows with a null IdCriterio come from questionnaires that have no criteria; they
                // are filtered out, so such questionnaires get an empty list rather than a null
                // entry.
                questionario.ListaQuestionarioCriterio = lista.Where(w => w.Id == questionario.Id && w.IdCriterio.HasValue).Select(s => new QuestionarioCriterioDTO()
                {
                    IdQuestionario = s.Id,
                    IdCriterio = s.IdCriterio.Value,
                    Criterio = s.Criterio,
                    IdTipoCriterio = s.IdTipoCriterio.Value
                }).ToList();
            }

            // Sorting happens after grouping, so the final list is ordered by Ordem no matter
            // which row order the command returned.
            listaRetorno = listaRetorno.OrderBy(o => o.Ordem).ToList();

            return listaRetorno;
        }

        public List<QuestionarioHierarquiaDTO> SelectQuestionarioHierarquiaPorFormulario(int idUsuario,int IdFormulario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));

            return Geral.ToList<QuestionarioHierarquiaDTO>(ExecuteDataTable("SelectQuestionarioHierarquiaPorFormulario", ListaParametros));
        }

        /// <summary>
        /// Narrows the hierarchy rows to a single questionnaire for the given user.
        /// </summary>
        public List<QuestionarioHierarquiaDTO> SelectQuestionarioHierarquiaPorQuestionario(int idUsuario, int IdQuestionario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdQuestionario", IdQuestionario));

            return Geral.ToList<QuestionarioHierarquiaDTO>(ExecuteDataTable("SelectQuestionarioHierarquiaPorQuestionario", ListaParametros));
        }

        /// <summary>
        /// Only active questionnaires are found. The entity is mapped to a QuestionarioDTO with
        /// AutoMapper's DynamicMap.
        /// </summary>
        public QuestionarioDTO SelectQuestionarioPorId(int IdQuestionario)
        {
           
            try
            {
                using (Context context = new Context())
                {
                    var questionario = context.Questionarios.FirstOrDefault(w => w.Id == IdQuestionario && w.Ativo == true);
                    return Mapper.DynamicMap<QuestionarioDTO>(questionario);
                }
            }
            catch (Exception)
            {
                // Any exception, whether from the query or the mapping, is swallowed and reported
                // as a null result.
                return null;
            }
        }

        public List<string> SelectNomeQuestionarios(List<int> IdQuestionarios)
        {
            using(Context context = new Context())
            {
                // Translated into a SQL IN filter; ids with no matching row are skipped, and the
                // Ativo flag is not checked.
                var aux = context.Questionarios.Where(w => IdQuestionarios.Contains(w.Id)).ToList();
                // Names come back in query result order, not in the order of IdQuestionarios, so
                // the positions of the two lists need not match.
                return aux.Select(s => s.Nome).ToList();
            }
        }
    }
}
