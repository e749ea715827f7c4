/*
 * A client model for the app with identity, coordinates, one flattened address, tipologia, client
 * type, and flag and network names. Most of its members are marked CampoApp.
 */
using ZenraVel.Atributos;
using QualeMex.Base;
using System;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace QualeMex.Clientes
{
    public class ClienteDTO : BaseDTO
    { 

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string RazaoSocial { get; set; }

        [CampoApp]
        public string CNPJ { get; set; }

        [CampoApp]
        public double Latitude { get; set; }

        [CampoApp]
        public double Longitude { get; set; }

        /// <summary>
        /// GUID has no CampoApp mark, and neither do IdEmpresa, IdAgenda or the address list,
        /// unlike the rest of the members.
        /// </summary>
        public string GUID { get; set; }

        [CampoApp]
        public string Codigo { get; set; }

        [CampoApp]
        public string Logo { get; set; }

        [CampoApp]
        public String Logradouro { get; set; }

        [CampoApp]
        public String Numero { get; set; }

        [CampoApp]
        public String Complemento { get; set; }

        [CampoApp]
        public String Bairro { get; set; }

        [CampoApp]
        public String CEP { get; set; }

        [CampoApp]
        public String Cidade { get; set; }

        [CampoApp]
        public String UF { get; set; }

        [CampoApp]
        public string CorFarol { get; set; }

        /// <summary>
        /// These ids are nullable, while IdBandeira below is a plain int that reads as 0 when
        /// unset.
        /// </summary>
        [CampoApp]
        public int? IdTipologia { get; set; }

        [CampoApp]
        public int? IdTipoCliente { get; set; }

        [CampoApp]
        public string Tipologia { get; set; }

        [CampoApp]
        public string Reponsavel { get; set; }

        [CampoApp]
        public string Bandeira { get; set; }

        [CampoApp]
        public string Rede { get; set; }

        [CampoApp]
        public int IdBandeira { get; set; }

        public int IdEmpresa { get; set; }

        /// <summary>
        /// Null when no agenda id is set, whereas IdEmpresa beside it defaults to 0.
        /// </summary>
        public int? IdAgenda { get; set; }

        /// <summary>
        /// Virtual, so derived classes can override it. It is null until assigned, so callers check
        /// it before iterating.
        /// </summary>
        public virtual List<ClienteEnderecoDTO> ListaClienteEndereco { get; set; }

    }
}
