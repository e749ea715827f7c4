/*
 * Call log entry for one user, holding contact, number, type, Data, duration and a GUID string.
 */
using WellaNix.Base;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class HistoricoChamadas : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public string Contato { get; set; }
        public string Numero { get; set; }
        public string Tipo { get; set; }
        public DateTime Data { get; set; }
        /// <summary>
        /// Duracao and Tipo are free text, so durations cannot be summed or compared without
        /// parsing them first.
        /// </summary>
        public string Duracao { get; set; }
        public string GUID { get; set; }
    }
}
