/*
 * Entity for a numbered process tied to a company, a user and a status, recording the app version
 * and the start date and time as text.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// A process run by a user, numbered and tracked by status.
    /// </summary>
    public class Processo : BaseEntidade
    {
        public string NumeroProcesso { get; set; }
        public string GUID { get; set; }
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
        public int IdStatusProcesso { get; set; }
        public int IdUsuario { get; set; }
        public string VersaoApp { get; set; }
        public int IdJsonRetorno { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        /// <summary>
        /// A second process id held on the process row itself; nothing in this class ties it to any
        /// other record.
        /// </summary>
        public int IdProcesso { get; set; }
        public string DetalheProcesso { get; set; }
        /// <summary>
        /// Start date and start time are two separate strings, so comparing or sorting processes
        /// needs both parsed together.
        /// </summary>
        public string DataInicio { get; set; }
        public string HoraInicio { get; set; }
    }
}
