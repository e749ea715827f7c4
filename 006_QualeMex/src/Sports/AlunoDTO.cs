/*
 * A full student record with identity, contact, login and uniform fields, plus optional links to
 * lookups such as sex, religion, dominant foot, school, uniform size, health plan and favourite
 * club. Each link pairs a nullable id with an object of the matching DTO, so a missing choice
 * shows as a null id. Addresses and guardians come through join DTOs in two lists that start empty
 * rather than null.
 */
using QualeMex.Global;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class AlunoDTO : Base.BaseDTO
    {
        #region DTO APP

        [CampoApp]
        public bool CadastroAtualizado { get; set; }

        //Nome da escola
        public string Escola { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        public string CPF { get; set; }

        public string RG { get; set; }

        public string Email { get; set; }

        public string Telefone { get; set; }

        public string Celular { get; set; }

        /// <summary>
        /// Idade is stored as a number next to the text DataNascimento, and nothing here keeps the
        /// two in step.
        /// </summary>
        public int Idade { get; set; }

        public string DataNascimento { get; set; }

        public string Matricula { get; set; }

        public string ResponsavelLegal { get; set; }

        public string ResponsavelFinanceiro { get; set; }

        [CampoApp]
        public string Foto { get; set; }

        public string Login { get; set; }

        public string Senha { get; set; }

        public string NomeCamisa { get; set; }

        public int IdEmpresa { get; set; }

        /// <summary>
        /// Sexo, PeDominante and TipoAluno all use the generic ValorDTO rather than a type of their
        /// own.
        /// </summary>
        public int? IdSexo { get; set; }
        public ValorDTO Sexo { get; set; }

        public int? IdReligiao { get; set; }
        public ReligiaoDTO Religiao { get; set; }

        public int? IdPeDominante { get; set; }
        public ValorDTO PeDominante { get; set; }

        public int? IdColegio { get; set; }
        public ColegioDTO Colegio { get; set; }

        public int? IdTamanhoUniforme { get; set; }
        public TamanhoUniformeDTO TamanhoUniforme { get; set; }

        public int? IdConvenio { get; set; }
        public ConvenioMedicoDTO ConvenioMedico { get; set; }

        public int? IdClubePreferencia { get; set; }
        public ClubeDTO ClubePreferencia { get; set; }

        /// <summary>
        /// Cliente ao qual o aluno está matriculado.
        /// </summary>
        public int IdCliente { get; set; }
        public string Cliente { get; set; }

        public string Idolo { get; set; }

        public string AtividadesExtra { get; set; }

        /// <summary>
        /// A plain int, unlike the nullable lookup ids, so it reads 0 when unset.
        /// </summary>
        public int IdTipoAluno { get; set; }

        public string CorPendenciaFinanceira { get; set; }

        public ValorDTO TipoAluno { get; set; }

        /// <summary>
        /// Both lists start out empty, so callers can add to them without a null check unless
        /// something sets them to null.
        /// </summary>
        public List<AlunoEnderecoDTO> ListaAlunoEndereco { get; set; } = new List<AlunoEnderecoDTO>();

        public List<ResponsavelAlunoDTO> ListaResponsavelAluno { get; set; } = new List<ResponsavelAlunoDTO>();

        /// <summary>
        /// Id do Responsável Financeiro do cliente vigente
        /// </summary>
        public int? IdResponsavelFinanceiro { get; set; }

        /// <summary>
        /// Situação do Contrato Financeiro Atualizado
        /// </summary>
        public string SituacaoContratoFinanceiro { get; set; }

        public string NomeProduto { get; set; }

        public int? IdCategoriaAluno { get; set; }

        public bool Competicao { get; set; }

        #endregion
    }
}
