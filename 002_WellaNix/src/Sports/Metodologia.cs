/*
 * Entity for a Metodologia with Titulo, Descricao and an Ordem integer within an Empresa.
 * MetodologiaImagem and MetodologiaLeitura refer back to it through IdMetodologia.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Metodologia : BaseEntidade
    {
        public String Titulo { get; set; }
        public String Descricao { get; set; }
        public Int32 Ordem { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
