/*
 * Loads the option lists for filter fields, with one public method per field that runs one named
 * stored procedure and maps the returned rows to FiltroUnicoDTO. Every method rebuilds the
 * inherited ListaParametros list and adds @IdEmpresa and @IdUsuario. All but two also add
 * @IdTipoCargo, and eight add @IdEmpresas as well. Each method then hands the procedure name and
 * that list to the inherited ExecuteDataTable. No method depends on another having run first,
 * because each call replaces the shared parameter list.
 */
using QualeMex.Filtro;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Filtro
{
    /// <summary>
    /// BaseEntidade is the generic argument because no method here reads or writes an entity; every
    /// result comes from ExecuteDataTable and is mapped to FiltroUnicoDTO instead.
    /// </summary>
    public class FiltroUnicoRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Takes the company, user and role ids plus an optional array of company ids. A null array
        /// is passed on as a null parameter value and is never converted.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroBandeira(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            // A fresh list on every call keeps parameters from the previous call on this instance
            // out of this one. Adding to the old list would send @IdEmpresa and the rest twice.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            // The null check keeps ConvertIntArrayToString from receiving null. A non-null array,
            // even an empty one, reaches the procedure as one converted value rather than as a
            // table-valued parameter, so @IdEmpresas must accept that form.
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            // The first argument is the stored procedure name and must match the database exactly.
            // The parameter names built above must likewise match the procedure's declared
            // parameters, or the call fails at run time.
            return ExecuteDataTable("SelectFiltro_Bandeira", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Same four parameters as SelectFiltroBandeira; only the procedure name differs.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroCargo(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            return ExecuteDataTable("SelectFiltro_Cargo", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        public List<FiltroUnicoDTO> SelectFiltroCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Categoria", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// The Sports variant calls its own procedure with the same three parameters as
        /// SelectFiltroCategoria, so the two lists can differ only by what each procedure returns.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroCategoriaSports(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_CategoriaSports", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Takes the optional company array and converts it the same way as SelectFiltroBandeira.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            return ExecuteDataTable("SelectFiltro_Cliente", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters, with no company array.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroCronograma(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            // This procedure name has no underscore after SelectFiltro, unlike most names here.
            // Making it match the others would call a different procedure.
            return ExecuteDataTable("SelectFiltroCronograma", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        public List<FiltroUnicoDTO> SelectFiltroDiretoria(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            return ExecuteDataTable("SelectFiltro_Diretoria", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters only; the array overloads of other fields are not mirrored here.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroEscola(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Escola", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters, the same as SelectFiltroEscola, sent to its own procedure.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroFamilia(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Familia", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        public List<FiltroUnicoDTO> SelectFiltroFilial(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            return ExecuteDataTable("SelectFiltro_Filial", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters, and the result rows are mapped to the same DTO shape as every other
        /// field.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroMarca(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Marca", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters; it has a separate Sports counterpart below.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroProduto(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Produto", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Same parameters as SelectFiltroProduto, sent to the Sports procedure.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroProdutoSports(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_ProdutoSports", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters with no company array.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroAluno(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Aluno", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Sends the optional company array, converted only when it is not null.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroRede(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            return ExecuteDataTable("SelectFiltro_Rede", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Same four parameters as SelectFiltroRede; only the procedure differs.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroRegional(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            return ExecuteDataTable("SelectFiltro_Regional", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters; it shares the company, user and role inputs with
        /// SelectFiltroCategoria.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroSubCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_SubCategoria", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        public List<FiltroUnicoDTO> SelectFiltroUsuario(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", (object)(IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas))));
            return ExecuteDataTable("SelectFiltro_Usuario", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters; a separate Facilities form list uses SelectFiltroFormularioFacilities
        /// further down.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroFormulario(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Formulario", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// The first of four Lead lists in a row, each sending the same three parameters to its own
        /// procedure.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroTipoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_TipoProdutoLead", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Same three parameters as the other Lead lists.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroTipoFaseLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_TipoFaseLead", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Same three parameters as the other Lead lists.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroTipoOrigemLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_TipoOrigemLead", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// The last of the Lead lists, with the same three parameters.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroTipoOpcaoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_TipoOpcaoProdutoLead", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters, sent to its own procedure.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroTipoCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_TipoCliente", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters with no company array.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroPredio(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Predio", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters; the procedure name keeps CNPJ in upper case.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroCNPJ(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_CNPJ", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters, sent to its own procedure.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroAmbiente(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_Ambiente", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters, sent to its own procedure.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroTagQRCode(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            return ExecuteDataTable("SelectFiltro_TagQRCode", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        public List<FiltroUnicoDTO> SelectFiltroLocais(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // This procedure name also lacks the underscore after SelectFiltro.
            return ExecuteDataTable("SelectFiltroLocais", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        /// <summary>
        /// Three parameters; it is separate from SelectFiltroFormulario and calls a different
        /// procedure.
        /// </summary>
        public List<FiltroUnicoDTO> SelectFiltroFormularioFacilities(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            // This procedure name has no underscore after SelectFiltro, the same as
            // SelectFiltroCronograma and SelectFiltroLocais.
            return ExecuteDataTable("SelectFiltroFormularioFacilities", ListaParametros).ToList<FiltroUnicoDTO>();
        }

        public List<FiltroUnicoDTO> SelectFiltroResponsavel(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return ExecuteDataTable("SelectFiltro_Responsavel", ListaParametros).ToList<FiltroUnicoDTO>();
        }
    }
}
