using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// ChamadoHistorico row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ChamadoHistorico : BaseEntidade
    {
        public int IdChamado { get; set; }
        public int IdUsuario { get; set; }
        public string Descricao { get; set; }
        public DateTime DataReferencia { get; set; }
    }
}
