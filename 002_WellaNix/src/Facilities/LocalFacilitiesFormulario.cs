using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// LocalFacilitiesFormulario row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class LocalFacilitiesFormulario : BaseEntidade
    {
        public int IdLocalFacilities { get; set; }
        public int IdFormulario { get; set; }
    }
}
