/*
 * Holds a decimal amount per Usuario, Empresa and month, classified by a Valor type reference.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace WellaNix.Pedidos
{
    public class Verba : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int Mes { get; set; }
        public int Ano { get; set; }    
        public int IdTipoVerba { get; set; }
        [ForeignKey("IdTipoVerba")]
        public virtual Valor TipoVerba { get; set; }

        /// <summary>
        /// Shares its name with the Valor type of TipoVerba without clashing, because type
        /// positions resolve only type names.
        /// </summary>
        public Decimal Valor { get; set; }
    }
}
