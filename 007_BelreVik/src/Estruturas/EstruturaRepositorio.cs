/*
 * Serves read-only lookups for a company's organisational structure (diretoria, regional, filial,
 * cargo, canal), its clients, products, promotion data, targets and daily progress. Every method
 * follows the same sequence: replace the inherited ListaParametros with a fresh list, add named
 * SqlParameters, run the named command through ExecuteDataTable and convert the table to a typed
 * DTO list with ToList. No method filters or reshapes rows itself, so what each list holds is
 * decided entirely by the database command. Although the class derives from
 * BaseRepositorio<Usuario>, none of these methods returns Usuario entities.
 */
using WellaNix.Usuarios;
using ZenraVel;
using ZenraVel.Funcoes;
using QualeMex;
using QualeMex.Global;
using QualeMex.Clientes;
using QualeMex.Usuarios;
using QualeMex.Cargos;
using QualeMex.Formularios;
using System.Collections.Generic;
using System.Data.SqlClient;
using BelreVik.Base;
using System.Linq;

namespace BelreVik.Estruturas
{
    public class EstruturaRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Scopes the SelectDiretoria command by company alone and returns one DiretoriaDTO per
        /// row.
        /// </summary>
        public List<DiretoriaDTO> SelectDiretoria(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa)); 
            return this.ExecuteDataTable("SelectDiretoria", this.ListaParametros).ToList<DiretoriaDTO>();
        }

        /// <summary>
        /// Uses the same single company parameter as SelectDiretoria and maps each row to
        /// RegionalDTO.
        /// </summary>
        public List<RegionalDTO> SelectRegional(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa)); 
            return this.ExecuteDataTable("SelectRegional", this.ListaParametros).ToList<RegionalDTO>();
        }

        /// <summary>
        /// Returns every FilialDTO row that the SelectFilial command yields for the company.
        /// </summary>
        public List<FilialDTO> SelectFilial(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa)); 
            return this.ExecuteDataTable("SelectFilial", this.ListaParametros).ToList<FilialDTO>();
        }

        public List<FilialDTO> SelectFilialSubordinados(int idEmpresa, int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectFilialSubordinados", this.ListaParametros).ToList<FilialDTO>();
        }

        /// <summary>
        /// Maps each SelectCargo row for the company to a CargoDTO.
        /// </summary>
        public List<CargoDTO> SelectCargo(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return this.ExecuteDataTable("SelectCargo", this.ListaParametros).ToList<CargoDTO>();
        }

        /// <summary>
        /// Maps each SelectCanal row for the company to a CanalDTO.
        /// </summary>
        public List<CanalDTO> SelectCanal(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return this.ExecuteDataTable("SelectCanal", this.ListaParametros).ToList<CanalDTO>();
        }

        public List<ClienteDTO> SelectCliente(int idUsuario, string Data, string caminhoImagem)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem)); 
            this.ListaParametros.Add(new SqlParameter("@Data", Data));

            return this.ExecuteDataTable("SelectCliente", this.ListaParametros).ToList<ClienteDTO>();
        }

        public List<ClienteDTO> SelectClienteUsuarioLogado(int idUsuario, string caminhoImagem)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            return this.ExecuteDataTable("SelectClienteUsuarioLogado", this.ListaParametros).ToList<ClienteDTO>();
        }

        /// <summary>
        /// Runs the command named SelectClienteSegmento, not one named after this method, and maps
        /// its rows to ClienteFormularioDTO; Data again goes over as a string.
        /// </summary>
        public List<ClienteFormularioDTO> SelectClienteFormulario(int idUsuario, string Data)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario)); 
            this.ListaParametros.Add(new SqlParameter("@Data", Data));
            return this.ExecuteDataTable("SelectClienteSegmento", this.ListaParametros).ToList<ClienteFormularioDTO>();
        }

        /// <summary>
        /// Scoped by user id only, with no company id, and maps each row to UsuarioDiretoriaDTO.
        /// </summary>
        public List<UsuarioDiretoriaDTO> SelectUsuarioDiretoria(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectUsuarioDiretoria", this.ListaParametros).ToList<UsuarioDiretoriaDTO>();
        }

        /// <summary>
        /// User-scoped like SelectUsuarioDiretoria; rows become UsuarioRegionalDTO.
        /// </summary>
        public List<UsuarioRegionalDTO> SelectUsuarioRegional(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectUsuarioRegional", this.ListaParametros).ToList<UsuarioRegionalDTO>();
        }

        /// <summary>
        /// User-scoped like SelectUsuarioDiretoria; rows become UsuarioFilialDTO.
        /// </summary>
        public List<UsuarioFilialDTO> SelectUsuarioFilial(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectUsuarioFilial", this.ListaParametros).ToList<UsuarioFilialDTO>();
        }

        /// <summary>
        /// User-scoped like SelectUsuarioDiretoria; rows become UsuarioCanalDTO.
        /// </summary>
        public List<UsuarioCanalDTO> SelectUsuarioCanal(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectUsuarioCanal", this.ListaParametros).ToList<UsuarioCanalDTO>();
        }

        /// <summary>
        /// Sends the user id together with the string date, and each row of SelectUsuarioCliente
        /// becomes a UsuarioClienteDTO.
        /// </summary>
        public List<UsuarioClienteDTO> SelectUsuarioCliente(int idUsuario, string Data)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            this.ListaParametros.Add(new SqlParameter("@Data", Data));
            return this.ExecuteDataTable("SelectUsuarioCliente", this.ListaParametros).ToList<UsuarioClienteDTO>();
        }

        public List<ProdutoDTO> SelectProduto(int idEmpresa, int IdUsuario, string caminhoProduto)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoProduto));

            return this.ExecuteDataTable("SelectProduto", this.ListaParametros).ToList<ProdutoDTO>();
        }

        /// <summary>
        /// Returns the same ProdutoDTO shape as SelectProduto, but from
        /// SelectProdutoPeriodoCategoria and without a user id.
        /// </summary>
        public List<ProdutoDTO> SelectProdutoPeriodoCategoria(int idEmpresa, string caminhoImagem)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return this.ExecuteDataTable("SelectProdutoPeriodoCategoria", this.ListaParametros).ToList<ProdutoDTO>();
        }

        /// <summary>
        /// Company-scoped; each row maps to CategoriaSubCategoriaDTO.
        /// </summary>
        public List<CategoriaSubCategoriaDTO> SelectCategoriaSubCategoria(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return this.ExecuteDataTable("SelectCategoriaSubCategoria", this.ListaParametros).ToList<CategoriaSubCategoriaDTO>();
        }

        /// <summary>
        /// Company-scoped; each row maps to SubCategoriaMarcaDTO.
        /// </summary>
        public List<SubCategoriaMarcaDTO> SelectSubCategoriaMarca(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return this.ExecuteDataTable("SelectSubCategoriaMarca", this.ListaParametros).ToList<SubCategoriaMarcaDTO>();
        }

        /// <summary>
        /// Company-scoped; each row maps to DivulgacaoProdutoDTO.
        /// </summary>
        public List<DivulgacaoProdutoDTO> SelectDivulgacaoProduto(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return this.ExecuteDataTable("SelectDivulgacaoProduto", this.ListaParametros).ToList<DivulgacaoProdutoDTO>();
        }

        /// <summary>
        /// Company-scoped; each row maps to DivulgacaoProdutoTipoDivulgacaoDTO.
        /// </summary>
        public List<DivulgacaoProdutoTipoDivulgacaoDTO> SelectDivulgacaoProdutoTipoDivulgacao(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return this.ExecuteDataTable("SelectDivulgacaoProdutoTipoDivulgacao", this.ListaParametros).ToList<DivulgacaoProdutoTipoDivulgacaoDTO>();
        }

        /// <summary>
        /// Company-scoped; each row maps to PosicaoDivulgacaoProdutoDTO.
        /// </summary>
        public List<PosicaoDivulgacaoProdutoDTO> SelectPosicaoDivulgacaoProduto(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return this.ExecuteDataTable("SelectPosicaoDivulgacaoProduto", this.ListaParametros).ToList<PosicaoDivulgacaoProdutoDTO>();
        }

        /// <summary>
        /// Scoped by user id only; each SelectMeta row becomes a MetaDTO.
        /// </summary>
        public List<MetaDTO> SelectMeta(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectMeta", this.ListaParametros).ToList<MetaDTO>();
        }

        /// <summary>
        /// Runs the command named Select_Qtde_Semana_PDV, whose name differs from this method's,
        /// and maps its rows to ClienteRealizadoSemanaDTO.
        /// </summary>
        public List<ClienteRealizadoSemanaDTO> SelectClienteRealizadoSemana(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("Select_Qtde_Semana_PDV", this.ListaParametros).ToList<ClienteRealizadoSemanaDTO>();
        }

        /// <summary>
        /// Scoped by user id only; rows map to SelectFormularioRealizadoDiaDTO.
        /// </summary>
        public List<SelectFormularioRealizadoDiaDTO> SelectFormularioRealizadoDia(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectFormularioRealizadoDia", this.ListaParametros).ToList<SelectFormularioRealizadoDiaDTO>();
        }

        /// <summary>
        /// Scoped by user id only; rows map to SelectQuestionarioRealizadoDiaDTO.
        /// </summary>
        public List<SelectQuestionarioRealizadoDiaDTO> SelectQuestionarioRealizadoDia(int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            return this.ExecuteDataTable("SelectQuestionarioRealizadoDia", this.ListaParametros).ToList<SelectQuestionarioRealizadoDiaDTO>();
        }

        /// <summary>
        /// Sends both company and user ids, and each returned row becomes a UsuarioDTO.
        /// </summary>
        public List<UsuarioDTO> SelectUsuarioMultiplaEscolha(int IdEmpresa, int IdUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return this.ExecuteDataTable("SelectUsuarioMultiplaEscolha", this.ListaParametros).ToList<UsuarioDTO>();
        }
        /// <summary>
        /// Sends the user id with the date as a string, so the date format is again up to the
        /// SelectCEPValorMetro command; rows map to CEPValorMetroDTO.
        /// </summary>
        public List<CEPValorMetroDTO> SelectCEPValorMetro(int idUsuario, string Data)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            this.ListaParametros.Add(new SqlParameter("@Data", Data));
            return this.ExecuteDataTable("SelectCEPValorMetro", this.ListaParametros).ToList<CEPValorMetroDTO>();
        }
    }
}
