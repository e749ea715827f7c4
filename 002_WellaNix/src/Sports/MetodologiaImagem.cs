/*
 * Entity pairing an Imagem string and a GUID string with one Metodologia. Several rows may share
 * the same IdMetodologia.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class MetodologiaImagem : BaseEntidade
    {
        public Int32 IdMetodologia { get; set; }
        [ForeignKey("IdMetodologia")]
        public virtual Metodologia Metodologia { get; set; }
        public String GUID { get; set; }
        public String Imagem { get; set; }
    }
}
