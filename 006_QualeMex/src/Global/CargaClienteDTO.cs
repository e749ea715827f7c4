/*
 * One row of a client import, with every value except the company id kept as raw text.
 */
namespace QualeMex.Global
{
    /// <summary>
    /// Spreadsheet row of a client import, address included; typology, segment and banner are
    /// found by code.
    /// </summary>
    public class CargaClienteDTO
    {
        public int IdEmpresa { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string CNPJ { get; set; }
        public string Cidade { get; set; }
        public string Codigo { get; set; }
        /// <summary>
        /// Banner, segment and typology are given as code strings, not ids.
        /// </summary>
        public string Codigo_Bandeira { get; set; }
        public string Codigo_Segmento { get; set; }
        public string Codigo_Tipologia { get; set; }
        public string Complemento { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        /// <summary>
        /// Latitude and Longitude are strings here, unlike the doubles on the audit DTO, so they
        /// must be parsed before use.
        /// </summary>
        public string Latitude { get; set; }
        public string Logradouro { get; set; }
        public string Longitude { get; set; }
        public string Nome { get; set; }
        public string Numero { get; set; }
        public string RazaoSocial { get; set; }
        public string UF { get; set; }
    }
}
