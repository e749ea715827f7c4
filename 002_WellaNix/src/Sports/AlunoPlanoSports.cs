/*
 * Entity tying an Aluno to a ProdutoSports and a VendaSports, with all three keys required. It
 * holds a DataReferenciaPagamento, a start date, and optional end and deactivation dates.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AlunoPlanoSports : BaseEntidade
    {
        public Int32 IdAluno { get; set; }
        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }
        public Int32 IdProdutoSports { get; set; }
        [ForeignKey("IdProdutoSports")]
        public virtual ProdutoSports ProdutoSports { get; set; }
        public Int32 IdVendaSports { get; set; }
        [ForeignKey("IdVendaSports")]
        public virtual VendaSports VendaSports { get; set; }
        public DateTime DataReferenciaPagamento { get; set; }
        public DateTime DataInicio { get; set; }
        /// <summary>
        /// DataTermino and DataDesativado may be null, and the entity itself sets neither.
        /// </summary>
        public Nullable<DateTime> DataTermino { get; set; }
        public Nullable<DateTime> DataDesativado { get; set; }
       
    }
}
