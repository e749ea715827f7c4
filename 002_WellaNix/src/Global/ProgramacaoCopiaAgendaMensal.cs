/*
 * Scheduled date per company, tagged with a required Valor feature type.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class ProgramacaoCopiaAgendaMensal : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        /// <summary>
        /// Not virtual, unlike TipoFuncionalidade, so lazy-loading proxies do not fill Empresa;
        /// load it explicitly.
        /// </summary>
        [ForeignKey("IdEmpresa")]
        public Empresa Empresa { get; set; }
        public DateTime DataProgramacao { get; set; }

        public int IdTipoFuncionalidade { get; set; }
        [ForeignKey("IdTipoFuncionalidade")]
        public virtual Valor TipoFuncionalidade { get; set; }
    }
}
