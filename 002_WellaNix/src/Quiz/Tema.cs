/*
 * Holds a quiz theme with a description, an owning company, its images and the phases that use it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Quiz
{
    public class Tema : BaseEntidade
    {
        #region Descricao
        public string Descricao { get; set; }
        #endregion Descricao

        #region Empresa
        public int IdEmpresa { get; set; }
        /// <summary>
        /// Empresa is not virtual, so it is not lazy-loaded, while the two lists are.
        /// </summary>
        [ForeignKey("IdEmpresa")]
        public WellaNix.Global.Empresa Empresa { get; set; }
        #endregion Empresa

        #region ListaImagemTema
        public virtual List<WellaNix.Quiz.ImagemTema> ListaImagemTema { get; set; }
        #endregion ListaImagemTema

        #region ListaFase
        public virtual List<WellaNix.Quiz.Fase> ListaFase { get; set; }
        #endregion ListaFase
    }
}
