/*
 * Flat record that ties a client entry to a point given as double Latitude and Longitude, plus
 * street, number, district, city and UF text, positioned by an integer Ordem.
 */
using System;

namespace QualeMex.Roteirizacao
{
    public class EnderecoLocalizacaoDTO
    {
        public int Ordem { get; set; }
        public string CNPJ { get; set; }
        public int IdCliente { get; set; }
        /// <summary>
        /// IdTipoCliente is nullable, so a missing type reads as null, while IdCliente is a plain
        /// int that reads 0 when unset.
        /// </summary>
        public Nullable<int> IdTipoCliente { get; set; }
        public string TipoCliente { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
    }
}
