/*
 * Stores values for one MetaMatinal row, repeating its decimal fields.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Produtos;
using WellaNix.Usuarios;

namespace WellaNix.Metas
{
    public class MetaMatinalUsuario : BaseEntidade
    {        
        public int IdMetaMatinal { get; set; }
        [ForeignKey("IdMetaMatinal")]
        public virtual MetaMatinal MetaMatinal { get; set; }

        public decimal Valor { get; set; }

        public decimal Sugestao { get; set; }

        /// <summary>
        /// Kept as text rather than DateTime, so the database neither validates it as a date nor
        /// orders it by date.
        /// </summary>
        public string DataReferencia { get; set; }

        public decimal Valorcx { get; set; }
        public decimal Valorkg { get; set; }
    }
}
