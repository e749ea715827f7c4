/*
 * Registration payload for a user: identity and login strings, company, a client id array, int
 * links to diretoria, regional, filial, cargo, canal and superior, a nested EnderecoDTO,
 * employment fields, contacts, working hours and a list of address links.
 */
using QualeMex.Base;
using QualeMex.Cargos;
using QualeMex.Global;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Usuarios
{
    public class UsuarioCadastroDTO : BaseDTO
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string CPF { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Imagem { get; set; }
        public int IdEmpresa { get; set; }
        /// <summary>
        /// IdCliente is an array, so several clients can travel at once, while IdClienteAtual holds
        /// a single current one.
        /// </summary>
        public int[] IdCliente { get; set; }
        /// <summary>
        /// These six links are plain ints, so an unset value reads 0 rather than null;
        /// IdDiaSemanaRodizio just below is the only nullable id.
        /// </summary>
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int IdCargo { get; set; }
        public int IdCanal { get; set; }
        public int IdSuperior { get; set; }
        public Nullable<int> IdDiaSemanaRodizio { get; set; }
        /// <summary>
        /// The address is one nested EnderecoDTO here, while ListaUsuarioEndereco at the end holds
        /// any number of UsuarioEnderecoDTO links.
        /// </summary>
        public EnderecoDTO Endereco { get; set; }
        public string Celular { get; set; }
        public bool Ferista { get; set; }
        public string DataAdmissao { get; set; }
        public string PIS { get; set; }
        public string CarteiraTrabalho { get; set; }
        public int IdClienteAtual { get; set; }
        public string Cliente { get; set; }
        public string UFCliente { get; set; }
        public int IdEstadoCliente { get; set; }
        public List<ContatoDTO> ListaContato { get; set; }
        /// <summary>
        /// A general entry and exit pair, then one pair per day name from Segunda to Domingo, all
        /// strings with no format enforced by this type.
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
        /// <summary>
        /// Declared virtual, so a derived type can override it.
        /// </summary>
        public virtual List<UsuarioEnderecoDTO> ListaUsuarioEndereco { get; set; }
    }
}
