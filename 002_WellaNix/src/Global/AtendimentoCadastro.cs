/*
 * Entity for a registered person, tied to the user and company that recorded it. Its send and
 * completion timestamps are non-nullable and read DateTime.MinValue when unset.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A person registered for service records.
    /// </summary>
    public class AtendimentoCadastro : BaseEntidade
    {
        public string Nome { get; set; }
        public string Documento { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdJsonRetorno { get; set; }
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
    }
}
