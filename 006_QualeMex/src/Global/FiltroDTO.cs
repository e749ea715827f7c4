/*
 * Carries the criteria of one filter: a filter name and field, an id, a description and a filter
 * type id. It then holds optional ids for many entities and hierarchy levels, and a date range.
 * Since every optional criterion is int?, an unset one is null rather than 0, so it can be told
 * apart from a real id.
 */
using System;

namespace QualeMex.Global
{
    public class FiltroDTO
    {
        public string NomeFiltro { get; set; }
        public string CampoFiltro { get; set; }
        public int Id { get; set; }
        public string Descricao { get; set; }
        public int IdTipoFiltro { get; set; }
        /// <summary>
        /// From here through IdTipoAluno, every member is int? and stays null until set.
        /// </summary>
        public int? IdDiretoria { get; set; }
        public int? IdRegional { get; set; }
        public int? IdFilial { get; set; }
        public int? IdDiretor{ get; set; }
        public int? IdGerenteRegional { get; set; }
        public int? IdGerenteFilial { get; set; }
        public int? IdSupervisor { get; set; }
        public int? IdPromotor { get; set; }
        public int? IdCategoria { get; set; }
        public int? IdSubCategoria { get; set; }
        public int? IdProduto { get; set; }
        public int? IdMarca { get; set; }
        public int? IdRede { get; set; }
        public int? IdBandeira { get; set; }
        public int? IdCliente { get; set; }
        public int? IdEscola { get; set; }
        public int? IdProdutoSports { get; set; }
        public int? IdCategoriaSports { get; set; }
        public int? IdTurma { get; set; }
        public int? IdQuadra { get; set; }
        public int? IdSexo { get; set; }
        public int? IdPeDominante { get; set; }
        public int? IdColegio { get; set; }
        public int? IdTamanhoUniforme { get; set; }
        public int? IdClubePreferencia { get; set; }
        public int? IdTipoAluno { get; set; }
        /// <summary>
        /// DataInicio and DataFim are non-nullable, so they hold DateTime.MinValue when unset, and
        /// nothing here checks that the start comes before the end.
        /// </summary>
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
    }
}
