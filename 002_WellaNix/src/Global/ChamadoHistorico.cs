using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// An entry in the history of a support ticket.
    /// </summary>
    public class ChamadoHistorico : BaseEntidade
    {
        public int IdChamado { get; set; }
        public int IdUsuario { get; set; }
        public string Descricao { get; set; }
        public DateTime DataReferencia { get; set; }
    }
}
