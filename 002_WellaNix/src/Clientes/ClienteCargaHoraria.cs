using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteCargaHoraria row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteCargaHoraria : BaseEntidade
    {
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
        public int IdCliente { get; set; }
        public int DiaSemana { get; set; }
    }
}
