/*
 * Entity recording a Decimal Quantidade of a ProdutoSports under a TipoFluxoItemEstoque taken from
 * Valor, tied to a Usuario, an Empresa, a Cliente and optionally a VendaSports.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class EstoqueSports : BaseEntidade
    {
        
        public Int32 IdTipoFluxoItemEstoque { get; set; }
        [ForeignKey("IdTipoFluxoItemEstoque")]
        public virtual Valor TipoFluxoItemEstoque { get; set; }
        public Int32 IdProdutoSports { get; set; }
        [ForeignKey("IdProdutoSports")]
        public virtual ProdutoSports ProdutoSports { get; set; }
        /// <summary>
        /// Quantidade has no sign or range rule here, and as a Decimal it accepts fractional
        /// amounts.
        /// </summary>
        public Decimal Quantidade { get; set; }
        public Nullable<Int32> IdVendaSports { get; set; }
        [ForeignKey("IdVendaSports")]
        public virtual VendaSports VendaSports { get; set; }
        public Int32 IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        /// <summary>
        /// Unlike the optional IdVendaSports, IdCliente is a required Int32, so every row must name
        /// a Cliente even when no VendaSports is linked.
        /// </summary>
        public Int32 IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
    }
}
