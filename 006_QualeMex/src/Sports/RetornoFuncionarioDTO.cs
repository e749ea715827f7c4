/*
 * Holds one flat employee row mixing user, address, hierarchy and client data. Only IdEmpresa is
 * required; every other id is nullable, so a row can lack an address, a superior, a hierarchy
 * level or a client. Each level carries its id beside its display name, such as IdCanal with Canal
 * and IdDiretoria with Diretoria. Latitude and Longitude are plain doubles, so they read 0 when
 * never set.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Sports
{
    /// <summary>
    /// Flat employee row from the procedure: user, address, hierarchy and client links, one row
    /// per link, regrouped by the repository.
    /// </summary>
    public class RetornoFuncionarioDTO : BaseDTO
    {
        public int? IdCanal { get; set; }
        public int? IdCargo { get; set; }
        public int? IdCliente { get; set; }
        public int? IdDiretoria { get; set; }
        public int IdEmpresa { get; set; }
        public int? IdEndereco { get; set; }
        public int? IdFilial { get; set; }
        public int? IdRegional { get; set; }
        public int? IdSuperior { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string CPF { get; set; }
        public string Canal { get; set; }
        public string Cargo { get; set; }
        public string Cidade { get; set; }
        public string Cliente { get; set; }
        public string Codigo { get; set; }
        public string Complemento { get; set; }
        public string Descricao { get; set; }
        public string Diretoria { get; set; }
        public string Escola { get; set; }
        public string Filial { get; set; }
        public string Imagem { get; set; }
        public double Latitude { get; set; }
        public string Login { get; set; }
        public string Logradouro { get; set; }
        public double Longitude { get; set; }
        public string Nome { get; set; }
        public string Numero { get; set; }
        public string Regional { get; set; }
        public string Senha { get; set; }
        public string Superior { get; set; }
        public string UF { get; set; }
    }
}
