using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// Links a facilities location to a form.
    /// </summary>
    public class LocalFacilitiesFormulario : BaseEntidade
    {
        public int IdLocalFacilities { get; set; }
        public int IdFormulario { get; set; }
    }
}
