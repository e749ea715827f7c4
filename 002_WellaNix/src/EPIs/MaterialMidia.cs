using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// MaterialMidia row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class MaterialMidia : BaseEntidade
    {
        public int IdMaterial { get; set; }
        public int IdMidia { get; set; }
    }
}
