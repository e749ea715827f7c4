/*
 * Entity for a contact at a school. It carries both code identifiers, the client it belongs to and
 * its role, plus counts of collections and classes.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A school contact and the roles it takes.
    /// </summary>
    public class ContatoIS : BaseEntidade
    {
        public string CodigoIS { get; set; }
        public string CodigoProtheus { get; set; }
        public int IdCliente { get; set; }
        public string Escola { get; set; }
        public string Nome { get; set; }
        public int IdCargoIS { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// Three independent flags, so one contact can be the order, NPS and finance contact at
        /// once.
        /// </summary>
        public bool ResponsavelPedido { get; set; }
        public bool ContatoNPS { get; set; }
        public bool ContatoFinanceiro { get; set; }
        public int Colecoes { get; set; }
        public int QuantidadeTurmas { get; set; }
    }
}
