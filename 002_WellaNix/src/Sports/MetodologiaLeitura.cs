/*
 * Entity holding InicioLeitura, TerminoLeitura, a DocumentoLido flag and a GUID string for a
 * Usuario and a Metodologia. It also has required links to a JsonRetorno and an Empresa.
 */
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class MetodologiaLeitura : BaseEntidade
    {
        /// <summary>
        /// IdJsonRetorno is a required Int32, so every row must reference an existing JsonRetorno
        /// row from WellaNix.Avaliacoes.
        /// </summary>
        public Int32 IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }
        public Int32 IdMetodologia { get; set; }
        [ForeignKey("IdMetodologia")]
        public virtual Metodologia Metodologia { get; set; }
        public Int32 IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        public String GUID { get; set; }
        public DateTime InicioLeitura { get; set; }
        /// <summary>
        /// TerminoLeitura is not checked against InicioLeitura.
        /// </summary>
        public DateTime TerminoLeitura { get; set; }
        public Boolean DocumentoLido { get; set; }
    }
}
