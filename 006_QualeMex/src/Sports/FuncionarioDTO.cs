/*
 * Flat employee record that pairs an integer key with a display-name string for each related
 * entity, and adds a nested address and lists of clients, addresses and workloads. Keys and names
 * are independent properties, so setting IdCargo leaves Cargo unchanged.
 */
namespace QualeMex.Sports
{
    using System.Collections.Generic;
    using Base;
    using Clientes;
    using Global;
    using Usuarios;

    public class FuncionarioDTO : BaseDTO
    {
        public string Escola { get; set; }
        public string Codigo { get; set; }

        public string Nome { get; set; }

        public string Descricao { get; set; }

        public string CPF { get; set; }

        public string Login { get; set; }

        public string Senha { get; set; }

        public string Imagem { get; set; }

        public int IdEmpresa { get; set; }

        /// <summary>
        /// This is an array, unlike the other Id fields, so one employee can carry several client
        /// keys while Cliente stays a single string.
        /// </summary>
        public int[] IdCliente { get; set; }

        public string Cliente { get; set; }

        public int IdDiretoria { get; set; }

        public string Diretoria { get; set; }

        public int IdRegional { get; set; }

        public string Regional { get; set; }

        public int IdFilial { get; set; }

        public string Filial { get; set; }

        public int IdCargo { get; set; }

        public string Cargo { get; set; }

        public int IdCanal { get; set; }

        public string Canal { get; set; }

        /// <summary>
        /// Null is allowed here, unlike the other keys, which default to 0.
        /// </summary>
        public int? IdSuperior { get; set; }

        public string Superior { get; set; }

        public EnderecoDTO Endereco { get; set; }

        /// <summary>
        /// These virtual lists can be overridden in derived classes; none has an initializer, so
        /// each starts null.
        /// </summary>
        public virtual List<ClienteDTO> ListaCliente { get; set; }

        public virtual List<UsuarioEnderecoDTO> ListaUsuarioEndereco { get; set; }

        public virtual List<UsuarioCargaHorariaDTO> ListaUsuarioCargaHoraria { get; set; }
    }
}
