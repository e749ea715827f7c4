/*
 * Many entities in this namespace point to this one through IdEmpresa. It holds the company's
 * identity (Nome, CNPJ), a required parent Companhia, optional workday bounds, per-company SMTP
 * settings and an optional Idioma.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Empresa : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }

        [MaxLength(500)]
        public string Descricao { get; set; }

        /// <summary>
        /// Capped at 14 characters, the length of the digits alone; a punctuated form such as
        /// 00.000.000/0000-00 has 18 and fails validation.
        /// </summary>
        [Required, MaxLength(14)]
        public string CNPJ { get; set; }

        public int IdCompanhia { get; set; }

        [ForeignKey("IdCompanhia")]
        public virtual Companhia Companhia { get; set; }

        public DateTime? DataInicioExpediente { get; set; }

        public DateTime? DataFimExpediente { get; set; }

        /// <summary>
        /// All SMTP fields are nullable, so code sending mail must handle a company with no server
        /// configured.
        /// </summary>
        public string SMTP { get; set; }

        public int? SMTPPorta { get; set; }

        public string SMTPUsuario { get; set; }

        public string SMTPSenha { get; set; }

        public string SMTPEmailDe { get; set; }

        public bool? SMTPSSL { get; set; }

        public string EmailHTML { get; set; }

        public int? IdIdioma { get; set; }

        /// <summary>
        /// Not virtual, so lazy-loading proxies do not fill this navigation; load it explicitly
        /// when needed.
        /// </summary>
        [ForeignKey("IdIdioma")]
        public Idioma Idioma { get; set; }
    }
}
