/*
 * Entity for a PlanoAula on a DataReferencia, with a required ObjetivoAula and optional Turma,
 * Empresa and Cliente. Its exercises are PlanoAulaExercicio rows that point back here.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class PlanoAula : BaseEntidade
    {
        public Nullable<Int32> IdTurma { get; set; }
        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }
        public Int32 IdObjetivoAula { get; set; }
        [ForeignKey("IdObjetivoAula")]
        public virtual ObjetivoAula ObjetivoAula { get; set; }
        public DateTime DataReferencia { get; set; }
        /// <summary>
        /// IdEmpresa and IdCliente may both be null, so a PlanoAula need not belong to either.
        /// </summary>
        public Nullable<Int32> IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        public Nullable<Int32> IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
    }
}
