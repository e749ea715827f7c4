using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A user's agenda for one day and feature.
    /// </summary>
    public class Agenda : BaseEntidade
    {
        public DateTime DataReferencia { get; set; }
        public int IdUsuario { get; set; }
        public int IdTipoFuncionalidade { get; set; }
    }
}
