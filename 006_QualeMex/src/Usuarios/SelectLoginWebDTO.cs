/*
 * Login result for the web side: name, user, cargo and contact fields, company name and ids, the
 * same five color strings and logo as SelectLoginDTO, a user image, terms data, and an int
 * IdIdioma instead of a language string.
 */
using QualeMex.Global;
using System;

namespace QualeMex.Usuarios
{
    public class SelectLoginWebDTO
    {
        public string Nome { get; set; }
        public int IdUsuario { get; set; }
        public int IdCargo { get; set; }
        public int IdTipoCargo { get; set; }
        public string Cargo { get; set; }
        public string Telefone { get; set; }
        public string Email { get; set; }
        public string NomeEmpresa { get; set; }
        /// <summary>
        /// IdCliente and IdEmpresas are arrays that stay null until set, while IdEmpresa and
        /// IdCompanhia are single nullable ids.
        /// </summary>
        public int[] IdCliente { get; set; }
        public Nullable<int> IdEmpresa { get; set; }
        public int[] IdEmpresas { get; set; }
        public Nullable<int> IdCompanhia { get; set; }
        public string Primary { get; set; }
        public string PrimaryDark { get; set; }
        public string Accent { get; set; }
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }
        public string Logo { get; set; }
        public string ImagemUsuario { get; set; }
        public bool AceiteTermos { get; set; }
        public TermosDTO Termos { get; set; }
        public int IdIdioma { get; set; }
    }
}
