/*
 * Join entity attaching a Documento to a Responsavel, the counterpart of AlunoDocumento; both keys
 * are required and each row holds one pairing.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ResponsavelDocumento : BaseEntidade
    {

        public int IdResponsavel { get; set; }

        [ForeignKey("IdResponsavel")]
        public virtual Responsavel Responsavel { get; set; }

        public int IdDocumento { get; set; }

        [ForeignKey("IdDocumento")]
        public virtual Documento Documento { get; set; }


    }
}
