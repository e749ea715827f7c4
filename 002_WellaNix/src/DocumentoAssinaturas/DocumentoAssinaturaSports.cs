/*
 * Same shape as DocumentoAssinatura except that the signer is IdAluno instead of IdUsuario, so the
 * two kinds of signer are stored in separate entities.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.DocumentoAssinaturas
{
    /// <summary>
    /// A document a student signs, by month and year of reference.
    /// </summary>
    public class DocumentoAssinaturaSports : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdTipoDocumentoAssinatura { get; set; }
        public string URLDocumento { get; set; }
        public int IdEmpresa { get; set; }
        public int IdAluno { get; set; }
        /// <summary>
        /// The adding user is optional, while the student id is required.
        /// </summary>
        public int? IdUsuarioInclusao { get; set; }
        public int IdStatusDocumentoAssinatura { get; set; }
        public string Assinatura { get; set; }
        /// <summary>
        /// Stays null until a signing date is set.
        /// </summary>
        public DateTime? DataAssinatura { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// Month and year are separate ints; nothing here keeps the month within 1 to 12.
        /// </summary>
        public int MesReferencia { get; set; }
        public int AnoReferencia { get; set; }
    }
}
