using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// LocalFacilities row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class LocalFacilities : BaseEntidade
    {
        public string Nome { get; set; }
    }
}
