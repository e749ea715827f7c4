/*
 * An editing payload for one client in the app. SelectClienteAppEdicaoDTO holds the client id plus
 * lists of SelectEndereco and SelectContato rows, and each row repeats the client id.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;


namespace QualeMex.Clientes
{
    public class SelectClienteAppEdicaoDTO
    {
        [CampoApp]
        public int IdCliente { get; set; }
        /// <summary>
        /// Both lists are null until assigned, so callers must tell a null list apart from an empty
        /// one.
        /// </summary>
        [CampoApp]
        public List<SelectEndereco> ListaEndereco { get; set; }
        [CampoApp]
        public List<SelectContato> ListaContato { get; set; }
    }
    public class SelectEndereco
    {
        /// <summary>
        /// This repeats the parent IdCliente, and nothing here keeps the two values equal.
        /// </summary>
        [CampoApp]
        public int IdCliente { get; set; } 
        [CampoApp]
        public int IdEndereco { get; set; }
        [CampoApp]
        public string CEP { get; set; }
        [CampoApp]
        public string Logradouro { get; set; }
        [CampoApp]
        public string Numero { get; set; }
        [CampoApp]
        public string Bairro { get; set; }
        [CampoApp]
        public int IdCidade { get; set; }
        [CampoApp]
        public string Cidade { get; set; }
        /// <summary>
        /// The only nullable id in the address row; IdCidade and IdUF read 0 when unset.
        /// </summary>
        [CampoApp]
        public int? IdTipoEndereco { get; set; }
        [CampoApp]
        public string TipoEndereco { get; set; }
        [CampoApp]
        public int IdUF { get; set; }
        [CampoApp]
        public string UF { get; set; }

    }

    public class SelectContato
    {     
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public int IdContato { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        /// <summary>
        /// The contact type's id and name travel together.
        /// </summary>
        [CampoApp]
        public int IdTipoContato { get; set; }
        [CampoApp]
        public string TipoContato { get; set; }
    }
}
