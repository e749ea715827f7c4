/*
 * Entity for an AvaliacaoPerformance header with required CheckFuncionalidade, Diretoria,
 * Regional, Filial and Usuario keys, and optional Empresa, Turma and Quadra keys. It also holds
 * DataEnvio, DataRealizacao and a GUID string. AvaliacaoPerformanceAluno rows reference it through
 * IdAvaliacaoPerformance, and AvaliacaoPerformanceAlunoIndicador rows hang off those, forming a
 * three-level chain.
 */
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AvaliacaoPerformance : BaseEntidade
    {
        public Int32 IdCheckFuncionalidade { get; set; }
        [ForeignKey("IdCheckFuncionalidade")]
        public virtual CheckFuncionalidade CheckFuncionalidade{ get; set; }
        /// <summary>
        /// IdEmpresa is nullable even though the Diretoria, Regional and Filial keys are required,
        /// so a row can be saved without an Empresa.
        /// </summary>
        public Nullable<Int32> IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        public Int32 IdDiretoria { get; set; }
        [ForeignKey("IdDiretoria")]
        public virtual Diretoria Diretoria { get; set; }
        public Int32 IdRegional { get; set; }
        [ForeignKey("IdRegional")]
        public virtual Regional Regional { get; set; }
        public Int32 IdFilial { get; set; }
        [ForeignKey("IdFilial")]
        public virtual Filial Filial { get; set; }
        public Int32 IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public Nullable<Int32> IdTurma { get; set; }
        [ForeignKey("IdTurma")]
        public virtual Turma Turma { get; set; }
        public Nullable<Int32> IdQuadra { get; set; }
        [ForeignKey("IdQuadra")]
        public virtual Quadra Quadra { get; set; }
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
        public String GUID { get; set; }



    }
}
