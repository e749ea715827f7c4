/*
 * Staging entity for user rows from an external load, linking each CPF to a supervisor's CPF.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// User row loaded from the Cyvilia feed.
    /// </summary>
    public class CargaUsuariosCyvilia : BaseEntidade
    {
        public string Codigo { get; set; }
        /// <summary>
        /// The supervisor is referenced by CPF text rather than an id, so linking needs a lookup by
        /// that value.
        /// </summary>
        public string CPFSupervisor { get; set; }
        public string CPF { get; set; }
        public string Nome { get; set; }
        public bool Varejo { get; set; }
        public bool Industria { get; set; }
    }
}
