/*
 * Holds a school with client-style fields: company id, nullable IdBandeira, segment, client-type,
 * regime and typology ids, tax registrations, codes and names, and a list of ClienteEnderecoDTO
 * addresses. Only IdEmpresa is required. The address list is null until assigned.
 */
using QualeMex.Base;
using System.Collections.Generic;
using QualeMex.Clientes;

namespace QualeMex.Sports
{
    /// <summary>
    /// School (a client record) of the sports module, with its addresses.
    /// </summary>
    public class EscolaDTO : BaseDTO
    {
        public int? IdBandeira { get; set; }
        public int IdEmpresa { get; set; }
        public int? IdSegmento { get; set; }
        public int? IdTipoCliente { get; set; }
        public int? IdTipoRegime { get; set; }
        public int? IdTipologia { get; set; }
        public string CNPJ { get; set; }
        public string ChaveConta { get; set; }
        public string Codigo { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public List<ClienteEnderecoDTO> ListaClienteEndereco { get; set; }
        public string Nome { get; set; }
        public string RazaoSocial { get; set; }
    }
}
