/*
 * Join entity that links one client to one document, with a navigation to each.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Sports;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Links a client to a document.
    /// </summary>
    public class ClienteDocumento : BaseEntidade
    {
        public int IdCliente { get; set; }
        /// <summary>
        /// Both keys are required ints, so each row needs a client and a document; nothing here
        /// prevents two rows with the same pair.
        /// </summary>
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public int IdDocumento { get; set; }
        [ForeignKey("IdDocumento")]
        public virtual Documento Documento { get; set; }
    }
}
