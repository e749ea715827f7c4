/*
 * Entity for a client of a company, with names, tax ids, address, map position, classification ids
 * and its list of linked addresses. Other entities refer to it by IdCliente, among them visits,
 * audit rows and document and address links.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using System.Collections.Generic;

namespace WellaNix.Clientes
{
    /// <summary>
    /// A client (point of sale) of a company, with its address and position.
    /// </summary>
    public class Cliente : BaseEntidade
    {
        public string Nome { get; set; }
        public string RazaoSocial { get; set; }
        public string CNPJ { get; set; }
        /// <summary>
        /// Coordinates are non-nullable doubles, so an unknown position reads as 0,0.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string GUID { get; set; }
        public string Codigo { get; set; }
        public string Logo { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        /// <summary>
        /// CorFarol is free text; nothing here limits its values.
        /// </summary>
        public string CorFarol { get; set; }
        /// <summary>
        /// Classification ids are nullable, so a client can exist with none set; IdEmpresa is the
        /// one required owner id.
        /// </summary>
        public int? IdTipologia { get; set; }
        public int? IdTipoCliente { get; set; }
        public string Reponsavel { get; set; }
        public string Rede { get; set; }
        public int? IdBandeira { get; set; }
        public int IdEmpresa { get; set; }
        public int? IdAgenda { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public int? IdTipoRegime { get; set; }
        public string Concorrente { get; set; }
        public int? IdSegmento { get; set; }
        public int? IdHunter { get; set; }
        /// <summary>
        /// List of ClienteEndereco rows, each joining this client to one Endereco; being virtual
        /// lets Entity Framework load it lazily.
        /// </summary>
        public virtual List<ClienteEndereco> ListaClienteEndereco { get; set; }
    }
}
