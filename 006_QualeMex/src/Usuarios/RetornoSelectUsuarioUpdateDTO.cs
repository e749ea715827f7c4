/*
 * Flat record of a stored user as read back for editing: identity and login strings, company,
 * address parts with coordinates, nullable links to diretoria, regional, filial, cargo, canal,
 * superior and rotation day, employment fields, the current client, and entry and exit times.
 */
using System;

namespace QualeMex.Usuarios
{
    public class RetornoSelectUsuarioUpdateDTO
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string CPF { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Imagem { get; set; }
        public int IdEmpresa { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        /// <summary>
        /// These links are nullable, unlike the matching int fields of UsuarioCadastroDTO, so a
        /// null here has no direct counterpart in that type, where an unset link reads 0.
        /// </summary>
        public Nullable<int> IdDiretoria { get; set; }
        public Nullable<int> IdRegional { get; set; }
        public Nullable<int> IdFilial { get; set; }
        public Nullable<int> IdCargo { get; set; }
        public Nullable<int> IdCanal { get; set; }
        public Nullable<int> IdSuperior { get; set; }
        public Nullable<int> IdDiaSemanaRodizio { get; set; }
        /// <summary>
        /// IdEndereco is a single nullable id with the address parts flat beside it, whereas
        /// UsuarioCadastroDTO nests them in an EnderecoDTO.
        /// </summary>
        public Nullable<int> IdEndereco { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Celular { get; set; }
        public bool Ferista { get; set; }
        /// <summary>
        /// DataAdmissao is held as a string, so its format is whatever the source supplies and is
        /// not checked by this type.
        /// </summary>
        public string DataAdmissao { get; set; }
        public string PIS { get; set; }
        public string CarteiraTrabalho { get; set; }
        public int IdClienteAtual { get; set; }
        public string Cliente { get; set; }
        public string UFCliente { get; set; }
        public int IdEstadoCliente { get; set; }
        /// <summary>
        /// HoraEntrada and HoraSaida are a general pair; the fourteen fields after them give a
        /// separate entry and exit string for each of the seven day names from Segunda to Domingo.
        /// </summary>
        public string HoraEntrada { get; set; }
        public string HoraSaida { get; set; }
        public string HoraEntradaSegunda { get; set; }
        public string HoraSaidaSegunda { get; set; }
        public string HoraEntradaTerca { get; set; }
        public string HoraSaidaTerca { get; set; }
        public string HoraEntradaQuarta { get; set; }
        public string HoraSaidaQuarta { get; set; }
        public string HoraEntradaQuinta { get; set; }
        public string HoraSaidaQuinta { get; set; }
        public string HoraEntradaSexta { get; set; }
        public string HoraSaidaSexta { get; set; }
        public string HoraEntradaSabado { get; set; }
        public string HoraSaidaSabado { get; set; }
        public string HoraEntradaDomingo { get; set; }
        public string HoraSaidaDomingo { get; set; }
    }
}
