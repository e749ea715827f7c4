/*
 * Pairs a material id with a form id on top of BaseEntidade.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    public class MaterialFormulario : BaseEntidade
    {
        public int IdMaterial { get; set; }
        public int IdFormulario { get; set; }
    }
}
