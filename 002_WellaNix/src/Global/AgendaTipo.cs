using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// The location type of a client agenda entry.
    /// </summary>
    public class AgendaTipo : BaseEntidade
    {
        public int IdUsuarioClienteAgenda { get; set; }
        public int IdTipoLocalizacaoAgenda { get; set; }
    }
}
