/*
 * Stores a text payload in Arquivo, typed through a Valor entry, and is attached to Aluno or
 * Responsavel by link entities.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Documento : BaseEntidade
    {
        public string GUID { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string Arquivo { get; set; }
        public int IdTipoDocumento { get; set; }

        [ForeignKey("IdTipoDocumento")]
        public virtual Valor TipoDocumento { get; set; }
        /// <summary>
        /// Kept as a string, so no date format is enforced.
        /// </summary>
        public string DataVencimento { get; set; }
    }
}
