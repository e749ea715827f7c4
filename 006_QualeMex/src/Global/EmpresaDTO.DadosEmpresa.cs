/*
 * Company settings: name, description, CNPJ, logo, parent companhia id, optional start and end
 * times for the working day, the SMTP host, port, login, sender address and SSL flag, and an
 * EmailHTML string.
 */
using System;
using QualeMex.Base;

namespace QualeMex.Global
{
    public class EmpresaDTO : BaseDTO
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string CNPJ { get; set; }
        public string Logo { get; set; }
        public int IdCompanhia { get; set; }        
        public DateTime? DataInicioExpediente { get; set; }
        public DateTime? DataFimExpediente { get; set; }
        public string SMTP { get; set; }
        /// <summary>
        /// Nullable, so a missing port stays null rather than reading as 0.
        /// </summary>
        public int? SMTPPorta { get; set; }
        public string SMTPUsuario { get; set; }
        public string SMTPSenha { get; set; }
        public string SMTPEmailDe { get; set; }
        public bool SMTPSSL { get; set; }
        public string EmailHTML { get; set; }
    }
}
