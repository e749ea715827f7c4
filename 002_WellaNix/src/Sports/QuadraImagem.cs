/*
 * Attaches an image payload, stored as Varchar(MAX) text, and a GUID string to a required Quadra;
 * several rows may share one Quadra.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class QuadraImagem : BaseEntidade
    {

        public int IdQuadra { get; set; }

        [ForeignKey("IdQuadra")]
        public virtual Quadra Quadra { get; set; }
        public string GUID { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }

    }
}
