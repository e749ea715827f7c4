/*
 * Holds one customer record as flat properties: an integer code, trade and legal names, tax
 * registrations, an address split into parts, and a text GUID. Every field except the code is a
 * plain string.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaClienteBrasabex : BaseEntidade
    {
        /// <summary>
        /// Integer, whereas every property of CargaClienteBrasabexSapiens is a string.
        /// </summary>
        public int Codigo { get; set; }
        public string NomeFantasia { get; set; }
        public string RazaoSocial { get; set; }
        public string CgcCnpj { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string GUID { get; set; }
    }
}
