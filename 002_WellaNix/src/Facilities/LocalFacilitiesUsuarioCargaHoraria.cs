using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// Working hours of a user at a facilities location.
    /// </summary>
    public class LocalFacilitiesUsuarioCargaHoraria : BaseEntidade
    {
    }
}
