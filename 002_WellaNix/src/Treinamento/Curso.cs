/*
 * Holds a course with a name capped at 200 characters, a description, optional start and end
 * dates, and a required owning company.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class Curso : BaseEntidade
    {
        #region Nome
        [MaxLength(200)]
        public string Nome { get; set; }
        #endregion Nome
        
        #region Descricao
        public string Descricao { get; set; }
        #endregion Descricao

        #region DataInicio
        /// <summary>
        /// Both dates are nullable, so a course may have no start or end date.
        /// </summary>
        public DateTime? DataInicio { get; set; }
        #endregion DataInicio

        #region DataFim
        public DateTime? DataFim { get; set; }
        #endregion DataFim

        #region Empresa
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual WellaNix.Global.Empresa Empresa { get; set; }
        #endregion Empresa
    }
}
