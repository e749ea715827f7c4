/*
 * Staging entity for client rows from an external load, keeping values in the form the feed sends
 * them, with the Varejo and Industria flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// Client row loaded from the Cyvilia feed.
    /// </summary>
    public class CargaClienteCyvilia : BaseEntidade
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string CNPJ { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string Rede { get; set; }
        public string Bandeira { get; set; }
        /// <summary>
        /// Coordinates are strings here but doubles on Cliente, so copying them across needs a
        /// parse that can fail on bad text.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string RNum { get; set; }
        /// <summary>
        /// IdTabela is text here but an int on the product load row, so matching the two needs a
        /// conversion.
        /// </summary>
        public string IdTabela { get; set; }
        public string TipoPagamento { get; set; }
        public bool Varejo { get; set; }
        public bool Industria { get; set; }
    }
}
