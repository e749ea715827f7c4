/*
 * Entity mirroring many of Aluno's text fields and length caps, but with a required Sexo, a
 * required Parentesco, a Codigo field and no uniform or school links; addresses attach through
 * ResponsavelEndereco, and ResponsavelAluno links it to Aluno.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Responsavel : BaseEntidade
    {

        /// <summary>
        /// Unlike Aluno.Nome, carries no MaxLength, so no cap is set.
        /// </summary>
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
        public string DataNascimento { get; set; }
        public string Foto { get; set; }

        [MaxLength(200)]
        public string Login { get; set; }

        [MaxLength(200)]
        public string Senha { get; set; }
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// A non-nullable key, so each row needs a Sexo value, whereas Aluno allows it empty.
        /// </summary>
        public int IdSexo { get; set; }

        [ForeignKey("IdSexo")]
        public virtual Valor Sexo { get; set; }

        [MaxLength(50)]
        public string Codigo { get; set; }

        public int IdParentesco { get; set; }

        [ForeignKey("IdParentesco")]
        public virtual Parentesco Parentesco { get; set; }

        public virtual List<ResponsavelEndereco> ListaResponsavelEndereco { get; set; }
    }
}
