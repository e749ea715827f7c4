/*
 * Entity for a facilities location holding only a name, referred to by IdLocalFacilities.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// A facilities location.
    /// </summary>
    public class LocalFacilities : BaseEntidade
    {
        public string Nome { get; set; }
    }
}
