/*
 * Result record for one user, company and branch, holding Objetivo, Faturamento, Troca and Total
 * figures.
 */
using WellaNix.Base;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class MetaApuracao : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Non-nullable here, unlike in Meta, so every result must name a branch.
        /// </summary>
        public int IdFilial { get; set; }
        [ForeignKey("IdFilial")]
        public virtual Filial Filial { get; set; }
        /// <summary>
        /// Every figure is a string, so totals or comparisons need parsing and depend on number
        /// format; 1.234,56 reads as 1234.56 under pt-BR but fails or misreads under invariant
        /// culture.
        /// </summary>
        public string Objetivo { get; set; }
        public string Faturamento { get; set; }
        public string CobrancaFaturamento { get; set; }
        public string TrocaPonderado { get; set; }
        public string TrocaReal { get; set; }
        public string CobrancaTroca { get; set; }
        public string FaturamentoTotal { get; set; }
        public string Troca { get; set; }
        public string Total { get; set; }
    }
}
