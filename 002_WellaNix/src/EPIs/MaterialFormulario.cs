using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// MaterialFormulario row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class MaterialFormulario : BaseEntidade
    {
        public int IdMaterial { get; set; }
        public int IdFormulario { get; set; }
    }
}
