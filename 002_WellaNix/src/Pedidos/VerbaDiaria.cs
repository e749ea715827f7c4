/*
 * Daily counterpart of Verba, with the same Usuario, Empresa, Valor type and decimal amount, keyed
 * to a DataReferencia date instead of Mes and Ano.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace WellaNix.Pedidos
{
    public class VerbaDiaria : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset value stores DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DataReferencia { get; set; }
        public int IdTipoVerba { get; set; }
        [ForeignKey("IdTipoVerba")]
        public virtual Valor TipoVerba { get; set; }

        public Decimal Valor { get; set; }      
   
    }
}
