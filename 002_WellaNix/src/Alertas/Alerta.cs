using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Alertas
{
    /// <summary>
    /// Alerta row; its columns are the fields that its callers and its DTO use.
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
