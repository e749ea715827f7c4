using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Opening hours of a client on one weekday.
    /// </summary>
    public class ClienteCargaHoraria : BaseEntidade
    {
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
        public int IdCliente { get; set; }
        public int DiaSemana { get; set; }
    }
}
