/*
 * A guardian record and its join DTOs. ResponsavelAlunoDTO links a guardian to a student, while
 * ResponsavelEnderecoDTO and AlunoEnderecoDTO link a guardian or a student to an address. Each
 * join carries both ids and the linked object.
 */
using QualeMex.Global;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class ResponsavelDTO : Base.BaseDTO
    {
        public string Nome { get; set; }
        public string CPF { get; set; }
        public string RG { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public string Celular { get; set; }
        public string DataNascimento { get; set; }
        public string Foto { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public int IdEmpresa { get; set; }
        /// <summary>
        /// IdSexo and IdParentesco are plain ints here, while AlunoDTO keeps IdSexo nullable.
        /// </summary>
        public int IdSexo { get; set; }
        public ValorDTO Sexo { get; set; }
        public string Codigo { get; set; }

        public int IdParentesco { get; set; }
        public ParentescoDTO Parentesco { get; set; }
        /// <summary>
        /// These lists have no initializer, so they stay null until set, unlike the lists on
        /// AlunoDTO.
        /// </summary>
        public List<ResponsavelEnderecoDTO> ListaResponsavelEndereco { get; set; }

        public List<ResponsavelAlunoDTO> ListaResponsavelAluno { get; set; }
    }

    public class AlunoEnderecoDTO : Base.BaseDTO
    {
        public int IdAluno { get; set; }
        public int IdEndereco { get; set; }
        public EnderecoDTO Endereco { get; set; }
    }

    public class ResponsavelAlunoDTO : Base.BaseDTO
    {
        public int IdResponsavel { get; set; }

        public int IdAluno { get; set; }

        public ResponsavelDTO Responsavel { get; set; }
    }

    public class ResponsavelEnderecoDTO : Base.BaseDTO
    {
        public int IdResponsavel { get; set; }

        public int IdEndereco { get; set; }

        public EnderecoDTO Endereco { get; set; }
    }
}
