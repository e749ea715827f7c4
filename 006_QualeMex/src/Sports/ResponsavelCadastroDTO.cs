/*
 * Holds a guardian being entered: company, kinship and sex ids, personal documents and contacts, a
 * photo, Login and Senha, and one nested EnderecoDTO address. The birth date is a string, and
 * Endereco stays null unless the caller creates it.
 */
using QualeMex.Base;
using QualeMex.Global;

namespace QualeMex.Sports
{
    /// <summary>
    /// Guardian entry form of the sports module, with login and address.
    /// </summary>
    public class ResponsavelCadastroDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public int IdParentesco { get; set; }
        public int IdSexo { get; set; }
        public string CPF { get; set; }
        public string Celular { get; set; }
        public string Codigo { get; set; }
        public string DataNascimento { get; set; }
        public string Email { get; set; }
        public EnderecoDTO Endereco { get; set; }
        public string Foto { get; set; }
        public string Login { get; set; }
        public string Nome { get; set; }
        public string RG { get; set; }
        public string Senha { get; set; }
        public string Telefone { get; set; }
    }
}
