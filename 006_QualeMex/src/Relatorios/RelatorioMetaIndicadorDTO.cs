/*
 * Holds one indicator with a nested list of RelatorioMetaIndicadorValoresDTO; its unmarked
 * Categoria, Meta, Real, Gap and Prioridade mirror the nested type's marked fields.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region RelatorioMetaIndicadorDTO
    public class RelatorioMetaIndicadorDTO
    {
        #region Propriedades
        [CampoApp]
        public string TipoIndicador { get; set; }

        [CampoApp]
        public int IdTipoIndicador { get; set; }

        public string Categoria { get; set; }

        public string Meta { get; set; }

        public string Real { get; set; }

        public string Gap { get; set; }

        public string Prioridade { get; set; }

        /// <summary>
        /// Ordem is an int, so entries left unset all read 0 and tie when sorted.
        /// </summary>
        public int Ordem { get; set; }

        [CampoApp]
        public virtual List<RelatorioMetaIndicadorValoresDTO> ListaRelatorioMetaIndicadorValores { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioMetaIndicadorDTO
}
