/*
 * Entity for the header of an evaluation. It places the executor in the hierarchy, optionally
 * names the promoter, the evaluated person and the managers above, and holds type, sub-feature
 * type, score, app version and dates. Client visits and answers point back to it through
 * IdAvaliacao.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// An evaluation made by an executor within the company hierarchy.
    /// </summary>
    public class Avaliacao : BaseEntidade
    {
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int? IdDiretor { get; set; }
        public int? IdGerenteRegional { get; set; }
        public int? IdGerenteFilial { get; set; }
        public int? IdSupervisor { get; set; }
        /// <summary>
        /// Promoter and evaluated person are optional ids, but IdCargoAvaliado is a required int,
        /// so it reads 0 when no evaluated person's role is set.
        /// </summary>
        public int? IdPromotor { get; set; }
        public int IdExecutor { get; set; }
        public int IdCargoExecutor { get; set; }
        public int? IdAvaliado { get; set; }
        public int IdCargoAvaliado { get; set; }
        public int IdEmpresa { get; set; }
        public int IdTipoAvaliacao { get; set; }
        public int IdTipoSubFuncionalidade { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// The header score is stored on its own; nothing in this class derives it from visit or
        /// answer scores.
        /// </summary>
        public decimal Nota { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        /// <summary>
        /// IdAluno is non-nullable, so it is 0 when not set.
        /// </summary>
        public int IdAluno { get; set; }
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
    }
}
