/*
 * Defines an entity that Entity Framework maps from attributes: text columns, most with MaxLength
 * caps, two required keys (IdEmpresa, IdTipoAluno), optional int? keys to lookup entities, and
 * three collections of link rows reaching addresses, Responsavel records and AlunoCliente. Nothing
 * in the class computes or checks values beyond those attributes.
 */
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Pedidos;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Aluno : BaseEntidade
    {

        [MaxLength(100)]
        public string Nome { get; set; }

        [MaxLength(11)]
        public string CPF { get; set; }

        [MaxLength(10)]
        public string RG { get; set; }
        public string Email { get; set; }

        [MaxLength(15)]
        public string Telefone { get; set; }

        [MaxLength(15)]
        public string Celular { get; set; }
        /// <summary>
        /// Stored as a plain string, so the type enforces no date format or range.
        /// </summary>
        public string DataNascimento { get; set; }
        public string Foto { get; set; }

        [MaxLength(200)]
        public string Login { get; set; }

        [MaxLength(200)]
        public string Senha { get; set; }
        public string NomeCamisa { get; set; }

        /// <summary>
        /// Non-nullable, so every row must reference an Empresa; the nullable Id fields below make
        /// their links optional.
        /// </summary>
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdSexo { get; set; }

        /// <summary>
        /// Sexo, PeDominante and TipoAluno all point at the same Valor entity, so their meaning
        /// comes from which key column holds the id.
        /// </summary>
        [ForeignKey("IdSexo")]
        public virtual Valor Sexo { get; set; }

        public int? IdReligiao { get; set; }

        [ForeignKey("IdReligiao")]
        public virtual Religiao Religiao { get; set; }

        public int? IdPeDominante { get; set; }

        [ForeignKey("IdPeDominante")]
        public virtual Valor PeDominante { get; set; }

        public int? IdColegio { get; set; }

        [ForeignKey("IdColegio")]
        public virtual Colegio Colegio { get; set; }

        public int? IdTamanhoUniforme { get; set; }

        [ForeignKey("IdTamanhoUniforme")]
        public virtual TamanhoUniforme TamanhoUniforme { get; set; }

        public int? IdConvenio { get; set; }

        [ForeignKey("IdConvenio")]
        public virtual ConvenioMedico ConvenioMedico { get; set; }

        public int? IdClubePreferencia { get; set; }

        [ForeignKey("IdClubePreferencia")]
        public virtual Clube ClubePreferencia { get; set; }

        /// <summary>
        /// Like IdEmpresa, a plain int, so each row needs a TipoAluno value.
        /// </summary>
        public int IdTipoAluno { get; set; }

        [ForeignKey("IdTipoAluno")]
        public virtual Valor TipoAluno { get; set; }
        public string Matricula { get; set; }

        [MaxLength(100)]
        public string ResponsavelLegal { get; set; }

        [MaxLength(100)]
        public string ResponsavelFinanceiro { get; set; }

        [MaxLength(100)]
        public string Idolo { get; set; }

        [MaxLength(100)]
        public string AtividadesExtra { get; set; }
        /// <summary>
        /// Nullable bool, so it has three states: true, false or unset.
        /// </summary>
        public bool? Competicao { get; set; }

        public int? IdCategoriaAluno { get; set; }

        [ForeignKey("IdCategoriaAluno")]
        public virtual CategoriaAluno CategoriaAluno { get; set; }

        /// <summary>
        /// Virtual collections of link entities; being virtual lets Entity Framework substitute
        /// lazy-loading proxies when that feature is on.
        /// </summary>
        public virtual List<AlunoEndereco> ListaAlunoEndereco { get; set; }
        public virtual List<ResponsavelAluno> ListaResponsavelAluno { get; set; }

        public virtual List<AlunoCliente> ListaAlunoCliente { get; set; }

    }
}
