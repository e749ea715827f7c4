/*
 * Target for a user within a company on a reference date, optionally scoped by a Valor type, a
 * form, a subcategory, a branch and a region. Only the user and company keys are required; the
 * other five are nullable.
 */
using WellaNix.Base;
using WellaNix.Formularios;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Meta : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        /// <summary>
        /// ValorMeta and ValorMetaDecimal are independent columns; setting one leaves the other
        /// unchanged, 0 by default.
        /// </summary>
        public int ValorMeta { get; set; }

        public DateTime DataReferencia { get; set; }

        public int? IdTipoMeta { get; set; }
        [ForeignKey("IdTipoMeta")]
        public virtual Valor TipoMeta { get; set; }

        /// <summary>
        /// Each of these optional keys narrows the target only when set; null leaves that dimension
        /// unscoped.
        /// </summary>
        public int? IdFormulario { get; set; }
        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdSubCategoria { get; set; }
        [ForeignKey("IdSubCategoria")]
        public virtual SubCategoria SubCategoria { get; set; }

        public int? IdFilial { get; set; }
        [ForeignKey("IdFilial")]
        public virtual Filial Filial { get; set; }

        public int? IdRegional { get; set; }
        [ForeignKey("IdRegional")]
        public virtual Regional Regional { get; set; }

        public decimal ValorMetaDecimal { get; set; }
    }
}
