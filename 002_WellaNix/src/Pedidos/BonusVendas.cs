/*
 * Defines a bonus entry for one Empresa, optionally classified by a TipoIndicador through the
 * nullable key.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;

namespace WellaNix.Pedidos
{
    public class BonusVendas : BaseEntidade
    {
        public string Nome { get; set; }
        public string Indicador { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Valor is a string, so any numeric use must parse it first.
        /// </summary>
        public string Valor { get; set; }

        public int IdEmpresa { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public Nullable<int> IdTipoIndicador { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("IdTipoIndicador")]
        public virtual TipoIndicador TipoIndicador { get; set; }
    }
}
