/*
 * Stores a reported occurrence for a user within an Empresa, with an image, a free-text
 * observation and an optional TipoOcorrencia drawn from Valor.
 */
namespace WellaNix.PontoEletronico
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class OcorrenciaPontoEletronico : BaseEntidade
    {
        /// <summary>
        /// None of these strings has a MaxLength or Column attribute, so their column size follows
        /// the mapping defaults.
        /// </summary>
        public string GUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }

        public int? IdTipoOcorrencia { get; set; }
        [ForeignKey("IdTipoOcorrencia")]
        public virtual Valor TipoOcorrencia { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
