/*
 * Holds a student's full registration form: personal data, login, shirt name, preferences, client
 * and student type. It also carries lists of addresses and guardians and a single address object.
 * Many choices come as a nullable id paired with a display string, such as IdSexo and Sexo.
 */
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.Sports;
using ZenraVel.Atributos;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Sports
{
    public class AlunoCadastroDTO : BaseDTO
    {
        /// <summary>
        /// Both lists start empty rather than null, so code can add addresses or guardians right
        /// away; a caller can still assign null through the setter.
        /// </summary>
        public List<AlunoEnderecoDTO> ListaAlunoEndereco { get; set; } = new List<AlunoEnderecoDTO>();
        public List<ResponsavelAlunoDTO> ListaResponsavelAluno { get; set; } = new List<ResponsavelAlunoDTO>();
        public string Nome { get; set; }
        public string CPF  { get; set; }
        public string RG { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public string Celular { get; set; }
        /// <summary>
        /// DataNascimento is a string, so no date format is enforced here.
        /// </summary>
        public string DataNascimento { get; set; }
        public string Matricula { get; set; }
        public string ResponsavelLegal { get; set; }
        /// <summary>
        /// Nullable ids let a missing choice stay null instead of 0. IdEmpresa, IdCliente and
        /// IdTipoAluno are plain ints and default to 0.
        /// </summary>
        public int? IdResponsavelFinanceiro { get; set; }        
        public string ResponsavelFinanceiro { get; set; }
        public string Foto { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string NomeCamisa { get; set; }
        public int IdEmpresa { get; set; }

        public int? IdSexo { get; set; }
        public string Sexo { get; set; }

        public int? IdReligiao { get; set; }
        public string Religiao { get; set; }

        public int? IdPeDominante { get; set; }
        public string PeDominante { get; set; }

        public int? IdColegio { get; set; }
        public string Colegio { get; set; }

        public int? IdTamanhoUniforme { get; set; }
        public string TamanhoUniforme { get; set; }
        
        public int? IdConvenio { get; set; }
        public string Convenio { get; set; }

        public int? IdClubePreferencia { get; set; }
        public string ClubePreferencia { get; set; }

        public int IdCliente { get; set; }
        public string Cliente { get; set; }
        public int IdTipoAluno {get; set;}
        public string TipoAluno { get; set; }
        public string Idolo { get; set; }
        public string AtividadesExtra { get; set; }
        public bool Competicao { get; set; }
        public EnderecoDTO Endereco { get; set; }
        public int? IdCategoriaAluno { get; set; }
    }
}
