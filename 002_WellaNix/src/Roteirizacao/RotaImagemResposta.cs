/*
 * Entity holding one Imagem string, stored as Varchar(MAX), with an Observacao. It connects to
 * other rows only through the GUIDRota string, which has no foreign key.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class RotaImagemResposta : BaseEntidade
    {
        public string GUID { get; set; }
        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public string GUIDRota { get; set; }
    }
}
