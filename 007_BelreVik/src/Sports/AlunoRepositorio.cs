/*
 * Student data access for one company's records, built on the repository base class for Aluno.
 * Most methods rebuild the inherited ListaParametros list, pass it with a stored procedure name to
 * ExecuteDataTable, and map the returned table into DTOs, a DataSet or a JSON string. The other
 * methods open a short-lived Context for entity lookups and updates. Because every call overwrites
 * ListaParametros before filling it, no parameters carry over from one query to the next, and
 * methods that run two or three queries must rebuild it before each one.
 */
using SydeRo;
using Newtonsoft.Json;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    /// <summary>
    /// Query methods return mapped DTOs, a DataSet or a JSON string. Entity methods dispose their
    /// Context before returning, so any Aluno they return is no longer tracked by it.
    /// </summary>
    public class AlunoRepositorio : Base.BaseRepositorio<WellaNix.Sports.Aluno>
    {
        /// <summary>
        /// Sends only the company id. Rows come back as TesteTacticUpDTO in the order the procedure
        /// returns them.
        /// </summary>
        public List<TesteTacticUpDTO> SelectNovosAlunosPorEmpresa(int IdEmpresa)
        {
            // A fresh list is needed here because ListaParametros is shared by all methods of this
            // instance and still holds the previous call's parameters.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return ZenraVel.Funcoes.Geral.ToList<TesteTacticUpDTO>(ExecuteDataTable("SelectAlunoTacticUpPorEmpresa", ListaParametros));
        }

        /// <summary>
        /// CaminhoImagem goes to the procedure as a parameter, so any path built from it is
        /// produced on the database side.
        /// </summary>
        public List<AlunoAppDTO> SelectAlunoApp(int IdEmpresa, int IdUsuario, string CaminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            return ZenraVel.Funcoes.Geral.ToList<AlunoAppDTO>(ExecuteDataTable("SelectAlunoApp", ListaParametros));
        }

        /// <summary>
        /// The shape of the filters is the same as in SelectAlunoExtrair. Each int[] filter is sent
        /// as one string produced by ConvertIntArrayToString. A null array is sent as a null value,
        /// so the procedure gets no list for that filter.
        /// </summary>
        public List<AlunoDTO> SelectAluno(int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante,
                    int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            // A null search text is replaced by an empty string, so @CampoBusca always reaches the
            // procedure with a string value.
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdSexo", IdSexo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSexo)));
            ListaParametros.Add(new SqlParameter("@IdPeDominante", IdPeDominante == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPeDominante)));
            ListaParametros.Add(new SqlParameter("@IdColegio", IdColegio == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdColegio)));
            ListaParametros.Add(new SqlParameter("@IdTamanhoUniforme", IdTamanhoUniforme == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdTamanhoUniforme)));
            ListaParametros.Add(new SqlParameter("@IdClubePreferencia", IdClubePreferencia == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdClubePreferencia)));
            ListaParametros.Add(new SqlParameter("@IdTipoAluno", IdTipoAluno == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdTipoAluno)));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new SqlParameter("@IdCategoriaProduto", IdCategoriaProduto == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCategoriaProduto)));
            // SituacaoFinanceira is passed unchanged, including null, unlike CampoBusca.
            ListaParametros.Add(new SqlParameter("@SituacaoFinanceira", SituacaoFinanceira));

            DataTable resultado = ExecuteDataTable("SelectAluno", ListaParametros);
            List<AlunoDTO> listaDTO = new List<AlunoDTO>();
            // A null table or a table with zero rows skips mapping, so the caller gets an empty
            // list and never null.
            if (resultado != null && resultado.Rows.Count > 0)
            {
                // Sorting is done in memory by Nome after mapping, so any order from the procedure
                // is replaced. OrderBy is stable, so students with the same Nome keep the
                // procedure's relative order.
                listaDTO = ZenraVel.Funcoes.Geral.ToList<AlunoDTO>(resultado).OrderBy(a => a.Nome).ToList();
            }
            return listaDTO;
        }

        /// <summary>
        /// Uses the same parameters as SelectAluno but returns the raw table in a DataSet, for
        /// callers that need column-level output rather than DTOs.
        /// </summary>
        public DataSet SelectAlunoExtrair(int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante,
          int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdSexo", IdSexo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSexo)));
            ListaParametros.Add(new SqlParameter("@IdPeDominante", IdPeDominante == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPeDominante)));
            ListaParametros.Add(new SqlParameter("@IdColegio", IdColegio == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdColegio)));
            ListaParametros.Add(new SqlParameter("@IdTamanhoUniforme", IdTamanhoUniforme == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdTamanhoUniforme)));
            ListaParametros.Add(new SqlParameter("@IdClubePreferencia", IdClubePreferencia == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdClubePreferencia)));
            ListaParametros.Add(new SqlParameter("@IdTipoAluno", IdTipoAluno == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdTipoAluno)));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new SqlParameter("@IdCategoriaProduto", IdCategoriaProduto == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCategoriaProduto)));
            ListaParametros.Add(new SqlParameter("@SituacaoFinanceira", SituacaoFinanceira));

            var retorno = ExecuteDataTable("SelectAlunoExtrair", ListaParametros);

            // The collection initializer adds the returned table to a DataSet named "table".
            // ADO.NET lets a DataTable belong to only one DataSet, so the table from
            // ExecuteDataTable must not already be attached to another one.
            DataSet ds = new DataSet("table")
            {
                Tables = { retorno }
            };
            // Renaming the single table gives consumers of the DataSet a fixed name, "Alunos",
            // whatever name the procedure produced.
            ds.Tables[0].TableName = "Alunos";

            return ds;
        }

        /// <summary>
        /// Takes the filter set of SelectAlunoExtrair without IdCategoriaProduto and
        /// SituacaoFinanceira, and returns the procedure's table renamed to "Responsavel".
        /// </summary>
        public DataSet SelectResponsavelAlunoExtrair(int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante,
            int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdSexo", IdSexo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSexo)));
            ListaParametros.Add(new SqlParameter("@IdPeDominante", IdPeDominante == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPeDominante)));
            ListaParametros.Add(new SqlParameter("@IdColegio", IdColegio == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdColegio)));
            ListaParametros.Add(new SqlParameter("@IdTamanhoUniforme", IdTamanhoUniforme == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdTamanhoUniforme)));
            ListaParametros.Add(new SqlParameter("@IdClubePreferencia", IdClubePreferencia == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdClubePreferencia)));
            ListaParametros.Add(new SqlParameter("@IdTipoAluno", IdTipoAluno == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdTipoAluno)));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(Ativo)));

            var retorno = ExecuteDataTable("SelectResponsavelAlunoExtrair", ListaParametros);

            DataSet ds = new DataSet("table")
            {
                Tables = { retorno }
            };
            ds.Tables[0].TableName = "Responsavel";

            return ds;
        }

        /// <summary>
        /// Fills the Cidade and UF text fields in place on the student's address and on each
        /// responsável's address. It uses only the first address in each list. Responsáveis are
        /// filled only when the student has at least one address, because the loop sits inside that
        /// check.
        /// </summary>
        public void SelectCidadeEstadoEndereco(AlunoDTO aluno)
        {
            if (aluno.ListaAlunoEndereco != null && aluno.ListaAlunoEndereco.Count > 0)
            {
                using (var contexto = new Context())
                {
                    // The same first address is read again on each FirstOrDefault call below.
                    // Reordering the list between calls would make them refer to different
                    // entries.
                    var IdCidade = aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.IdCidade;
                    // ToList materialises the matching cities before FirstOrDefault picks one, so
                    // the city name is taken from the loaded row.
                    var Cidade = contexto.Cidades.Where(w => w.Id == IdCidade).ToList().FirstOrDefault().Nome;
                    aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Cidade = Cidade;
                    // Two lookups yield the state: the city's IdEstado, then the Estados row with
                    // that Id. For instance, IdCidade 10 whose city row has IdEstado 3 gives the
                    // UF of Estados row 3.
                    var UF = contexto.Estados.FirstOrDefault(f => f.Id == contexto.Cidades.Where(w => w.Id == IdCidade).FirstOrDefault().IdEstado).UF;
                    aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.UF = UF;
                    foreach (var item in aluno.ListaResponsavelAluno)
                    {
                        // A responsável with an empty address list is skipped, so its address
                        // fields stay as they were.
                        if (item.Responsavel.ListaResponsavelEndereco.Count > 0)
                        {
                            // IdCidade and Cidade are reused for each responsável, and the lambdas
                            // read the current value of IdCidade.
                            IdCidade = item.Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.IdCidade;
                            Cidade = contexto.Cidades.Where(w => w.Id == IdCidade).ToList().FirstOrDefault().Nome;
                            item.Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Cidade = Cidade;
                            UF = contexto.Estados.FirstOrDefault(f => f.Id == contexto.Cidades.Where(w => w.Id == IdCidade).FirstOrDefault().IdEstado).UF;
                            item.Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.UF = UF;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the procedure's table as a JSON string. Newtonsoft writes a DataTable as an
        /// array with one object per row, keyed by column name.
        /// </summary>
        public string SelectAlunoAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // IdCliente is sent as a single int here, unlike the array filters of SelectAluno.
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            var resultado = ExecuteDataTable("SelectAlunoAutoComplete", ListaParametros);
            var resultadoJSON = JsonConvert.SerializeObject(resultado);
            return resultadoJSON;
        }

        /// <summary>
        /// Returns null when Id is 0 without querying, and also when the first procedure returns no
        /// row.
        /// </summary>
        public AlunoCadastroDTO SelectAlunoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            AlunoCadastroDTO aluno = null;
            if (Id != 0)
            {
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@Id", Id));
                ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
                ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
                var resultado = ExecuteDataTable("SelectAlunoPorId", ListaParametros);
                // Only the first mapped row is kept if the procedure returns more than one.
                aluno = ZenraVel.Funcoes.Geral.ToList<AlunoCadastroDTO>(resultado).FirstOrDefault();
                if (aluno == null)
                    return null;

                // The address query runs only after the student is found, and it takes the student
                // id under the name @IdAluno.
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdAluno", Id));
                DataTable resultado2 = ExecuteDataTable("SelectEnderecoPorIdAluno", ListaParametros);
                // Endereco is null when the student has no address row; if several exist, only the
                // first is kept.
                aluno.Endereco = ZenraVel.Funcoes.Geral.ToList<EnderecoDTO>(resultado2).FirstOrDefault();
            }
            return aluno;
        }

        /// <summary>
        /// Returns the first student whose CPF matches exactly, or null when none does.
        /// </summary>
        public Aluno SelectAlunoPorCPF(string CPF)
        {
            using (var contexto = new Context())
            {
                return contexto.Alunos.Where(w => w.CPF == CPF).FirstOrDefault();
            }
        }

        /// <summary>
        /// Flips Ativo rather than setting it, so two calls with the same Id bring the flag back to
        /// its starting value.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var contexto = new Context())
            {
                var linha = contexto.Alunos.FirstOrDefault(f => f.Id == Id);
                linha.Ativo = !linha.Ativo;
                // DataAtualizacao is stamped with the server's local time on every toggle.
                linha.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        /// <summary>
        /// Returns null when the credentials match no row. Otherwise it adds the student list and
        /// the company's terms to the login result.
        /// </summary>
        public LoginAppSportsDTO SelectLoginApp(string login, string senha, string CaminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Login", login));
            ListaParametros.Add(new SqlParameter("@Senha", senha));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            // Login, senha and CaminhoImagem go to the procedure as parameters, so matching is
            // done by the database.
            var dtRetorno = ExecuteDataTable("SelectLoginAppInter", ListaParametros);
            var retorno = ZenraVel.Funcoes.Geral.ToList<LoginAppSportsDTO>(dtRetorno).FirstOrDefault();
            if (retorno == null)
                return null;
            // The Responsavel flag from the login row decides whether retorno.Id is treated as a
            // responsável whose students are loaded.
            if (retorno.Responsavel)
            {
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdResposavel", retorno.Id));
                ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
                var resultado = ZenraVel.Funcoes.Geral.ToList<AlunoDTO>(ExecuteDataTable("SelectAlunosPorResponsavel", ListaParametros));
                // Every branch assigns a list, so ListaAluno is never null on a returned login.
                if (resultado.Count > 0)
                    retorno.ListaAluno = resultado;
                else
                    retorno.ListaAluno = new List<AlunoDTO>();
            }
            else
                retorno.ListaAluno = new List<AlunoDTO>();

            // Terms are looked up by the IdEmpresa that came back with the login, so they follow
            // the account's company rather than any caller input.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", retorno.IdEmpresa));
            DataTable resultadoTermo = ExecuteDataTable("SelectTermosSports", ListaParametros);
            // Termos is null when the company has no terms row.
            retorno.Termos = ZenraVel.Funcoes.Geral.ToList<TermosDTO>(resultadoTermo).FirstOrDefault();
            return retorno;
        }

        /// <summary>
        /// Changes the password only when SenhaAntiga matches the stored value and SenhaNova
        /// differs from it. Any exception is caught and turned into a failure Retorno with a
        /// generic message.
        /// </summary>
        public Retorno AlterarSenhaAluno(int IdAluno, string SenhaAntiga, string SenhaNova)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (var contexto = new Context())
                {
                    // When no student has this IdAluno, reading aluno.Senha below throws. The
                    // catch block then returns the generic error message rather than a not-found
                    // message.
                    Aluno aluno = contexto.Alunos.Where(f => f.Id == IdAluno).FirstOrDefault();
                    if (aluno.Senha == SenhaAntiga)
                    {
                        // For instance, stored "abc", SenhaAntiga "abc" and SenhaNova "abc" pass
                        // the first check and fail this one with the same-password message.
                        if (aluno.Senha != SenhaNova)
                        {
                            aluno.Senha = SenhaNova;
                            aluno.DataAtualizacao = DateTime.Now;
                            contexto.SaveChanges();
                            // Sucesso is not set on this path, so success depends on the value a
                            // new Retorno starts with.
                            retorno.Mensagem = "Senha alterada com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A nova senha não pode ser igual a antiga!";
                        }
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "A senha antiga está incorreta!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar a senha";
            }

            return retorno;
        }

        /// <summary>
        /// Looks the student up by Login within one company, so the same login in another company
        /// is not touched.
        /// </summary>
        public Retorno ResetarSenha(int IdEmpresa, string Login)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (var contexto = new Context())
                {
                    Aluno aluno = contexto.Alunos.Where(f => f.Login == Login && f.IdEmpresa == IdEmpresa).FirstOrDefault();
                    if (aluno != null)
                    {
                        // The new password is set to the student's own Login value.
                        aluno.Senha = aluno.Login;
                        aluno.DataAtualizacao = DateTime.Now;
                        contexto.SaveChanges();
                        retorno.Mensagem = "Senha alterada com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        // Sucesso is set to false only when no match is found; a found student
                        // leaves it at the Retorno default.
                        retorno.Mensagem = "Nenhum aluno encontrado";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao resetar a senha!";
            }

            return retorno;
        }

        /// <summary>
        /// The bool is sent as 1 or 0 through Convert.ToInt32, and only the first mapped row is
        /// returned, or null if there are none.
        /// </summary>
        public CadastroAlunoResponsavelDTO SelectPerfilAlunoResponsavel(int Id, bool Aluno)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            ListaParametros.Add(new SqlParameter("@Aluno", Convert.ToInt32(Aluno)));
            return ZenraVel.Funcoes.Geral.ToList<CadastroAlunoResponsavelDTO>(ExecuteDataTable("SelectPerfilAlunoResponsavel", ListaParametros)).FirstOrDefault();
        }
    }
}
