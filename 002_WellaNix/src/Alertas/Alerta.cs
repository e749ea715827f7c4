using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// An alert a company sets up, with its rule type and the hour it fires.
    /// </summary>
    public class Alerta : BaseEntidade
    {
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public int IdTipoAlerta { get; set; }
        public string Hora { get; set; }
        public int IdTipoRegraAlerta { get; set; }
        public int PreAlarme { get; set; }
        public int IdEmpresa { get; set; }
    }
}
