/*
 * Central user entity. It holds identification and login fields with length limits, optional links
 * to Empresa, Companhia and Idioma, and employment fields kept as strings. It also holds
 * collections of UsuarioEndereco, UsuarioContato, UsuarioCargo, UsuarioEmpresa, UsuarioFilial and
 * UsuarioRegional rows, each of which points back here through its IdUsuario.
 */
using WellaNix.Base;
using WellaNix.Cargos;
using WellaNix.Global;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class Usuario : BaseEntidade
    {
        [MaxLength(50)]
        public string Codigo { get; set; }
        [Required]
        public string Nome { get; set; }
        /// <summary>
        /// MaxLength(14) bounds CPF, and any formatting characters count toward the 14.
        /// </summary>
        [MaxLength(14)]
        public string CPF { get; set; }
        [Required]
        [MaxLength(100)]
        public string Login { get; set; }
        /// <summary>
        /// Senha is a plain string, and whatever is stored in it must fit within 100 characters.
        /// </summary>
        [Required]
        [MaxLength(100)]
        public string Senha { get; set; }

        /// <summary>
        /// Both keys are nullable, so a Usuario can exist with no Empresa or Companhia.
        /// ListaUsuarioEmpresa holds further Empresa links separately.
        /// </summary>
        public int? IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdCompanhia { get; set; }
        [ForeignKey("IdCompanhia")]
        public virtual Companhia Companhia { get; set; }

        public string Imagem { get; set; }
        /// <summary>
        /// DataDesativado is nullable, and a null value means no deactivation date is set.
        /// </summary>
        public DateTime? DataDesativado { get; set; }
        /// <summary>
        /// IdDiaSemanaRodizio has no ForeignKey or navigation property, so it maps as a plain int
        /// column.
        /// </summary>
        public int? IdDiaSemanaRodizio { get; set; }
        [MaxLength(100)]
        public string Celular { get; set; }
        public bool Ferista { get; set; }
        public bool Terceiro { get; set; }

        /// <summary>
        /// Idioma is not declared virtual, so a lazy-loading proxy cannot override it. It is loaded
        /// only when a query includes it.
        /// </summary>
        public int? IdIdioma { get; set; }
        [ForeignKey("IdIdioma")]
        public Idioma Idioma { get; set; }

        /// <summary>
        /// DataAdmissao, HoraEntrada and HoraSaida are strings, so the type checks no date or time
        /// format.
        /// </summary>
        public string DataAdmissao { get; set; }

        [MaxLength(100)]
        public string PIS { get; set; }
        [MaxLength(100)]
        public string CarteiraTrabalho { get; set; }
        [MaxLength(15)]
        public string HoraEntrada { get; set; }
        [MaxLength(15)]
        public string HoraSaida { get; set; }
        [MaxLength(100)]
        public string Email { get; set; }
        [MaxLength(500)]
        public string Descricao { get; set; }
        /// <summary>
        /// These are virtual collections filled from rows whose IdUsuario points here. They are not
        /// initialized, so they stay null until loaded or assigned.
        /// </summary>
        public virtual List<UsuarioEndereco> ListaUsuarioEndereco { get; set; }
        public virtual List<UsuarioContato> ListaUsuarioContato { get; set; }
        public virtual List<UsuarioCargo> ListaUsuarioCargo { get; set; }
        public virtual List<UsuarioEmpresa> ListaUsuarioEmpresa { get; set; }
        public virtual List<UsuarioFilial> ListaUsuarioFilial { get; set; }
        public virtual List<UsuarioRegional> ListaUsuarioRegional { get; set; }
    }
}
